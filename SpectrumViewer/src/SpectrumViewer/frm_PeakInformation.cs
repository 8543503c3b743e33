using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SegreChart;

namespace SpectrumViewer
{
    /// <summary>
    /// Peak Information window: lists the peaks of the last peak scan together with the MDA
    /// regions, and opens the MDA and the interactive multiplet fit on the region the user picks.
    /// Its static members hold the peak and region state shared by the peak scan, the report, the
    /// calibrations, frm_MDA and frm_InteractiveFit.
    /// </summary>
    public class frm_PeakInformation : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Peaks of the last scan plus the MDA regions and saved fits, sorted by channel.
        /// </summary>
        internal static List<Peak> peaks = new List<Peak>();

        private ListBox listBoxPeaks;
        private Label labelStart;
        private Label labelEnd;
        private TextBox textBoxStart;
        private TextBox textBoxEnd;
        private Button buttonMDA;
        private Button buttonFit;
        private Button buttonClose;
        private Label labelHeader;

        #endregion

        #region Properties

        // The region and the MDA method live in frm_MDA's statics, so the INI, the MDA window and
        // the interactive fit all read and write the same values.

        /// <summary>
        /// Channel numbers of the selected region.
        /// </summary>
        internal static double[] roiChannels
        {
            get { return frm_MDA.roiChannels; }
            set { frm_MDA.roiChannels = value; }
        }

        /// <summary>
        /// Counts of the selected region, one per entry of roiChannels.
        /// </summary>
        internal static double[] roiCounts
        {
            get { return frm_MDA.roiCounts; }
            set { frm_MDA.roiCounts = value; }
        }

        /// <summary>
        /// Calculation Option for the MDA
        /// </summary>
        public static string MDA_Method
        {
            get { return frm_MDA.MDA_Method; }
            set { frm_MDA.MDA_Method = value; }
        }

        #endregion

        #region Class Constructors

