/*
 * Fills the About dialog from the application's product name, version and company and from the
 * assembly description, with a fixed text when the description is empty. The Acknowledgements
 * button shows a modal dialog, and OK closes the form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SpectrumViewer
{
    /// <summary>
    /// Help > About: product, version and company of the program, and the acknowledgements.
    /// </summary>
    public class frm_AboutBox : Form
    {
        #region Variable Declaration

        private Label labelProductName;
        private Label labelVersion;
        private Label labelCompany;
        private Label labelDescription;
        private Button buttonAcknowledgements;
        private Button okButton;

        #endregion

        #region Class Constructors

        public frm_AboutBox()
        {
            // This must run first, because it creates the labels that the lines below write to.
            InitializeComponent();
            this.Text = "About " + Application.ProductName;
            labelProductName.Text = Application.ProductName;
            labelVersion.Text = "Version " + Application.ProductVersion;
            labelCompany.Text = Application.CompanyName;
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            labelDescription.Text = attributes.Length > 0 ? ((AssemblyDescriptionAttribute)attributes[0]).Description : "";
            // Only the first description attribute is read, and a missing or empty one both end
            // here.
            if (labelDescription.Text.Length == 0)
                labelDescription.Text = "Views, edits, calibrates and analyses gamma-ray spectra.";
        }

        #endregion

        #region Events

        private void buttonAcknowledgements_Click(object sender, EventArgs e)
        {
            var ack = new SYNTH.NET.frm_AckNPlot();
            ack.ShowDialog(this);
            // ShowDialog does not dispose the form when it closes, so the acknowledgements form is
            // disposed here after it returns.
            ack.Dispose();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonAcknowledgements = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(300, 20);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 38);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(300, 18);
            // 
            // labelCompany
            // 
            this.labelCompany.Location = new System.Drawing.Point(12, 60);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(300, 18);
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 86);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(300, 40);
            // 
            // buttonAcknowledgements
            // 
            this.buttonAcknowledgements.Location = new System.Drawing.Point(12, 136);
            this.buttonAcknowledgements.Name = "buttonAcknowledgements";
            this.buttonAcknowledgements.Size = new System.Drawing.Size(130, 24);
            this.buttonAcknowledgements.TabIndex = 1;
            this.buttonAcknowledgements.Text = "Acknowledgements";
            this.buttonAcknowledgements.Click += new System.EventHandler(this.buttonAcknowledgements_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(232, 136);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 24);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // frm_AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(324, 172);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonAcknowledgements);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
