/*
 * Shows background statistics and a minimum detectable activity (MDA) estimate for a region of
 * interest. The channels, counts and gross total of that region must already sit in the static
 * roiChannels, roiCounts and grossCounts fields when the form loads. On load it derives the
 * region's mean and standard deviation and fills a background Peak record. It then preselects the
 * stored method in the combo box, which computes the MDA into that same Peak, and plots the
 * measured counts against flat mean and ±1 sigma lines. On close the Peak is appended to the peak
 * information list, which is then re-sorted.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SpectrumViewer
{
    public partial class frm_MDA : Form
    {
        #region Variable Declaration

      
        /// <summary>
        /// Flat plot series sized to the region in Frm_MDA_Load: every roiMean element is the mean,
        /// and the sigma arrays hold the mean plus or minus one sigma.
        /// </summary>
        double[] roiUpper1Sigma = null;
        double[] roiLower1Sigma = null;
        double[] roiMean = null;
        /// <summary>
        /// Static, so the method chosen last becomes the default the next time any instance of this
        /// form opens.
        /// </summary>
        static string m_MDA_Method;
        
        /// <summary>
        /// Must be non-null, non-empty and of equal length before the form loads; roiCounts[i] is
        /// the count at channel roiChannels[i].
        /// </summary>
        internal static double[] roiChannels;
        internal static double[] roiCounts;
        internal static double grossCounts;
     
        double bkgSigma;
        double bkgMean;

        /// <summary>
        /// Background record built on load, updated by every method change and handed to the peak
        /// list on close.
        /// </summary>
        Peak peak;

        #endregion

        #region Class Constructors

        public frm_MDA()
        {
            InitializeComponent();

            // Print Document
            System.Drawing.Printing.PrintDocument pd = new PrintDocument();
            // The handler renders the plot onto the printed page.
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);

            // Set Plot surface back color
            plotSurface.BackColor = this.BackColor;

            // Right Mouse Click Menu
            plotSurface.RightMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();

            NPlot.Windows.PlotSurface2D.PlotContextMenu pt = new NPlot.Windows.PlotSurface2D.PlotContextMenu();

            // Limit Access to Some Plot Options
            if (Frm_SpectrumViewer.EvaluationVersion)
            {
                // Takes out the five items starting at the third entry of a fresh menu and
                // installs that menu, so evaluation builds get a reduced right-click menu;
                // otherwise the default menu set above stays.
                pt.MenuItems.RemoveRange(2, 5);
                pt.SetMenuItems(pt.MenuItems);
                plotSurface.RightMenu = pt;
            }
        }

        

        #endregion

        #region Properties

        /// <summary>
        /// Calculation Option for the MDA
        /// </summary>
        public static string MDA_Method
        {
            get { return m_MDA_Method; }
            set { m_MDA_Method = value; }
        }

        #endregion
        #region Private / Protected Methods

        #region Events

        private void Frm_MDA_Load(object sender, EventArgs e)
        {
            // An empty region makes the centroid lookup throw, because index 0 does not exist.
            int size = roiChannels.Length;

            // Centroid Calculations
            double channelCentroid = roiChannels[(int)(0.5 * size)];
            // The centroid is the element at half the length, truncated, not a count-weighted
            // average: 5 channels give index 2, and 4 channels also give index 2 (the upper of the
            // two middle elements).
            double channelEnergy = Frm_SpectrumViewer.currentEnergy((float)channelCentroid);

            // Print Labels
            label_Energy.Text = "Central Energy:  " + channelEnergy.ToString("0.0") + "  keV";

            // Gross
            label_Gross_Counts.Text = "Gross Counts:  " + grossCounts.ToString("0.0");

            // Mean
            bkgMean = grossCounts / size;
            // The mean is grossCounts spread over the channels, e.g. 50 counts over 5 channels
            // gives 10; it matches the average of roiCounts only when grossCounts is their sum.
            label_Mean.Text = "Mean:  " + bkgMean.ToString("0.0  Counts");

            // Sigma
            double xsum = 0;
            for (int i = 0; i < size; i++)
            {
                xsum += Math.Pow((roiCounts[i] - bkgMean), 2);
            }

            // Population deviation (divides by size, not size - 1): counts 8, 10, 12, 10, 10 about
            // mean 10 give squared deviations summing to 8, so sigma = sqrt(8 / 5) ≈ 1.265.
            bkgSigma = Math.Sqrt(xsum / (size));
            label_Sigma.Text = "Sigma:  " + bkgSigma.ToString("0.0  Counts");

            // Caclulate 95% confidence levels
            peak = new Peak();
            // fractionalError carries sigma and gaussianArea carries the mean into the list;
            // continuumCounts refers to the same roiCounts array, not a copy.
            peak.backgroundRegion = true;
            peak.channel = channelCentroid;
            peak.energy = channelEnergy;
            peak.grossCounts = grossCounts;
            peak.fractionalError = bkgSigma;
            peak.gaussianArea = bkgMean;
            peak.start = (int)roiChannels[0];
            peak.end = (int)roiChannels[roiChannels.Length - 1];
            peak.continuumCounts = roiCounts;

            // Make Plot Arrays
            roiMean = new double[size];
            roiUpper1Sigma = new double[size];
            roiLower1Sigma = new double[size];

            for (int i = 0; i < size; i++)
            {
                roiMean[i] = bkgMean;
                roiUpper1Sigma[i] = bkgMean + 1 * bkgSigma;
                roiLower1Sigma[i] = bkgMean - 1 * bkgSigma;
            }

            // Give comboBox, textBox Equation a default Value
            comboBox1.SelectedItem = MDA_Method;

            // Draw Plot
            drawPlot();
        }

        /// <summary>
        /// Each close appends this Peak again, then sorts the shared list in place.
        /// </summary>
        private void frm_MDA_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Add MDA calculations to Peak Information List
            frm_PeakInformation.peaks.Add(peak);
            frm_PeakInformation.sortPeakList(ref frm_PeakInformation.peaks);
        }

        private void drawPlot()
        {
            plotSurface.Clear();

            // Set Upper, Lower range of energy spectrum y Axis
            double upperBoundY = bkgMean + 4 * bkgSigma;
            // The visible band runs from mean - 3 sigma to mean + 4 sigma; with mean 10 and sigma
            // 1.265 that is about 6.2 to 15.1.
            double lowerBoundY = bkgMean - 3 * bkgSigma;

            // Net Counts Plot
            NPlot.LinePlot histogram = new NPlot.LinePlot();
            // Counts are plotted against channel numbers, not energy.
            histogram.OrdinateData = roiCounts;
            histogram.AbscissaData = roiChannels;
            histogram.Label = "Measured";
            histogram.ShowInLegend = false;
            histogram.Pen = new System.Drawing.Pen(System.Drawing.Color.Blue);
            plotSurface.Add(histogram);

            // 1 Sigma Upper
            NPlot.LinePlot histogram2 = new NPlot.LinePlot();
            histogram2.OrdinateData = roiUpper1Sigma;
            histogram2.AbscissaData = roiChannels;
            histogram2.Label = "1 Sigma";
            histogram2.ShowInLegend = true;
            histogram2.Pen = new System.Drawing.Pen(System.Drawing.Color.Red);
            plotSurface.Add(histogram2);

            // 1 Sigma Lower
            NPlot.LinePlot histogram3 = new NPlot.LinePlot();
            histogram3.OrdinateData = roiLower1Sigma;
            histogram3.AbscissaData = roiChannels;
            histogram3.Label = "1 Sigma";
            // This line shares the upper line's label but stays out of the legend, so "1 Sigma"
            // appears there once.
            histogram3.ShowInLegend = false;
            histogram3.Pen = new System.Drawing.Pen(System.Drawing.Color.Red);
            plotSurface.Add(histogram3);

            // Mean
            NPlot.LinePlot histogram4 = new NPlot.LinePlot();
            histogram4.OrdinateData = roiMean;
            histogram4.AbscissaData = roiChannels;
            histogram4.Label = "Mean";
            histogram4.ShowInLegend = true;
            histogram4.Pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            plotSurface.Add(histogram4);

            // A copy of the current axis with a fixed range replaces YAxis1, so the bounds
            // computed above take the place of automatic scaling.
            NPlot.LinearAxis yAxis = new NPlot.LinearAxis(plotSurface.YAxis1);
            yAxis.WorldMin = lowerBoundY;
            yAxis.WorldMax = upperBoundY;
            yAxis.AxisColor = System.Drawing.Color.Black;
            yAxis.TickTextColor = System.Drawing.Color.Black;
            yAxis.AutoScaleTicks = true;
            yAxis.TicksCrossAxis = true;
            yAxis.LabelColor = System.Drawing.Color.Black;
            yAxis.Label = "";
            plotSurface.YAxis1 = yAxis;

            plotSurface.XAxis1.Label = "Channel";

            NPlot.Legend legend = new NPlot.Legend();
            // The legend sits inside the top-right corner of the plot area.
            legend.AttachTo(NPlot.PlotSurface2D.XAxisPosition.Top, NPlot.PlotSurface2D.YAxisPosition.Right);
            legend.VerticalEdgePlacement = NPlot.Legend.Placement.Inside;
            legend.HorizontalEdgePlacement = NPlot.Legend.Placement.Inside;
            legend.YOffset = 0;
            legend.XOffset = 0;
            legend.TextColor = System.Drawing.Color.Black;
            legend.BorderStyle = NPlot.LegendBase.BorderType.Line;
            legend.BorderColor = System.Drawing.Color.Black;

            plotSurface.Legend = legend;
            plotSurface.LegendZOrder = 1;
            plotSurface.Refresh();
        }

        private void cmd_Return_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays 0 if the selection matches none of the cases, and the labels then show zero.
            double mdaCounts = 0;

            // Get live time of spectrum
            float spectrumLiveTime = Frm_SpectrumViewer.primaryData.fLiveTime;

            // Calculate MDA in Counts
            switch ((string)comboBox1.SelectedItem)
            {
                case "Upper Limit":
                    // With sigma 1.265 this gives 2.081 counts, Critical Limit gives 2.947 and
                    // Lower Limit of Detection gives 8.592; the flag string records which method
                    // produced the entry.
                    mdaCounts = 1.645 * bkgSigma;
                    textBox_Equation.Text = "1.645 * Sigma";
                    peak.lessThanTypeFlag = "***";
                    break;
                case "Critical Limit":
                    mdaCounts = 2.33 * bkgSigma;
                    textBox_Equation.Text = "2.330 * Sigma";
                    peak.lessThanTypeFlag = "**";
                    break;
                case "Lower Limit of Detection":
                    mdaCounts = 2.706 + 4.653 * bkgSigma;
                    textBox_Equation.Text = "2.706 + 4.653 * Sigma";
                    peak.lessThanTypeFlag = "*";
                    break;
            }
            // The activity label is the count divided by live time: 2.081 counts over 100 s gives
            // 2.081E-2. A live time of zero gives infinity from the double division rather than an
            // exception.
            label_MDA.Text = "MDA:  " + (mdaCounts / spectrumLiveTime).ToString("0.000E+0  Bq");
            label_MDA_Counts.Text = "Net Counts:  " + mdaCounts.ToString("0.0");

            // Put peak value in peak information list
            peak.netCounts = mdaCounts;

            // Storing the choice lets the next load preselect it. That preselection raises this
            // handler, which is what computes the first MDA and sets peak.netCounts.
            MDA_Method = (string)comboBox1.SelectedItem;
        }

        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Draw the plot on the sheet
            plotSurface.Draw(ev.Graphics, ev.MarginBounds);
            // The whole plot goes on one page, drawn within the margins.
            ev.HasMorePages = false;
        }
        #endregion
        #endregion
    }
}
