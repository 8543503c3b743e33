/*
 * Progress window with no control box. Callers set its Text, show it and move the bar through the
 * ProgressBar property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Modeless progress window; the caller sets Text, shows it, and moves ProgressBar.
	/// </summary>
	public class Frm_Progress : Form
	{
		private ProgressBar progressBar1;

		public Frm_Progress()
		{
			InitializeComponent();
		}

		public ProgressBar ProgressBar
		{
			get { return progressBar1; }
		}

		private void InitializeComponent()
		{
			this.progressBar1 = new ProgressBar();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(360, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// Frm_Progress
			// 
			this.ClientSize = new Size(384, 47);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Frm_Progress";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Progress";
			this.ResumeLayout(false);
		}
	}
}
