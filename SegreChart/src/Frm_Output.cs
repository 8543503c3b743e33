using System;
using System.Drawing;
using System.Windows.Forms;

namespace SegreChart
{
	/// <summary>
	/// Report window: the caller clears it, appends the report text to RichTextBox and shows it.
	/// Laid out like SpectrumViewer.frm_Output, without its print menu.
	/// </summary>
	public class Frm_Output : Form
	{
		private RichTextBox richTextBoxResults;

		public Frm_Output()
		{
			InitializeComponent();
		}

		public RichTextBox RichTextBox
		{
			get { return richTextBoxResults; }
		}

		public void ClearTextBox()
		{
			richTextBoxResults.Clear();
		}

		private void InitializeComponent()
		{
			this.richTextBoxResults = new RichTextBox();
			this.SuspendLayout();
			// 
			// richTextBoxResults
			// 
			this.richTextBoxResults.Dock = DockStyle.Fill;
			this.richTextBoxResults.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.richTextBoxResults.Name = "richTextBoxResults";
			this.richTextBoxResults.ReadOnly = true;
			this.richTextBoxResults.TabIndex = 0;
			this.richTextBoxResults.Text = "";
			this.richTextBoxResults.WordWrap = false;
			// 
			// Frm_Output
			// 
			this.ClientSize = new Size(801, 437);
			this.Controls.Add(this.richTextBoxResults);
			this.Name = "Frm_Output";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Output";
			this.ResumeLayout(false);
		}
	}
}
