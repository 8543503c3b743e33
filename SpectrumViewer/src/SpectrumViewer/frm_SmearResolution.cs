/*
 * Lets the user widen the peaks of the primary spectrum in place. On Load and on every edit of the
 * energy box, the present FWHM at that energy is read from the primary data and shown. OK checks
 * both boxes and requires a FWHM wider than the present one. It then hands the ratio new/old to
 * the static smear, which rewrites that data's counts and width calibration, and the dialog
 * closes. smear works only on the data it is given, so it can run without the form.
 */
using System;
using System.Windows.Forms;

namespace SpectrumViewer
{
    /// <summary>
    /// Smear Resolution: broadens the primary spectrum to a wider resolution. The user gives the
    /// new FWHM at one energy; every width of the shape calibration is scaled by the same ratio,
    /// and each channel is smeared with a Gaussian of the missing width, Sqrt(new^2 - old^2).
    /// Channels 0 and 1 are left alone, and the total counts of the others are kept.
    /// </summary>
    public class frm_SmearResolution : Form
    {
        #region Variable Declaration

        private Label labelEnergy;
        private TextBox textBoxEnergy;
        private Label labelPresent;
        private Label labelNew;
        private TextBox textBoxNewFWHM;
        private Button cmd_OK;
        private Button cmd_Cancel;

        #endregion

        #region Class Constructors

        public frm_SmearResolution()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void frm_SmearResolution_Load(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, whose handler already refreshes the label, so the
            // next call repeats that work.
            textBoxEnergy.Text = "661.66";
            showPresentFWHM();
        }

        private void textBoxEnergy_TextChanged(object sender, EventArgs e)
        {
            showPresentFWHM();
        }

        private void showPresentFWHM()
        {
            double energy;
            // A blank, non-numeric, zero or negative energy leaves the label with no value instead
            // of asking the calibration for one.
            if (double.TryParse(textBoxEnergy.Text, out energy) && energy > 0)
                labelPresent.Text = "Present FWHM:  " + MCAIOx.Utils.FWHMe(Frm_SpectrumViewer.primaryData, energy).ToString("0.00") + "  keV";
            else
                labelPresent.Text = "Present FWHM:";
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            double energy, newFWHM;
            if (!double.TryParse(textBoxEnergy.Text, out energy) || energy <= 0 ||
                !double.TryParse(textBoxNewFWHM.Text, out newFWHM))
            {
                MessageBox.Show("Enter an energy and a FWHM in keV", "Smear Resolution");
                return;
            }
            double oldFWHM = MCAIOx.Utils.FWHMe(Frm_SpectrumViewer.primaryData, energy);
            // The ratio handed to smear must exceed 1. At exactly 1 the added width is zero, and
            // below 1 the Math.Sqrt(ratio*ratio - 1) in smear would be NaN.
            if (newFWHM <= oldFWHM)
            {
                MessageBox.Show("The new FWHM must be wider than the present " + oldFWHM.ToString("0.00") + " keV", "Smear Resolution");
                return;
            }
            // Changes Frm_SpectrumViewer.primaryData itself, with no copy kept to go back to.
            smear(Frm_SpectrumViewer.primaryData, newFWHM / oldFWHM);
            Close();
        }

        /// <summary>
        /// Broadens the spectrum so every FWHM grows by the factor ratio (> 1), then scales the
        /// shape calibration by the same factor.
        /// </summary>
        internal static void smear(MCAIOx.ST_DATA data, double ratio)
        {
            int numCh = data.nChannels;
            double[] tempData = new double[numCh];
            // The target width is ratio times the old one, so the Gaussian still to add has width
            // Sqrt((ratio*old)^2 - old^2) = old*Sqrt(ratio^2 - 1). For example, ratio 2 gives
            // extra = Sqrt(3) = 1.732.
            double extra = Math.Sqrt(ratio * ratio - 1.0);
            // Reused for every channel k. For each k only indices lo..hi are written and then
            // read, so values left from earlier channels do no harm.
            double[] weights = new double[numCh];
            for (int k = 2; k < numCh; k++)
            {
                if (data.specData[k] == 0)
                    continue;
                // Width (channels) still missing at this channel, as a Gaussian sigma.
                double sigma = extra * MCAIOx.Utils.Cfwhm(data, k) / 2.3548;
                // A kernel this narrow would put nearly all counts back into channel k, so they
                // are copied unchanged.
                if (sigma < 0.05)
                {
                    tempData[k] += data.specData[k];
                    continue;
                }
                // The kernel spans about 4 sigma each side, clipped to channels 2..numCh-1. For
                // example, k = 100 with sigma 2.94 gives lo = (int)88.24 = 88 and hi = (int)112.76
                // = 112.
                int lo = Math.Max(2, (int)(k - 4 * sigma));
                int hi = Math.Min(numCh - 1, (int)(k + 4 * sigma + 1));
                double sum = 0;
                for (int j = lo; j <= hi; j++)
                {
                    // The Gaussian integrated over channel j, so narrow kernels keep their area.
                    weights[j] = erf((j + 0.5 - k) / (sigma * Math.Sqrt(2.0))) - erf((j - 0.5 - k) / (sigma * Math.Sqrt(2.0)));
                    sum += weights[j];
                }
                // Normalised over the channels inside the spectrum, so no counts are lost at the ends.
                for (int j = lo; j <= hi; j++)
                    tempData[j] += data.specData[k] * weights[j] / sum;
            }
            // Channels 0 and 1 keep their counts; the rest take the smeared sums, narrowed to
            // float.
            for (int k = 2; k < numCh; k++)
                data.specData[k] = (float)tempData[k];

            // Done after the loop, so the Cfwhm calls above, which are handed this same data, see
            // the calibration as it was.
            data.fFWZero = (float)(data.fFWZero * ratio);
            data.fFWSlope = (float)(data.fFWSlope * ratio);
            data.fFWQuad = (float)(data.fFWQuad * ratio);
            data.fFWCubic = (float)(data.fFWCubic * ratio);
        }

