/*
 * Read-only text summary of a library DataSet, built once in the constructor. It shows the file
 * name, the three Header fields, whether a source library is a master, and the row counts of four
 * tables. The file name and master flag come from static members of Frm_Source and Frm_Target, not
 * from ds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Shows a library's file, header dates and row counts. DbType ("SOURCE" or "TARGET") is set
	/// before the form is built and picks the file name shown.
	/// </summary>
	public class Frm_LibraryInfo : Form
	{
		private static string dbType = "SOURCE";
		public static string DbType { get { return dbType; } set { dbType = value; } }

		private TextBox txt_Info;
		private Button cmd_OK;

		public Frm_LibraryInfo(DataSet ds)
		{
			InitializeComponent();

			string lf = Environment.NewLine;
			// Any DbType other than exactly "SOURCE" is shown as a target.
			bool source = (DbType == "SOURCE");
			StringBuilder sb = new StringBuilder();
			Text = (source ? "Source" : "Target") + " Library Information";
			sb.Append("File:           " + (source ? Frm_Source.SourceLibraryFileName : Frm_Target.TargetLibraryFileName) + lf + lf);
			if (ds != null)
			{
				// ds must hold the Header, Nuclides, Gammas, Betas and Alphas tables; if one is
				// missing, these lookups throw.
				if (ds.Tables["Header"].Rows.Count > 0)
				{
					DataRow dr = ds.Tables["Header"].Rows[0];
					sb.Append("Created:        " + Convert.ToString(dr["CreationDate"]) + lf);
					sb.Append("Last edit:      " + Convert.ToString(dr["LastEdit"]) + lf);
					sb.Append("Reserved:       " + Convert.ToString(dr["Reserved"]) + lf + lf);
				}
				if (source) sb.Append("Master library: " + (Frm_Source.IsMaster ? "yes" : "no") + lf);
				// PadRight(16) lines the counts up under the 16-character labels above in the
				// fixed-width font; for example, "Gammas:" is padded to 16 characters and then
				// followed by the count.
				foreach (string table in new string[] { "Nuclides", "Gammas", "Betas", "Alphas" })
					sb.Append((table + ":").PadRight(16) + ds.Tables[table].Rows.Count + lf);
			}
			txt_Info.Text = sb.ToString();
			// Leaves no text selected in the box.
			txt_Info.Select(0, 0);
		}

		private void InitializeComponent()
		{
			this.txt_Info = new TextBox();
			this.cmd_OK = new Button();
			this.SuspendLayout();
			// 
			// txt_Info
			// 
			this.txt_Info.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txt_Info.Location = new Point(12, 12);
			this.txt_Info.Multiline = true;
			this.txt_Info.Name = "txt_Info";
			this.txt_Info.ReadOnly = true;
			this.txt_Info.ScrollBars = ScrollBars.Both;
			this.txt_Info.Size = new Size(456, 200);
			this.txt_Info.TabIndex = 0;
			this.txt_Info.WordWrap = false;
			// 
			// cmd_OK
			// 
			this.cmd_OK.DialogResult = DialogResult.OK;
			this.cmd_OK.Location = new Point(202, 222);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new Size(75, 23);
			this.cmd_OK.TabIndex = 1;
			this.cmd_OK.Text = "OK";
			// 
			// Frm_LibraryInfo
			// 
			this.AcceptButton = this.cmd_OK;
			this.CancelButton = this.cmd_OK;
			this.ClientSize = new Size(480, 257);
			this.Controls.Add(this.txt_Info);
			this.Controls.Add(this.cmd_OK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frm_LibraryInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
