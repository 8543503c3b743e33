/*
 * Dialog that turns a typed nuclide name into a ZA through Utils.TextToiZA. It hands the value
 * back in the static Frm_Target.NewNuclide rather than a return value, so the caller reads that
 * field after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Asks for a nuclide name (e.g. "Co-60", "Ba137m") and leaves its ZA in Frm_Target.NewNuclide;
	/// 0 when cancelled, -1 when the name is not valid.
	/// </summary>
	public class Frm_AddNuclide : Form
	{
		private Label label1;
		private TextBox txt_Nuclide;
		private Button cmd_Accept;
		private Button cmd_Cancel;

		public Frm_AddNuclide()
		{
			InitializeComponent();
			// The constructor resets the value so that a dialog shut by its close box, which runs
			// neither handler, still reports 0.
			Frm_Target.NewNuclide = 0;
		}

		private void Cmd_Accept_Click(object sender, EventArgs e)
		{
			// Blank or whitespace-only input gives 0, the same as Cancel.
			Frm_Target.NewNuclide = (txt_Nuclide.Text.Trim().Length == 0) ? 0 : Utils.TextToiZA(txt_Nuclide.Text.Trim());
			Close();
		}

		private void Cmd_Cancel_Click(object sender, EventArgs e)
		{
			Frm_Target.NewNuclide = 0;
			Close();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.txt_Nuclide = new TextBox();
			this.cmd_Accept = new Button();
			this.cmd_Cancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nuclide (e.g. Co-60)";
			// 
			// txt_Nuclide
			// 
			this.txt_Nuclide.Location = new Point(118, 12);
			this.txt_Nuclide.Name = "txt_Nuclide";
			this.txt_Nuclide.Size = new Size(100, 20);
			this.txt_Nuclide.TabIndex = 1;
			// 
			// cmd_Accept
			// 
			this.cmd_Accept.Location = new Point(36, 45);
			this.cmd_Accept.Name = "cmd_Accept";
			this.cmd_Accept.Size = new Size(75, 23);
			this.cmd_Accept.TabIndex = 2;
			this.cmd_Accept.Text = "Accept";
			this.cmd_Accept.Click += new EventHandler(this.Cmd_Accept_Click);
			// 
			// cmd_Cancel
			// 
			this.cmd_Cancel.Location = new Point(124, 45);
			this.cmd_Cancel.Name = "cmd_Cancel";
			this.cmd_Cancel.Size = new Size(75, 23);
			this.cmd_Cancel.TabIndex = 3;
			this.cmd_Cancel.Text = "Cancel";
			this.cmd_Cancel.Click += new EventHandler(this.Cmd_Cancel_Click);
			// 
			// Frm_AddNuclide
			// 
			this.AcceptButton = this.cmd_Accept;
			this.CancelButton = this.cmd_Cancel;
			this.ClientSize = new Size(234, 80);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txt_Nuclide);
			this.Controls.Add(this.cmd_Accept);
			this.Controls.Add(this.cmd_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frm_AddNuclide";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Add Nuclide";
			this.ResumeLayout(false);
		}
	}
}