        /// <summary>
        /// Error function (Abramowitz and Stegun 7.1.26, error below 1.5e-7).
        /// </summary>
        static double erf(double x)
        {
            double t = 1.0 / (1.0 + 0.3275911 * Math.Abs(x));
            // Polynomial in t times exp(-x^2), worked on |x|. At x = 0, t = 1 and the coefficients
            // sum to 0.999999999, so y is about 1e-9, close to erf(0) = 0.
            double y = 1.0 - (((((1.061405429 * t - 1.453152027) * t) + 1.421413741) * t - 0.284496736) * t + 0.254829592) * t * Math.Exp(-x * x);
            return x >= 0 ? y : -y;
        }

        private void cmd_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelEnergy = new System.Windows.Forms.Label();
            this.textBoxEnergy = new System.Windows.Forms.TextBox();
            this.labelPresent = new System.Windows.Forms.Label();
            this.labelNew = new System.Windows.Forms.Label();
            this.textBoxNewFWHM = new System.Windows.Forms.TextBox();
            this.cmd_OK = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelEnergy
            // 
            this.labelEnergy.Location = new System.Drawing.Point(12, 15);
            this.labelEnergy.Name = "labelEnergy";
            this.labelEnergy.Size = new System.Drawing.Size(130, 18);
            this.labelEnergy.Text = "At energy (keV):";
            // 
            // textBoxEnergy
            // 
            this.textBoxEnergy.Location = new System.Drawing.Point(150, 12);
            this.textBoxEnergy.Name = "textBoxEnergy";
            this.textBoxEnergy.Size = new System.Drawing.Size(80, 20);
            this.textBoxEnergy.TabIndex = 0;
            this.textBoxEnergy.TextChanged += new System.EventHandler(this.textBoxEnergy_TextChanged);
            // 
            // labelPresent
            // 
            this.labelPresent.Location = new System.Drawing.Point(12, 42);
            this.labelPresent.Name = "labelPresent";
            this.labelPresent.Size = new System.Drawing.Size(230, 18);
            this.labelPresent.Text = "Present FWHM:";
            // 
            // labelNew
            // 
            this.labelNew.Location = new System.Drawing.Point(12, 69);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(130, 18);
            this.labelNew.Text = "New FWHM (keV):";
            // 
            // textBoxNewFWHM
            // 
            this.textBoxNewFWHM.Location = new System.Drawing.Point(150, 66);
            this.textBoxNewFWHM.Name = "textBoxNewFWHM";
            this.textBoxNewFWHM.Size = new System.Drawing.Size(80, 20);
            this.textBoxNewFWHM.TabIndex = 1;
            // 
            // cmd_OK
            // 
            this.cmd_OK.Location = new System.Drawing.Point(36, 102);
            this.cmd_OK.Name = "cmd_OK";
            this.cmd_OK.Size = new System.Drawing.Size(90, 24);
            this.cmd_OK.TabIndex = 2;
            this.cmd_OK.Text = "Smear";
            this.cmd_OK.Click += new System.EventHandler(this.cmd_OK_Click);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(136, 102);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(90, 24);
            this.cmd_Cancel.TabIndex = 3;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // frm_SmearResolution
            // 
            this.AcceptButton = this.cmd_OK;
            this.CancelButton = this.cmd_Cancel;
            this.ClientSize = new System.Drawing.Size(254, 138);
            this.Controls.Add(this.labelEnergy);
            this.Controls.Add(this.textBoxEnergy);
            this.Controls.Add(this.labelPresent);
            this.Controls.Add(this.labelNew);
            this.Controls.Add(this.textBoxNewFWHM);
            this.Controls.Add(this.cmd_OK);
            this.Controls.Add(this.cmd_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_SmearResolution";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Smear Resolution";
            this.Load += new System.EventHandler(this.frm_SmearResolution_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
