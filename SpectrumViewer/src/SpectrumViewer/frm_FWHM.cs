/*
 * Builds a FWHM-versus-energy calibration from the peaks of the last scan and, on Return, writes
 * its coefficients into the primary spectrum. Load turns each fitted, non-background peak with
 * positive energy into an "energy, FWHM" text row in List1, and Delete lets the user drop rows.
 * Fit parses the remaining rows back into numbers and fits them through fitShape. It then lists
 * each point's fitted value and deviation in List2 and plots the points under the fitted curve.
 * The calibration field links Fit to Return: Return writes coefficients and sets Tag only after a
 * fit has been made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NPlot;

namespace SpectrumViewer
{
    /// <summary>
    /// Shape (FWHM) calibration from the scanned peaks: FWHM = C0 + C1*Sqrt(E) + C2*E, fitted by
    /// MCAIOx.FWHMCalibration. Return stores the coefficients in the primary spectrum (FW type 0);
    /// Cancel leaves it unchanged.
    /// </summary>
    public class frm_FWHM : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Energy and FWHM in keV of the points last fitted, parsed from List1 by Fit and plotted
        /// by drawPlot; the two lists stay the same length and order.
        /// </summary>
        List<double> energyPoints = new List<double>();
        List<double> fwhmPoints = new List<double>();
        /// <summary>
        /// Fitted FWHM at each entry of energyPoints, in the same order.
        /// </summary>
        List<double> pointsCalc = new List<double>();
        /// <summary>
        /// Result of the last successful Fit; null until then, and Return checks it before touching
        /// the primary spectrum.
        /// </summary>
        MCAIOx.FWHMCalibration calibration;

        private ListBox List1;
        private ListBox List2;
        private Label label1;
        private Label lbl_Equation;
        private Button cmd_Delete;
        private Button cmd_Fit;
        private Button cmd_Return;
        private Button cmd_Cancel;
        private NPlot.Windows.PlotSurface2D plotSurface;

        #endregion

        #region Class Constructors

        public frm_FWHM()
        {
            InitializeComponent();
            plotSurface.BackColor = this.BackColor;
            plotSurface.RightMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();
        }

        #endregion

        #region Events

        /// <summary>
        /// One point per fitted peak of the scan: energy and FWHM in keV. MDA regions have no width.
        /// </summary>
        private void frm_FWHM_Load(object sender, EventArgs e)
        {
            List1.Items.Clear();
            foreach (Peak peak in frm_PeakInformation.peaks)
            {
                if (peak.backgroundRegion || !peak.fit || peak.energy <= 0)
                    continue;
                // FWch is a width in channels, and multiplying by the energy gain gives keV; e.g.
                // 3.2 channels at 0.5 keV per channel gives 1.600.
                double fwhm = peak.FWch * Frm_SpectrumViewer.primaryData.fEGain;
                // Fit splits each row on ", " to read the values back, so this separator and the
                // number formats must stay in step with that parse.
                List1.Items.Add(peak.energy.ToString("0.00").PadLeft(9) + ", " + fwhm.ToString("0.000").PadLeft(8));
            }
            lbl_Equation.Text = "FWHM = C0 + C1*Sqrt(E) + C2*E" + Environment.NewLine + "Now (type " +
                Frm_SpectrumViewer.primaryData.lFWtype.ToString() + "): " +
                Frm_SpectrumViewer.primaryData.fFWZero.ToString("0.000") + ", " +
                Frm_SpectrumViewer.primaryData.fFWSlope.ToString("0.0000") + ", " +
                Frm_SpectrumViewer.primaryData.fFWQuad.ToString("0.00E0");
        }

        private void cmd_Delete_Click(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection indices = List1.SelectedIndices;
            // Removes from the highest selected index down, so each removal leaves the indices
            // still to be removed unchanged.
            for (int i = indices.Count - 1; i >= 0; i--)
                List1.Items.RemoveAt(indices[i]);
        }

        private void cmd_Fit_Click(object sender, EventArgs e)
        {
            energyPoints = new List<double>();
            fwhmPoints = new List<double>();
            // FWHMCalibration holds at most 100 points.
            for (int i = 0; i < List1.Items.Count && i < 100; i++)
            {
                string[] words = List1.Items[i].ToString().Split(new string[] { ", " }, StringSplitOptions.None);
                energyPoints.Add(double.Parse(words[0]));
                fwhmPoints.Add(double.Parse(words[1]));
            }
            // The curve has three coefficients, so fewer than three points cannot fix them;
            // nothing is fitted and calibration keeps its previous value.
            if (energyPoints.Count < 3)
            {
                MessageBox.Show("The shape fit needs at least three peaks", "Shape Calibration");
                return;
            }
            calibration = fitShape(energyPoints, fwhmPoints);

            pointsCalc = new List<double>();
            List2.Items.Clear();
            List2.Items.Add(" ---------- Shape Calibration ---------- ");
            List2.Items.Add("   " + calibration.Equation);
            List2.Items.Add("    Energy      FWHM       Fit      Dev");
            for (int i = 0; i < energyPoints.Count; i++)
            {
                // Same curve as the fit; e.g. C0 0.5, C1 0.03, C2 0 at E 100 gives 0.5 + 0.03*10 =
                // 0.800.
                double fit = calibration.Zero + calibration.Slope * Math.Sqrt(energyPoints[i]) + calibration.Quad * energyPoints[i];
                pointsCalc.Add(fit);
                List2.Items.Add(energyPoints[i].ToString("0.00").PadLeft(10) + fwhmPoints[i].ToString("0.000").PadLeft(10) +
                    fit.ToString("0.000").PadLeft(10) + (fwhmPoints[i] - fit).ToString("0.000").PadLeft(9));
            }
            List2.Items.Add(" C0 = " + calibration.Zero.ToString("0.000") + "  C1 = " + calibration.Slope.ToString("0.0000") +
                "  C2 = " + calibration.Quad.ToString("0.00E0"));
            drawPlot();
        }

        /// <summary>
        /// Fits FWHM (keV) against energy (keV) with MCAIOx.FWHMCalibration.
        /// </summary>
        internal static MCAIOx.FWHMCalibration fitShape(List<double> energies, List<double> fwhms)
        {
            var cal = new MCAIOx.FWHMCalibration();
            var es = new List<string>();
            var fs = new List<string>();
            for (int i = 0; i < energies.Count; i++)
            {
                // "R" keeps full precision, so the fit does not see the values rounded; the
                // strings are joined with spaces for FWHMCalibration.
                es.Add(energies[i].ToString("R"));
                fs.Add(fwhms[i].ToString("R"));
            }
            cal.Energies = string.Join(" ", es.ToArray());
            cal.FWHMs = string.Join(" ", fs.ToArray());
            // Zero, Slope and Quad are read from the calibration after this call.
            cal.MakeCoefficients();
            return cal;
        }

        private void drawPlot()
        {
            plotSurface.Clear();
            PointPlot points = new PointPlot();
            points.OrdinateData = fwhmPoints;
            points.AbscissaData = energyPoints;
            plotSurface.Add(points);

            // The fitted curve, drawn over the energy range of the points.
            List<double> curveE = new List<double>();
            List<double> curveF = new List<double>();
            double eMax = 0;
            foreach (double en in energyPoints)
                eMax = Math.Max(eMax, en);
            for (int i = 1; i <= 50; i++)
            {
                // Fifty steps from eMax*1.05/50 up to 5% past the highest energy; e.g. eMax 1000
                // gives 21 to 1050 keV, never zero or negative under Sqrt.
                double en = eMax * 1.05 * i / 50.0;
                curveE.Add(en);
                curveF.Add(calibration.Zero + calibration.Slope * Math.Sqrt(en) + calibration.Quad * en);
            }
            LinePlot curve = new LinePlot();
            curve.OrdinateData = curveF;
            curve.AbscissaData = curveE;
            curve.Pen = new Pen(Color.Red);
            plotSurface.Add(curve);

            plotSurface.XAxis1.Label = "Energy (keV)";
            plotSurface.YAxis1.Label = "FWHM (keV)";
            plotSurface.Refresh();
        }

        private void cmd_Return_Click(object sender, EventArgs e)
        {
            if (calibration != null)
            {
                // Type 0 with the cubic term set to zero stores the same three-term form this
                // dialog fits; Tag tells the caller to apply the new shape.
                Frm_SpectrumViewer.primaryData.lFWtype = 0;
                Frm_SpectrumViewer.primaryData.fFWZero = (float)calibration.Zero;
                Frm_SpectrumViewer.primaryData.fFWSlope = (float)calibration.Slope;
                Frm_SpectrumViewer.primaryData.fFWQuad = (float)calibration.Quad;
                Frm_SpectrumViewer.primaryData.fFWCubic = 0;
                Frm_SpectrumViewer.ShapeParameterSource = "Shape Calibration";
                this.Tag = "Update Shape Calibration";
            }
            Close();
        }

        private void cmd_Cancel_Click(object sender, EventArgs e)
        {
            // An empty Tag tells the caller that nothing changed.
            this.Tag = "";
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.List1 = new System.Windows.Forms.ListBox();
            this.cmd_Delete = new System.Windows.Forms.Button();
            this.cmd_Fit = new System.Windows.Forms.Button();
            this.lbl_Equation = new System.Windows.Forms.Label();
            this.List2 = new System.Windows.Forms.ListBox();
            this.plotSurface = new NPlot.Windows.PlotSurface2D();
            this.cmd_Return = new System.Windows.Forms.Button();
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.Text = "Peaks:  Energy, FWHM (keV)";
            // 
            // List1
            // 
            this.List1.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.List1.Location = new System.Drawing.Point(12, 28);
            this.List1.Name = "List1";
            this.List1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.List1.Size = new System.Drawing.Size(200, 238);
            this.List1.TabIndex = 0;
            // 
            // cmd_Delete
            // 
            this.cmd_Delete.Location = new System.Drawing.Point(12, 274);
            this.cmd_Delete.Name = "cmd_Delete";
            this.cmd_Delete.Size = new System.Drawing.Size(95, 24);
            this.cmd_Delete.TabIndex = 1;
            this.cmd_Delete.Text = "Delete";
            this.cmd_Delete.Click += new System.EventHandler(this.cmd_Delete_Click);
            // 
            // cmd_Fit
            // 
            this.cmd_Fit.Location = new System.Drawing.Point(117, 274);
            this.cmd_Fit.Name = "cmd_Fit";
            this.cmd_Fit.Size = new System.Drawing.Size(95, 24);
            this.cmd_Fit.TabIndex = 2;
            this.cmd_Fit.Text = "Fit";
            this.cmd_Fit.Click += new System.EventHandler(this.cmd_Fit_Click);
            // 
            // lbl_Equation
            // 
            this.lbl_Equation.Location = new System.Drawing.Point(12, 306);
            this.lbl_Equation.Name = "lbl_Equation";
            this.lbl_Equation.Size = new System.Drawing.Size(200, 32);
            // 
            // List2
            // 
            this.List2.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.List2.Location = new System.Drawing.Point(224, 28);
            this.List2.Name = "List2";
            this.List2.Size = new System.Drawing.Size(400, 134);
            this.List2.TabIndex = 3;
            // 
            // plotSurface
            // 
            this.plotSurface.Location = new System.Drawing.Point(224, 168);
            this.plotSurface.Name = "plotSurface";
            this.plotSurface.Size = new System.Drawing.Size(400, 170);
            this.plotSurface.TabIndex = 4;
            // 
            // cmd_Return
            // 
            this.cmd_Return.Location = new System.Drawing.Point(418, 346);
            this.cmd_Return.Name = "cmd_Return";
            this.cmd_Return.Size = new System.Drawing.Size(100, 24);
            this.cmd_Return.TabIndex = 5;
            this.cmd_Return.Text = "Return";
            this.cmd_Return.Click += new System.EventHandler(this.cmd_Return_Click);
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.Location = new System.Drawing.Point(524, 346);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.Size = new System.Drawing.Size(100, 24);
            this.cmd_Cancel.TabIndex = 6;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // frm_FWHM
            // 
            this.ClientSize = new System.Drawing.Size(636, 380);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.List1);
            this.Controls.Add(this.cmd_Delete);
            this.Controls.Add(this.cmd_Fit);
            this.Controls.Add(this.lbl_Equation);
            this.Controls.Add(this.List2);
            this.Controls.Add(this.plotSurface);
            this.Controls.Add(this.cmd_Return);
            this.Controls.Add(this.cmd_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_FWHM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shape Calibration";
            this.Tag = "";
            this.Load += new System.EventHandler(this.frm_FWHM_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
