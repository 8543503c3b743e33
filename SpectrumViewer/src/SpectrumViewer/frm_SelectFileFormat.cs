/*
 * Lets the user choose one output format for converting multiple files and hands it back through
 * the static Extension. Load splits the output file filter into description and pattern pairs. It
 * lists each description whose first pattern has a real extension, keeping that extension in a
 * parallel list so a list index maps to its extension. OK and double-click copy the selected
 * extension. Load and Cancel reset it to "", so closing without OK reports no choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SpectrumViewer
{
    /// <summary>
    /// Picks the output format of Convert Multiple Files from the formats that
    /// Spectrum_IO.WriteSpectrum writes. The choice is returned in Extension (e.g. ".std");
    /// Cancel returns "".
    /// </summary>
    public class frm_SelectFileFormat : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Extension of the chosen format, with its dot; "" when the dialog is cancelled.
        /// </summary>
        internal static string Extension = "";

        /// <summary>
        /// Parallel to listBoxFormats.Items: entry i is the extension of list item i.
        /// </summary>
        List<string> extensions = new List<string>();

        private Label label1;
        private ListBox listBoxFormats;
        private Button cmd_OK;
        private Button cmd_Cancel;

        #endregion

        #region Class Constructors

        public frm_SelectFileFormat()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// One entry per "description|*.ext" pair of the output file filter; "*.*" is not a format.
        /// </summary>
        private void frm_SelectFileFormat_Load(object sender, EventArgs e)
        {
            // Reset first, so a window closed any way other than OK reports "".
            Extension = "";
            string[] parts = MCAIOx.Spectrum_IO.OutputFileFilter().Split('|');
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                // Only the first pattern of a list such as "*.std;*.txt" is used, giving ".std".
                string pattern = parts[i + 1].Split(';')[0].Trim();
                int dot = pattern.LastIndexOf('.');
                // Patterns without a dot, and the "*.*" wildcard, name no output format and are
                // not listed.
                if (dot < 0 || pattern.EndsWith(".*"))
                    continue;
                listBoxFormats.Items.Add(parts[i]);
                extensions.Add(pattern.Substring(dot));
            }
            // The output filter index is 1-based, as in the Save dialogs.
            int index = MCAIOx.Spectrum_IO.OutputFileFilterIndex - 1;
            // An index outside the list falls back to the first format.
            if (listBoxFormats.Items.Count > 0)
                listBoxFormats.SelectedIndex = (index >= 0 && index < listBoxFormats.Items.Count) ? index : 0;
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            // With no selection, Extension stays "".
            if (listBoxFormats.SelectedIndex >= 0)
                Extension = extensions[listBoxFormats.SelectedIndex];
            Close();
        }

        private void listBoxFormats_DoubleClick(object sender, EventArgs e)
        {
            cmd_OK_Click(sender, e);
        }

        private void cmd_Cancel_Click(object sender, EventArgs e)
        {
            Extension = "";
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxFormats = new System.Windows.Forms.ListBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 18);
            this.label1.Text = "Convert the selected files to:";
            // 
            // listBoxFormats
            // 
            this.listBoxFormats.Location = new System.Drawing.Point(12, 30);
            this.listBoxFormats.Name = "listBoxFormats";
            this.listBoxFormats.Size = new System.Drawing.Size(260, 108);
            this.listBoxFormats.TabIndex = 0;
            this.listBoxFormats.DoubleClick += new System.EventHandler(this.listBoxFormats_DoubleClick);
            // 
            // cmd_OK
            // 
            this.cmd_OK.Location = new System.Drawing.Point(56, 148);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(80, 24);
            this.cmd_OK.TabIndex = 1;
            this.cmd_OK.Text = "OK";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(148, 148);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(80, 24);
            this.cmd_Cancel.TabIndex = 2;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // frm_SelectFileFormat
            // 
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Cancel;
            this.ClientSize = new System.Drawing.Size(284, 184);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxFormats);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.cmd_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_SelectFileFormat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Output File Format";
            this.Load += new System.EventHandler(this.frm_SelectFileFormat_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