        public frm_PeakInformation()
        {
            InitializeComponent();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Sorts the list by peak channel, lowest first.
        /// </summary>
        internal static void sortPeakList(ref List<Peak> list)
        {
            list.Sort(delegate(Peak a, Peak b) { return a.channel.CompareTo(b.channel); });
        }

        /// <summary>
        /// Names of the library nuclides with a line within the search window of the energy.
        /// </summary>
        internal static List<string> simpleLibraryDrivenNuclideID(double energy)
        {
            return NuclideID.NuclidesAt(energy);
        }

        /// <summary>
        /// Makes the region start..end (channels) the selected region: fills roiChannels, roiCounts
        /// and the gross counts of frm_MDA from the primary spectrum.
        /// </summary>
        internal static void setRegion(int start, int end)
        {
            int size = end - start + 1;
            double[] channels = new double[size];
            double[] counts = new double[size];
            double gross = 0;
            for (int i = 0; i < size; i++)
            {
                channels[i] = start + i;
                counts[i] = Frm_SpectrumViewer.primaryData.specData[start + i];
                gross += counts[i];
            }
            roiChannels = channels;
            roiCounts = counts;
            frm_MDA.grossCounts = gross;
        }

        #endregion

        #region Events

        private void frm_PeakInformation_Load(object sender, EventArgs e)
        {
            fillPeakList();
        }

        private void fillPeakList()
        {
            listBoxPeaks.Items.Clear();
            for (int k = 0; k < peaks.Count; k++)
            {
                Peak peak = peaks[k];
                string t = (k + 1).ToString("0").PadLeft(4) + peak.start.ToString("0").PadLeft(8) + peak.end.ToString("0").PadLeft(8) +
                    peak.channel.ToString("0.0").PadLeft(9) + peak.energy.ToString("0.00").PadLeft(10);
                if (peak.backgroundRegion)
                    t += "   MDA region  " + (peak.lessThanTypeFlag + peak.netCounts.ToString("0.0")).PadLeft(10);
                else
                    t += (peak.FWch * Frm_SpectrumViewer.primaryData.fEGain).ToString("0.00").PadLeft(8) + peak.netCounts.ToString("0.0").PadLeft(12);
                listBoxPeaks.Items.Add(t);
            }
        }

        private void listBoxPeaks_SelectedIndexChanged(object sender, EventArgs e)
        {
            int k = listBoxPeaks.SelectedIndex;
            if (k < 0 || k >= peaks.Count)
                return;
            textBoxStart.Text = peaks[k].start.ToString();
            textBoxEnd.Text = peaks[k].end.ToString();
        }

        /// <summary>
        /// Reads the region from the two text boxes; false (with a message) when it is not a
        /// region of at least three channels inside the spectrum.
        /// </summary>
        private bool readRegion()
        {
            int start, end;
            if (!int.TryParse(textBoxStart.Text, out start) || !int.TryParse(textBoxEnd.Text, out end)
                || start < 2 || end >= Frm_SpectrumViewer.primaryData.nChannels || end - start < 2)
            {
                MessageBox.Show("Enter a region of at least three channels, from channel 2 to " +
                    (Frm_SpectrumViewer.primaryData.nChannels - 1).ToString(), "Region");
                return false;
            }
            setRegion(start, end);
            return true;
        }

        private void buttonMDA_Click(object sender, EventArgs e)
        {
            if (!readRegion())
                return;
            var mda = new frm_MDA();
            ScreenUtils.SetScreen(mda);
            mda.ShowDialog();
            mda.Dispose();
            fillPeakList();
        }

        private void buttonFit_Click(object sender, EventArgs e)
        {
            if (!readRegion())
                return;
            var fit = new frm_InteractiveFit();
            ScreenUtils.SetScreen(fit);
            fit.ShowDialog();
            string result = (string)fit.Tag;
            fit.Dispose();
            // A saved fit closes this window too, so the caller redraws the new peaks.
            if (result == "Close Parent")
                Close();
            else
                fillPeakList();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.listBoxPeaks = new System.Windows.Forms.ListBox();
            this.labelStart = new System.Windows.Forms.Label();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.labelEnd = new System.Windows.Forms.Label();
            this.textBoxEnd = new System.Windows.Forms.TextBox();
            this.buttonMDA = new System.Windows.Forms.Button();
            this.buttonFit = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(560, 16);
            this.labelHeader.Text = "Peak   Start     End  Channel    Energy    FWHM    Net Area";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            // 
            // listBoxPeaks
            // 
            this.listBoxPeaks.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.listBoxPeaks.Location = new System.Drawing.Point(12, 28);
            this.listBoxPeaks.Name = "listBoxPeaks";
            this.listBoxPeaks.Size = new System.Drawing.Size(560, 264);
            this.listBoxPeaks.TabIndex = 0;
            this.listBoxPeaks.SelectedIndexChanged += new System.EventHandler(this.listBoxPeaks_SelectedIndexChanged);
            // 
            // labelStart
            // 
            this.labelStart.Location = new System.Drawing.Point(12, 306);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(110, 18);
            this.labelStart.Text = "Region start channel";
            // 
            // textBoxStart
            // 
            this.textBoxStart.Location = new System.Drawing.Point(125, 303);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.Size = new System.Drawing.Size(60, 20);
            this.textBoxStart.TabIndex = 1;
            // 
            // labelEnd
            // 
            this.labelEnd.Location = new System.Drawing.Point(200, 306);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(105, 18);
            this.labelEnd.Text = "Region end channel";
            // 
            // textBoxEnd
            // 
            this.textBoxEnd.Location = new System.Drawing.Point(308, 303);
            this.textBoxEnd.Name = "textBoxEnd";
            this.textBoxEnd.Size = new System.Drawing.Size(60, 20);
            this.textBoxEnd.TabIndex = 2;
            // 
            // buttonMDA
            // 
            this.buttonMDA.Location = new System.Drawing.Point(12, 336);
            this.buttonMDA.Name = "buttonMDA";
            this.buttonMDA.Size = new System.Drawing.Size(120, 24);
            this.buttonMDA.TabIndex = 3;
            this.buttonMDA.Text = "MDA of Region";
            this.buttonMDA.Click += new System.EventHandler(this.buttonMDA_Click);
            // 
            // buttonFit
            // 
            this.buttonFit.Location = new System.Drawing.Point(142, 336);
            this.buttonFit.Name = "buttonFit";
            this.buttonFit.Size = new System.Drawing.Size(120, 24);
            this.buttonFit.TabIndex = 4;
            this.buttonFit.Text = "Interactive Fit";
            this.buttonFit.Click += new System.EventHandler(this.buttonFit_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(472, 336);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 24);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // frm_PeakInformation
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(584, 372);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.listBoxPeaks);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.textBoxStart);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.textBoxEnd);
            this.Controls.Add(this.buttonMDA);
            this.Controls.Add(this.buttonFit);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_PeakInformation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Peak Information";
            this.Load += new System.EventHandler(this.frm_PeakInformation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
