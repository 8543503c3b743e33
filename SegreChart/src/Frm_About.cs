/*
 * About box whose whole text is built once in the constructor. cmd_OK is both AcceptButton and
 * CancelButton, so Enter, Esc and the click all close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// About box: product name, version and credits from CONST.
	/// </summary>
	public class Frm_About : Form
	{
		private Label label1;
		private Button cmd_OK;

		public Frm_About()
		{
			InitializeComponent();
			label1.Text = Application.ProductName + Environment.NewLine
				+ CONST.VERSION + "(" + CONST.VER_DATE + ")" + Environment.NewLine + Environment.NewLine
				+ CONST.COPYRIGHT + CONST.DEVELOPER + Environment.NewLine
				+ "Distributed by " + CONST.DISTRIBUTER;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.cmd_OK = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(296, 90);
			this.label1.TabIndex = 0;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// cmd_OK
			// 
			this.cmd_OK.DialogResult = DialogResult.OK;
			this.cmd_OK.Location = new Point(122, 110);
			this.cmd_OK.Name = "cmd_OK";
			this.cmd_OK.Size = new Size(75, 23);
			this.cmd_OK.TabIndex = 1;
			this.cmd_OK.Text = "OK";
			// 
			// Frm_About
			// 
			this.AcceptButton = this.cmd_OK;
			this.CancelButton = this.cmd_OK;
			this.ClientSize = new Size(320, 145);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmd_OK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Frm_About";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About " + CONST.APPNAME;
			this.ResumeLayout(false);
		}
	}
}
