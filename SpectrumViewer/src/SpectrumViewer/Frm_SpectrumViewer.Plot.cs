/*
 * Builds and redraws the spectrum plot on an NPlot surface from the shared primary, background and
 * reference spectra, and converts between channel and energy with the primary spectrum's quadratic
 * calibration. Draw_Plot rebuilds everything from the menu check states, color-picker settings and
 * the precomputed X/Y plot arrays. The calibration text boxes write zero, gain and quad straight
 * into primaryData and replot only when updatePlot is set. currentEnergy and currentChannel read
 * that same calibration, so edits in the boxes move the axes, the marker lines and the peak
 * regions together. GetNISTDate asks public daytime servers for the current UTC time and returns a
 * year-1000 sentinel when none answers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using NPlot;
using NPlot.Windows;

using MCAIOx;
using SpectrumViewer;

namespace SpectrumViewer
{
	/// <summary>
	/// A plot interface for viewing MCA Spectra with NPlot
	/// </summary>
	public partial class Frm_SpectrumViewer : Form
	{
		private static readonly string newLine = Environment.NewLine;
		private static bool DEBUG_PRINT = false;
		private static float m_PeakFilterWidthMultiplyer = 1f;
		private static float m_PeakSearchSigma = 5f;
		private static string message = string.Empty;
		private static bool updatePlot = false;
		/// <summary>
		/// Spectra shared as statics across the form. A spectrum with nChannels of zero counts as
		/// not loaded, and Draw_Plot then skips its trace.
		/// </summary>
		internal static ST_DATA primaryData = new ST_DATA();
		internal static ST_DATA backgroundData = new ST_DATA();
		internal static ST_DATA referenceData = new ST_DATA();

		private void Draw_Plot()
		{
			if (DEBUG_PRINT) Console.WriteLine("Draw_Plot...");
			try {
				// Clearing first makes each call a full rebuild, so interactions, grids and layers
				// added below never pile up across redraws.
				plotSurface.Clear();
				plotSurface.PlotBackColor = frm_ColorPicker.PlotBackgroundColor;
				if (menuItemGuideHorizontal.Checked) {
					plotSurface.AddInteraction(horizontalGuide);
				}
				if (menuItemGuideVertical.Checked) {
					plotSurface.AddInteraction(verticalGuide);
				}
				// Rubber-band zoom and the pair of drag interactions are mutually exclusive; one
				// of the two sets is always installed.
				if (menuItemDragZoom.Checked) {
					plotSurface.AddInteraction(rubberBandZoom);
				}
				else {
					plotSurface.AddInteraction(horizontalDrag);
					plotSurface.AddInteraction(verticalDrag);
				}
				if (menuItemDragAxis.Checked) {
					plotSurface.AddInteraction(axisDrag);
				}

				// Both grids are rebuilt with the current pen settings, but at most one is added.
				// nGridType becomes 1 for coarse or 2 for fine, and keeps its old value if neither
				// menu item is checked.
				myGridCoarse = new Grid();
				myGridCoarse.HorizontalGridType = Grid.GridType.Coarse;
				myGridCoarse.VerticalGridType = Grid.GridType.Coarse;
				myGridCoarse.MajorGridPen.Color = frm_ColorPicker.MajorGridLineColor;
				myGridCoarse.MinorGridPen.Color = frm_ColorPicker.MinorGridLineColor;
				myGridCoarse.MajorGridPen.Width = (float)frm_ColorPicker.MajorGridLineWidth;
				myGridCoarse.MinorGridPen.Width = (float)frm_ColorPicker.MinorGridLineWidth;

				myGridFine = new Grid();
				myGridFine.HorizontalGridType = Grid.GridType.Fine;
				myGridFine.VerticalGridType = Grid.GridType.Fine;
				myGridFine.MajorGridPen.Color = frm_ColorPicker.MajorGridLineColor;
				myGridFine.MinorGridPen.Color = frm_ColorPicker.MinorGridLineColor;
				myGridFine.MajorGridPen.Width = (float)frm_ColorPicker.MajorGridLineWidth;
				myGridFine.MinorGridPen.Width = (float)frm_ColorPicker.MinorGridLineWidth;

				if (menuItemGridCoarse.Checked) {
					plotSurface.Add(myGridCoarse);
					nGridType = 1;
				}
				else if (menuItemGridFine.Checked) {
					plotSurface.Add(myGridFine);
					nGridType = 2;
				}

				// Debug overlays: the continuum follows the left count axis, and the derivative
				// trace uses the right Y axis because its scale differs from the counts.
				if (DEBUG_PRINT) {
					if (averageContinuumData != null) {
						LinePlot continuumPlot = new LinePlot();
						continuumPlot.OrdinateData = averageContinuumData;
						continuumPlot.AbscissaData = primaryXplotData;
						continuumPlot.Label = "Continuum";
						continuumPlot.ShowInLegend = false;
						continuumPlot.Pen = new Pen(Color.Red);
						plotSurface.Add(continuumPlot, NPlot.PlotSurface2D.XAxisPosition.Bottom, NPlot.PlotSurface2D.YAxisPosition.Left);
					}
					LinePlot derivativePlot = new LinePlot();
					derivativePlot.OrdinateData = primaryConvoluteData;
					derivativePlot.AbscissaData = primaryXplotData;
					derivativePlot.Label = "Derivative";
					derivativePlot.ShowInLegend = false;
					derivativePlot.Pen = new Pen(Color.Orange);
					plotSurface.Add(derivativePlot, NPlot.PlotSurface2D.XAxisPosition.Bottom, NPlot.PlotSurface2D.YAxisPosition.Right);
				}

				if (backgroundData.nChannels > 0) {
					LinePlot backgroundPlot = new LinePlot();
					backgroundPlot.OrdinateData = backgroundYplotData;
					backgroundPlot.AbscissaData = backgroundXplotData;
					backgroundPlot.Label = "Background";
					backgroundPlot.ShowInLegend = false;
					backgroundPlot.Pen = new Pen(frm_ColorPicker.BackgroundLineColor);
					backgroundPlot.Pen.Width = (float)frm_ColorPicker.BackgroundLineWidth;
					plotSurface.Add(backgroundPlot);
				}

				if (referenceData.nChannels > 0) {
					LinePlot referencePlot = new LinePlot();
					referencePlot.OrdinateData = referenceYplotData;
					referencePlot.AbscissaData = referenceXplotData;
					referencePlot.Label = "Reference";
					referencePlot.ShowInLegend = false;
					referencePlot.Pen = new Pen(frm_ColorPicker.ReferenceLineColor);
					referencePlot.Pen.Width = (float)frm_ColorPicker.ReferenceLineWidth;
					plotSurface.Add(referencePlot);
				}

				float lineWidth = 2f;
				Color lineColor = Color.FromArgb(200, 0, 255, 0);

				// The button caption doubles as the show/hide state: "Hide Lines" means the lines
				// are currently shown. A yield code outside S/W/V/H keeps the previous line's
				// color, starting from the 200-alpha green set above.
				if (buttonShowCalibrationLines.Text == "Hide Lines" && primaryData.nChannels > 0) {
					for (int index = 0; index < calibrationPeakList.Count; index++) {
						switch (calibrationYieldList[index]) {
							case "S":
								lineColor = Color.FromArgb(255, 0, 255, 0);
								break;
							case "W":
								lineColor = Color.FromArgb(128, 0, 255, 0);
								break;
							case "V":
								lineColor = Color.FromArgb(55, 0, 255, 0);
								break;
							case "H":
								lineColor = Color.FromArgb(55, 0, 255, 0);
								break;
						}
						float energy = calibrationPeakList[index];
						// Markers are stored in keV, so in channel mode each one is mapped back
						// through the inverse calibration to sit on the channel axis.
						double position = menuItemXaxisChannels.Checked ? currentChannel(energy) : energy;
						VerticalLine line = new VerticalLine(position, new Pen(lineColor, lineWidth));
						line.LengthScale = 0.9f;
						float peakWidth = 1f;
						float peakHeight = MCAIOx.Utils.MaximumValue(primaryData, energy, peakWidth);
						ArrowItem arrow = new ArrowItem(new PointD(position, peakHeight), 0d);
						arrow.ArrowColor = frm_ColorPicker.PlotBackgroundColor;
						arrow.PhysicalLength = 5f;
						arrow.Text = energy.ToString("0.0 keV");
						arrow.TextColor = Color.White;
						// Only the entry at index 1 carries the "Calibration" legend label, so one
						// legend row stands for all calibration lines.
						if (index == 1) {
							line.Label = "Calibration";
							line.ShowInLegend = true;
						}
						// Lines with yield "H" are drawn without an energy flag.
						if (calibrationYieldList[index] != "H") {
							if (ShowEnergyFlags && !Limited) {
								plotSurface.Add(arrow);
							}
						}
						plotSurface.Add(line);
					}
				}

				// Each yield class maps to one bit (S=1, W=2, V=4, N=8). legendFlags records which
				// classes already have a legend row, so each class is labelled once. For example,
				// with yields S, S, W the first S sets bit 1 and is labelled "Strong", the second
				// S finds bit 1 set and stays unlabelled, and W adds 2 and is labelled "Weak". An
				// unknown code keeps the previous strength and color; if it comes first, strength
				// is 0 and no label is given.
				if (buttonShowIsotopeLines.Text == "Hide Lines" && primaryData.nChannels > 0) {
					int legendFlags = 0;
					int strength = 0;
					lineColor = Color.FromArgb(255, 215, 205, 26);
					for (int index = 0; index < isotopePeakList.Count; index++) {
						switch (isotopeYieldList[index]) {
							case "S":
								strength = 1;
								lineColor = Color.FromArgb(255, 215, 205, 26);
								break;
							case "W":
								strength = 2;
								lineColor = Color.FromArgb(128, 215, 205, 26);
								break;
							case "V":
								strength = 4;
								lineColor = Color.FromArgb(55, 215, 205, 26);
								break;
							case "N":
								strength = 8;
								lineColor = Color.FromArgb(255, 255, 0, 0);
								break;
						}
						float energy = isotopePeakList[index];
						double position = menuItemXaxisChannels.Checked ? currentChannel(energy) : energy;
						VerticalLine line = new VerticalLine(position, new Pen(lineColor, lineWidth));
						line.LengthScale = 0.9f;
						float peakWidth = 1f;
						float peakHeight = MCAIOx.Utils.MaximumValue(primaryData, energy, peakWidth);
						ArrowItem arrow = new ArrowItem(new PointD(position, peakHeight), 0d);
						arrow.ArrowColor = frm_ColorPicker.PlotBackgroundColor;
						arrow.PhysicalLength = 5f;
						arrow.Text = energy.ToString("0.0 keV");
						arrow.TextColor = Color.White;
						if (strength == 1 && (legendFlags & strength) != 1) {
							legendFlags++;
							line.Label = "Strong";
							line.ShowInLegend = true;
						}
						else if (strength == 2 && (legendFlags & strength) != 2) {
							legendFlags += strength;
							line.Label = "Weak";
							line.ShowInLegend = true;
						}
						else if (strength == 4 && (legendFlags & strength) != 4) {
							legendFlags += strength;
							line.Label = "Very Weak";
							line.ShowInLegend = true;
						}
						else if (strength == 8 && (legendFlags & strength) != 8) {
							legendFlags += strength;
							line.Label = "No Peaks";
							line.ShowInLegend = true;
						}
						plotSurface.Add(line);
						if (ShowEnergyFlags && !Limited) {
							plotSurface.Add(arrow);
						}
					}
				}

				// The primary trace is added after the background, reference and marker lines.
				LinePlot primaryPlot = new LinePlot();
				primaryPlot.OrdinateData = primaryYplotData;
				primaryPlot.AbscissaData = primaryXplotData;
				primaryPlot.Label = "Primary";
				primaryPlot.ShowInLegend = false;
				primaryPlot.Pen = new Pen(frm_ColorPicker.PrimaryLineColor);
				primaryPlot.Pen.Width = (float)frm_ColorPicker.PrimaryLineWidth;
				plotSurface.Add(primaryPlot);

				// Each fitted peak is drawn over its channel range start..end inclusive, with its
				// counts and its continuum as two lines in the peak color.
				if (frm_PeakInformation.peaks != null && frm_PeakInformation.peaks.Count > 0 && menuItemDisplayPeakRegions.Checked) {
					for (int peakIndex = 0; peakIndex < frm_PeakInformation.peaks.Count; peakIndex++) {
						List<double> xValues = new List<double>();
						List<double> countValues = new List<double>();
						List<double> continuumValues = new List<double>();
						int start = frm_PeakInformation.peaks[peakIndex].start;
						int end = frm_PeakInformation.peaks[peakIndex].end;
						int continuumIndex = 0;
						for (int channel = start; channel <= end; channel++) {
							if (menuItemXaxisChannels.Checked) {
								xValues.Add(channel);
							}
							else {
								xValues.Add(currentEnergy(channel));
							}
							// Counts and continuum are floored at 0.1 so every point stays
							// positive and can be shown on the logarithmic Y axis. The continuum
							// list gets one entry per channel only while continuumCounts lasts, so
							// it can be shorter than the X list.
							countValues.Add(Math.Max(0.1, (double)primaryData.specData[channel]));
							if (continuumIndex < frm_PeakInformation.peaks[peakIndex].continuumCounts.Length) {
								continuumValues.Add(Math.Max(0.1, frm_PeakInformation.peaks[peakIndex].continuumCounts[continuumIndex]));
							}
							continuumIndex++;
						}
						if (xValues.Count > 0) {
							LinePlot peakPlot = new LinePlot();
							peakPlot.OrdinateData = countValues;
							peakPlot.AbscissaData = xValues;
							peakPlot.Label = "Fitted Peaks";
							peakPlot.ShowInLegend = false;
							peakPlot.Pen = new Pen(frm_ColorPicker.PeaksLineColor);
							peakPlot.Pen.Width = (float)frm_ColorPicker.PeaksLineWidth;
							plotSurface.Add(peakPlot);

							LinePlot continuumLinePlot = new LinePlot();
							continuumLinePlot.OrdinateData = continuumValues;
							continuumLinePlot.AbscissaData = xValues;
							continuumLinePlot.Label = "continuum";
							continuumLinePlot.ShowInLegend = false;
							continuumLinePlot.Pen = new Pen(frm_ColorPicker.PeaksLineColor);
							continuumLinePlot.Pen.Width = (float)frm_ColorPicker.PeaksLineWidth;
							plotSurface.Add(continuumLinePlot);
						}
					}
				}

				LinearAxis xAxis = new LinearAxis(plotSurface.XAxis1);
				LinearAxis energyAxis = new LinearAxis();
				if (X_Axis_Channels) {
					xAxis.WorldMin = 0d;
					// In channel mode the axis ends at 4096 when XmaxCh is not positive, and
					// otherwise at the primary spectrum's channel count.
					xAxis.WorldMax = XmaxCh <= 0f ? 4096 : primaryData.nChannels;
					xAxis.Label = "Channel";
				}
				else {
					try {
						xAxis.WorldMin = primaryData.fEZero;
					}
					catch {
						xAxis.WorldMin = 0d;
					}
					xAxis.WorldMax = XmaxE <= 0f ? 3000f : XmaxE;
					xAxis.Label = "Energy (keV)";
				}
				xAxis.AxisColor = Color.Black;
				xAxis.TickTextColor = Color.Black;
				xAxis.TicksCrossAxis = true;
				xAxis.AutoScaleTicks = true;
				xAxis.LabelColor = Color.Black;
				plotSurface.XAxis1 = xAxis;

				// In channel mode a second X axis shows energy over the same plot, running from
				// the calibration zero to XmaxE, or to 3000 keV when XmaxE is not positive.
				if (X_Axis_Channels) {
					try {
						energyAxis.WorldMin = primaryData.fEZero;
					}
					catch {
						energyAxis.WorldMin = 0d;
					}
					energyAxis.WorldMax = XmaxE <= 0f ? 3000f : XmaxE;
					energyAxis.AxisColor = Color.Black;
					energyAxis.TickTextColor = Color.Black;
					energyAxis.AutoScaleTicks = true;
					energyAxis.LabelColor = Color.Black;
					energyAxis.Label = "Energy (keV)";
					plotSurface.XAxis2 = energyAxis;
				}

				if (DEBUG_PRINT) {
					plotSurface.AddInteraction(axisDrag);
					LinearAxis debugAxis = new LinearAxis(plotSurface.YAxis2);
					debugAxis.WorldMin = Ymin < 0f ? 0f : Ymin;
					debugAxis.WorldMax = Ymax <= 0f ? 100f : Ymax;
					debugAxis.AxisColor = Color.Black;
					debugAxis.TickTextColor = Color.Black;
					debugAxis.AutoScaleTicks = true;
					debugAxis.TicksCrossAxis = true;
					debugAxis.LabelColor = Color.Black;
					debugAxis.Label = "Counts";
					plotSurface.YAxis1 = debugAxis;
				}

				// The linear axis treats any Ymin below 1 as 0. The log axis cannot start at zero,
				// so a non-positive Ymin is replaced by a small positive floor. In both cases a
				// non-positive Ymax becomes 100.
				LinearAxis linearYAxis = new LinearAxis(plotSurface.YAxis1);
				LogAxis logYAxis = new LogAxis(plotSurface.YAxis1);
				if (menuItemLinear.Checked) {
					linearYAxis.WorldMin = Ymin < 1f ? 0f : Ymin;
					linearYAxis.WorldMax = Ymax <= 0f ? 100f : Ymax;
					linearYAxis.AxisColor = Color.Black;
					linearYAxis.TickTextColor = Color.Black;
					linearYAxis.AutoScaleTicks = true;
					linearYAxis.TicksCrossAxis = true;
					linearYAxis.LabelColor = Color.Black;
					linearYAxis.Label = "Counts";
					plotSurface.YAxis1 = linearYAxis;
				}
				else {
					logYAxis.WorldMin = Ymin <= 0f ? 0.100123f : Ymin;
					logYAxis.WorldMax = Ymax <= 0f ? 100f : Ymax;
					logYAxis.AxisColor = Color.Black;
					logYAxis.TickTextColor = Color.Black;
					logYAxis.AutoScaleTicks = true;
					logYAxis.TicksCrossAxis = true;
					logYAxis.LabelColor = Color.Black;
					logYAxis.Label = "Counts";
					plotSurface.YAxis1 = logYAxis;
				}

				// A legend is attached only while calibration or isotope lines are both present
				// and shown, since only those lines carry legend labels.
				if ((calibrationPeakList.Count > 0 && buttonShowCalibrationLines.Text == "Hide Lines") || (isotopePeakList.Count > 0 && buttonShowIsotopeLines.Text == "Hide Lines")) {
					Legend legend = new Legend();
					legend.AttachTo(NPlot.PlotSurface2D.XAxisPosition.Top, NPlot.PlotSurface2D.YAxisPosition.Right);
					legend.VerticalEdgePlacement = Legend.Placement.Inside;
					legend.HorizontalEdgePlacement = Legend.Placement.Inside;
					legend.YOffset = 15;
					legend.XOffset = -20;
					legend.BackgroundColor = frm_ColorPicker.PlotBackgroundColor;
					legend.TextColor = Color.FromArgb(255, 215, 205, 26);
					legend.BorderStyle = LegendBase.BorderType.Shadow;
					legend.BorderColor = Color.LightGray;
					plotSurface.Legend = legend;
					plotSurface.LegendZOrder = 1;
				}

				plotSurface.Refresh();
			}
			catch (Exception ex) {
				Err.HandleException("frm_SpectrumViewer.Draw_Plot", ex);
			}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			// The plot is rendered directly into the page's margin rectangle, and every print job
			// is a single page.
			plotSurface.Draw(ev.Graphics, ev.MarginBounds);
			ev.HasMorePages = false;
		}

		public static DateTime GetDummyDate()
		{
			// Sentinel date that GetNISTDate returns when no server gives a usable answer.
			return new DateTime(1000, 1, 1);
		}

		public static DateTime GetNISTDate()
		{
			Random random = new Random(DateTime.Now.Millisecond);
			DateTime date = GetDummyDate();
			string serverResponse = string.Empty;
			string[] servers = new string[] {
				"nist1-ny.ustiming.org",
				"time-a.nist.gov",
				"nist1-chi.ustiming.org",
				"time.nist.gov",
				"ntp-nist.ldsbc.edu",
				"nist1-la.ustiming.org"
			};

			// Up to five attempts, each against a randomly picked server on the daytime port 13.
			// Failures and replies in the wrong format are swallowed, and the loop moves on to the
			// next attempt.
			for (int attempt = 0; attempt < 5; attempt++) {
				try {
					int serverIndex = random.Next(0, servers.Length - 1);
					StreamReader reader = new StreamReader(new TcpClient(servers[serverIndex], 13).GetStream());
					serverResponse = reader.ReadToEnd();
					reader.Close();

					// A reply is accepted only if it is longer than 47 characters and has the
					// "UTC(NIST)" tag at offset 38. Date and time are then read from fixed-width
					// fields: a five-digit day number at 1, a two-digit year, month, day, hour,
					// minute and second.
					if (serverResponse.Length > 47 && serverResponse.Substring(38, 9).Equals("UTC(NIST)")) {
						int julianDay = int.Parse(serverResponse.Substring(1, 5));
						int year = int.Parse(serverResponse.Substring(7, 2));
						int month = int.Parse(serverResponse.Substring(10, 2));
						int day = int.Parse(serverResponse.Substring(13, 2));
						int hour = int.Parse(serverResponse.Substring(16, 2));
						int minute = int.Parse(serverResponse.Substring(19, 2));
						int second = int.Parse(serverResponse.Substring(22, 2));

						// The two-digit year gets its century from the day-number field, depending
						// on whether it exceeds 51544.
						if (julianDay > 51544)
							year += 2000;
						else
							year += 1999;

						date = new DateTime(year, month, day, hour, minute, second);
						break;
					}
				}
				catch (Exception) {
				}
			}
			return date;
		}

		public static float currentEnergy(float Channel)
		{
			// Quadratic calibration E = zero + gain*ch + quad*ch². For example, with zero 0, gain
			// 0.5 and quad 0, channel 100 gives 50 keV.
			return (float)(primaryData.fEZero + primaryData.fEGain * Channel + primaryData.fEQuad * Channel * Channel);
		}

		/// <summary>
		/// Inverts the quadratic calibration by solving quad*ch² + gain*ch + (zero - E) = 0, and
		/// prefers a root inside (0, nChannels]. For example, with zero 0, gain 1, quad 0.001 and E
		/// 110, the discriminant is sqrt(1 + 0.44) = 1.2, so root1 = 0.2/0.002 = 100 and root2 =
		/// -1100. Only root1 is in range, so channel 100 is returned.
		/// </summary>
		public double currentChannel(float Energy)
		{
			double root1 = 0d;
			double root2 = 0d;
			int nChannels;
			try {
				nChannels = primaryData.nChannels;
			}
			catch {
				return 1d;
			}
			double energy = Energy;
			double zero = primaryData.fEZero;
			double gain = primaryData.fEGain;
			double quad = primaryData.fEQuad;
			try {
				// With no quadratic term the inverse is simply linear, which also avoids dividing
				// by zero in the root formula.
				if (quad == 0d) return (energy - zero) / gain;
				// A negative discriminant gives NaN. Every range test below is then false, so the
				// code falls through to the linear estimate.
				double discriminant = Math.Sqrt(gain * gain - 4d * quad * (zero - energy));
				root1 = (-1d * gain + discriminant) / (2d * quad);
				root2 = (-1d * gain - discriminant) / (2d * quad);
				if (root1 > 0d && root1 <= nChannels && (root2 <= 0d || root2 > nChannels)) return root1;
				if (root2 > 0d && root2 <= nChannels && (root1 <= 0d || root1 > nChannels)) return root2;
				// When both roots lie in range, the one nearer the linear estimate (energy - zero)
				// / gain is returned.
				if (root1 > 0d && root1 <= nChannels && root2 > 0d && root2 <= nChannels) {
					double linear = (energy - zero) / gain;
					double diff1 = Math.Abs(linear - root1);
					double diff2 = Math.Abs(linear - root2);
					if (diff1 < diff2) return root1;
					return root2;
				}
				return (energy - zero) / gain;
			}
			catch {
				if (gain > 0d) {
					return (energy - zero) / gain;
				}
				return 1d;
			}
		}

		private void textBoxGain_TextChanged(object sender, EventArgs e)
		{
			try {
				// A parse failure is swallowed, so the previous gain stays in effect while the
				// text is incomplete or invalid. The spectrum is replotted only when updatePlot is
				// set.
				primaryData.fEGain = float.Parse(textBoxGain.Text);
				if (updatePlot) Plot_Spectrum();
			}
			catch {
			}
		}

		private void textBoxGain_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			// Keystrokes that InputBox.VetKeyStroke rejects against the allowed characters are
			// marked handled so they never reach the box. Gain allows no minus sign.
			if (!InputBox.VetKeyStroke("0123456789.", keyChar)) {
				e.Handled = true;
			}
		}

		private void textBoxZero_TextChanged(object sender, EventArgs e)
		{
			try {
				// Same pattern as the gain box: an unparsable entry leaves the previous zero
				// offset in place.
				primaryData.fEZero = float.Parse(textBoxZero.Text);
				if (updatePlot) Plot_Spectrum();
			}
			catch {
			}
		}

		private void textBoxZero_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			// The zero offset may be negative, so '-' is allowed here.
			if (!InputBox.VetKeyStroke("0123456789.-", keyChar)) {
				e.Handled = true;
			}
		}

		private void textBoxQuad_TextChanged(object sender, EventArgs e)
		{
			try {
				// Same pattern as the gain box: an unparsable entry leaves the previous quadratic
				// term in place.
				primaryData.fEQuad = float.Parse(textBoxQuad.Text);
				if (updatePlot) Plot_Spectrum();
			}
			catch {
			}
		}

		private void textBoxQuad_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keyChar = e.KeyChar;
			// 'e', 'E' and '-' are allowed so that small quadratic terms can be typed in exponent
			// notation.
			if (!InputBox.VetKeyStroke("0123456789.eE-", keyChar)) {
				e.Handled = true;
			}
		}
	}
}
