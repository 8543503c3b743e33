using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using NPlot;
using NPlot.Windows;
using System.Globalization;


namespace SpectrumViewer
{
	public partial class frm_EnergyCal : System.Windows.Forms.Form
	{

	   private void frm_EnergyCal_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Records the state on entry so Cancel can undo the calibrated flag that Fit sets.
			if (calibrated)
            {
                wasCalibrated = true;
            }

            listBox1.Items.Clear();
            for (int i = 0; i < frm_PeakInformation.peaks.Count; i++)
            {
                Peak peak = frm_PeakInformation.peaks[i];
                listBox1.Items.Add(peak.channel.ToString("0.0").PadLeft(8) + peak.energy.ToString("0.00").PadLeft(9));
                List1.Items.Add(peak.channel.ToString("0.0").PadLeft(8) + ", " + peak.energy.ToString("0.00").PadLeft(8));
            }

            lbl_a.Text = Frm_SpectrumViewer.primaryData.fEZero.ToString("0.00");
            lbl_b.Text = Frm_SpectrumViewer.primaryData.fEGain.ToString("0.000");
            lbl_c.Text = Frm_SpectrumViewer.primaryData.fEQuad.ToString("0.0000E0");
            newZero = Frm_SpectrumViewer.primaryData.fEZero;
            newGain = Frm_SpectrumViewer.primaryData.fEGain;
            newQuad = Frm_SpectrumViewer.primaryData.fEQuad;
            LoadEnergyLines(Frm_SpectrumViewer.AppDataPath);
		}

        private void LoadEnergyLines(string exeFilePath)
        {
            string fileName = Path.Combine(Frm_SpectrumViewer.AppDataPath, "Full Energy Calibration Lines.txt");
            if (!File.Exists(fileName))
            {
                MessageBox.Show("Unable to find file: \n" + fileName, "File Error");
                return;
            }
            char[] delimiters = { ' ', '\n' };
            try
            {
                using (StreamReader sr = new StreamReader(fileName))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine().Trim();
                        if (line.StartsWith("#") || (line == string.Empty))
                            continue;
                        // A line that starts with a letter is a heading. It gets a blank row
                        // before it so groups stand apart in the list.
                        if (Char.IsLetter(Convert.ToChar(line.Substring(0, 1))))
                        {
                            listBoxStandardEnergies.Items.Add(""); //Add blank space to separate the list into two columns of display 
                            listBoxStandardEnergies.Items.Add(line);
                            continue;
                        }
                        string[] words = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                        // The first field is the energy and the optional second is a percentage.
                        // It is shown as a fraction, so 85.1 prints as 85.10%. The file is written with
                        // a dot decimal separator, whatever the locale.
                        double energy = double.Parse(words[0], CultureInfo.InvariantCulture);
                        double branching = 0;
                        StringBuilder sb = new StringBuilder();
                        sb.Append(energy.ToString("0.00").PadLeft(9));
                        if (words.Length > 1)
                        {
                            branching = double.Parse(words[1], CultureInfo.InvariantCulture);
                            sb.Append((branching / 100.0).ToString("0.00%").PadLeft(11));
                        }
                        listBoxStandardEnergies.Items.Add(sb.ToString());
                    }
                }
            }
            catch (Exception){ }
        }
				
					
		private void frm_EnergyCal_FormClosing(object sender, FormClosingEventArgs e)
		{
				// Cancel restores the calibrated flag from before the dialog opened, because Fit
				// sets it during the session. The coefficients and peaks are left untouched.
				if (cancel)
                {
                    this.Tag = "";
                    if (wasCalibrated)
                        calibrated = true;
                    else
                        calibrated = false;
                }
                else
                {
                    // Return always writes the coefficients back, even if Fit was never pressed.
                    // In that case they are the values copied at Load, narrowed to float.
                    Frm_SpectrumViewer.primaryData.fEZero = (float)newZero;
                    Frm_SpectrumViewer.primaryData.fEGain = (float)newGain;
                    Frm_SpectrumViewer.primaryData.fEQuad = (float)newQuad;
                    // The Tag text tells the caller whether to refresh its calibration display. An
                    // empty Tag means nothing changed.
                    this.Tag = "Update Calibration Display";
                    // Every peak energy is recomputed from its channel with the new coefficients.
                    // Peaks that were not used in the fit change too.
                    for (int peakIndex = 0; peakIndex < frm_PeakInformation.peaks.Count; peakIndex++)
                    {
                        Peak peak = frm_PeakInformation.peaks[peakIndex];
                        peak.energy = newZero + (newGain * peak.channel) + (newQuad * Math.Pow(peak.channel, 2));
                        frm_PeakInformation.peaks[peakIndex] = peak;
                    }
				}
		}

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Close();
		}

		private void cmd_Add_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
            try
            {
                char[] delimiters = { ' ', '\t' };
                string s = (string)listBox1.SelectedItem;
                string[] words = s.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                // The rows in listBox1 have no comma, so they are split on blanks. A null
                // selection throws and lands in the format message below.
                double channel = double.Parse(words[0]);
                double energy = double.Parse(words[1]);
                // The channel keeps one decimal here, as in the rows built at Load and on edit.
                List1.Items.Add(channel.ToString("0.0").PadLeft(8) + ", " + energy.ToString("0.00").PadLeft(8));
                List1.SelectedIndex = List1.Items.Count - 1;
            }
            catch
            {
                MessageBox.Show("Unable to parse one of the fields", "Format Error");
            }
		}

		private void cmd_Delete_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			System.Windows.Forms.ListBox.SelectedIndexCollection indices = List1.SelectedIndices;
            // Indices are removed from the highest down so earlier removals do not shift the ones
            // still to go.
            for (int i = indices.Count - 1; i >= 0; i--)
            {
                int index = indices[i];
                List1.Items.RemoveAt(index);
            }
        }

		private void cmd_Clear_Click(object sender, EventArgs eventArgs)
		{
            List1.Items.Clear();
		}

        private void cmd_Fit_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
            int npts = List1.Items.Count;
            if (npts == 0)
                return;

            channelPoints = new List<double>();
            energyPoints = new List<double>();

            for (int i = 0; i < npts; i++)
            {
                string s = List1.Items[i].ToString();
                // Each List1 row is "channel, energy". Every writer of List1 must keep that comma
                // layout, or this parse throws.
                string[] words = s.Split(new string[] { ", " }, StringSplitOptions.None);
                channelPoints.Add(double.Parse(words[0]));
                energyPoints.Add(double.Parse(words[1]));
            }

            // Each list is sorted on its own, so pairs are matched by rank, not by the row they
            // were typed in. This holds only while energy rises with channel. Two rows with the
            // same channel make the two-point gain divide by zero.
            channelPoints.Sort();
            energyPoints.Sort();

            // A single pair gives a line through the origin. For example, channel 500 at 661.66
            // gives gain 1.323 and zero 0.
            if (npts == 1)
            {
                newZero = 0.0;
                newGain = energyPoints[0] / channelPoints[0];
                newQuad = 0.0;
            }
            else if (npts == 2)
            {
                // A line through the first and last sorted points. For example, (100, 122.06) and
                // (500, 661.66) give gain 1.349 and zero -12.84.
                newGain = (energyPoints[1] - energyPoints[0]) / (channelPoints[1] - channelPoints[0]);
                newZero = energyPoints[1] - newGain * channelPoints[1];
                newQuad = 0.0;
            }

            double[] fitErrors = new double[3];
            // Stays at -1.0 unless the quadratic fit ran, so the report shows -1.00000 for one or
            // two pairs.
            double chisq = -1.0;
            // Three or more pairs get a quadratic fit with every weight 1.0. The coefficient array
            // receives zero, gain and quad in that order.
            if (npts > 2)
            {
                double[] x = new double[npts];
                double[] y = new double[npts];
                double[] e = new double[npts];
                for (int i = 0; i < npts; i++)
                {
                    x[i] = channelPoints[i];
                    y[i] = energyPoints[i];
                    e[i] = 1.0;
                }
                int itol = 0;
                MCAIOx.POLYFIT.FIT(x, y, e, npts, 3, itol, fitErrors, out chisq);
                newZero = fitErrors[0];
                newGain = fitErrors[1];
                newQuad = fitErrors[2];
            }
            pointsCalc = new List<double>();
            for (int i = 0; i < npts; i++)
            {
                pointsCalc.Add(newZero + newGain * channelPoints[i] + newQuad * Math.Pow(channelPoints[i], 2));
            }

			List2.Items.Clear();

			List2.Items.Add(" ------------ Energy Calibration ----------- ");
			List2.Items.Add("                                             ");
			List2.Items.Add("                          z + g*Ch + q*Ch^2  ");
			List2.Items.Add("  Calibration Peaks                          ");
			List2.Items.Add("  Channel    Energy         Fit       Dev    ");
			List2.Items.Add(" --------- ---------     --------- --------- ");

            for (int i = 0; i < npts; i++)
            {
                double dev = energyPoints[i] - pointsCalc[i];
                List2.Items.Add(channelPoints[i].ToString("0.0").PadLeft(8) + energyPoints[i].ToString("0.00").PadLeft(11) + pointsCalc[i].ToString("0.00").PadLeft(14) + dev.ToString("0.00").PadLeft(9));
            }

            List2.Items.Add(" ");
            List2.Items.Add(" ------------------------------------------- ");
            List2.Items.Add("                         chi sqr = " + chisq.ToString("0.00000").PadLeft(8));
            List2.Items.Add(" ");

			plotEnergyCalibrationData();
			calibrated = true;

            lbl_a.Text = newZero.ToString("0.00");
            lbl_b.Text = newGain.ToString("0.000");
            lbl_c.Text = newQuad.ToString("0.0000E0");
		}

        private void cmd_Cancel_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			cancel = true;
            Close();
		}

		private void cmd_Return_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			cancel = false;
            Close();
		}

        private void buttonChangeEnergy_Click(object sender, System.EventArgs eventArgs)
        {
            double energy;
            if (!double.TryParse(textBoxNewEnergy.Text, out energy))
                return;
            string s = (string)List1.SelectedItem;
            if (s == null) 
                return;
            string[] words = s.Split(new string[] { ", " }, StringSplitOptions.None);
            double channel = double.Parse(words[0]);
            // Only the energy is replaced; the channel of the selected pair is kept.
            int idx = List1.SelectedIndex;
            List1.Items[idx] = channel.ToString("0.0").PadLeft(8) + ", " + energy.ToString("0.00").PadLeft(8);
        }

        private void txt_Number_KeyPress(System.Object eventSender, KeyPressEventArgs eventArgs)
        {
            string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Digits, the local decimal separator, space, exponent and sign are the only keys let
            // through.
            string vetChars = "0123456789" + separator + " eE+-";
            if (!InputBox.VetKeyStroke(vetChars, eventArgs.KeyChar))
                eventArgs.Handled = true;
        }

        private void listBoxStandardEnergies_DoubleClick(object sender, EventArgs eventArgs)
        {

            //Get the standard energy from the selected list
            string s = (string)listBoxStandardEnergies.SelectedItem;
            if (s == null || s.Trim() == string.Empty)
                return;
            // A heading or blank row cannot be picked as an energy.
            if (Char.IsLetter(Convert.ToChar(s.Substring(0, 1))))
                return;
            char[] delimiters = { ' ', '\t' };
            string[] words = s.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            double energy = double.Parse(words[0]);

            //Change energy of the correct peak in this data list 
            s = (string)List1.SelectedItem;
            if (s == null)
                return;
            string[] words2 = s.Split(new string[] { ", " }, StringSplitOptions.None);
            double channel = double.Parse(words2[0]);
            int idx = List1.SelectedIndex;
            List1.Items[idx] = channel.ToString("0.0").PadLeft(8) + ", " + energy.ToString("0.00").PadLeft(8);

        }

        private void plotEnergyCalibrationData()
        {
            plotSurface2D2.Clear();
            double ymax = 0.0;
            // pointsCalc and energyPoints have the same count, set by the last fit.
            for (int i = 0; i < pointsCalc.Count; i++)
            {
                ymax = (pointsCalc[i] > ymax) ? pointsCalc[i] : ymax;
                ymax = (energyPoints[i] > ymax) ? energyPoints[i] : ymax;
            }
            if (channelPoints.Count > 0)
            {
                PointPlot plot1 = new PointPlot();
                plot1.OrdinateData = energyPoints;
                plot1.AbscissaData = channelPoints;
                plotSurface2D2.Add(plot1);
            }
            if (pointsCalc.Count > 0)
            {
                LinePlot plot2 = new LinePlot();
                plot2.OrdinateData = pointsCalc;
                plot2.AbscissaData = channelPoints;
                plot2.Pen = new Pen(Color.Red);
                plotSurface2D2.Add(plot2);
            }

            if (channelPoints.Count > 0)
            {
                LinearAxis xAxis = new LinearAxis(plotSurface2D2.XAxis1);
                xAxis.WorldMin = 0;
                // The channel axis spans at least 1024. It uses the last sorted channel plus 5% so
                // the highest point is not on the edge.
                xAxis.WorldMax = Math.Max(1024.0, channelPoints[channelPoints.Count - 1] * 1.05);
                xAxis.AxisColor = Color.Black;
                xAxis.LabelColor = Color.Black;
                xAxis.TickTextColor = Color.Black;
                xAxis.AutoScaleTicks = true;
                xAxis.Label = "Channel";
                plotSurface2D2.XAxis1 = xAxis;

                LinearAxis yAxis = new LinearAxis(plotSurface2D2.YAxis1);
                yAxis.WorldMin = 0;
                // Headroom of 50% above the largest measured or fitted energy.
                yAxis.WorldMax = ymax * 1.50;
                yAxis.AxisColor = Color.Black;
                yAxis.LabelColor = Color.Black;
                yAxis.TickTextColor = Color.Black;
                yAxis.AutoScaleTicks = true;
                yAxis.Label = "Energy (keV)";
                plotSurface2D2.YAxis1 = yAxis;
                // Called on every fit, so the zoom interaction is added again each time.
                plotSurface2D2.AddInteraction(rubberBandZoom);

                plotSurface2D2.Refresh();

            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cmd_Cancel = new System.Windows.Forms.Button();
            this.cmd_Return = new System.Windows.Forms.Button();
            this._Frame1_1 = new System.Windows.Forms.GroupBox();
            this.List1 = new System.Windows.Forms.ListBox();
            this._Frame1_2 = new System.Windows.Forms.GroupBox();
            this.lbl_c = new System.Windows.Forms.Label();
            this.lbl_a = new System.Windows.Forms.Label();
            this.lbl_b = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmd_Fit = new System.Windows.Forms.Button();
            this._Label1_2 = new System.Windows.Forms.Label();
            this._Label1_1 = new System.Windows.Forms.Label();
            this.cmd_AddLine = new System.Windows.Forms.Button();
            this.cmd_Delete = new System.Windows.Forms.Button();
            this._Frame1_3 = new System.Windows.Forms.GroupBox();
            this.List2 = new System.Windows.Forms.ListBox();
            this._Label1_4 = new System.Windows.Forms.Label();
            this.plotSurface2D2 = new NPlot.Windows.PlotSurface2D();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmd_Clear = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxNewEnergy = new System.Windows.Forms.TextBox();
            this.buttonChangeEnergy = new System.Windows.Forms.Button();
            this.listBoxStandardEnergies = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._Frame1_1.SuspendLayout();
            this._Frame1_2.SuspendLayout();
            this._Frame1_3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmd_Cancel
            // 
            this.cmd_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Cancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_Cancel.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_Cancel.Location = new System.Drawing.Point(534, 511);
            this.cmd_Cancel.Name = "cmd_Cancel";
            this.cmd_Cancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_Cancel.Size = new System.Drawing.Size(73, 25);
            this.cmd_Cancel.TabIndex = 31;
            this.cmd_Cancel.Text = "Cancel";
            this.cmd_Cancel.UseVisualStyleBackColor = false;
            this.cmd_Cancel.Click += new System.EventHandler(this.cmd_Cancel_Click);
            // 
            // cmd_Return
            // 
            this.cmd_Return.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Return.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_Return.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_Return.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_Return.Location = new System.Drawing.Point(645, 511);
            this.cmd_Return.Name = "cmd_Return";
            this.cmd_Return.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_Return.Size = new System.Drawing.Size(73, 25);
            this.cmd_Return.TabIndex = 30;
            this.cmd_Return.Text = "Return";
            this.cmd_Return.UseVisualStyleBackColor = false;
            this.cmd_Return.Click += new System.EventHandler(this.cmd_Return_Click);
            // 
            // _Frame1_1
            // 
            this._Frame1_1.BackColor = System.Drawing.SystemColors.Control;
            this._Frame1_1.Controls.Add(this.List1);
            this._Frame1_1.Font = new System.Drawing.Font("Arial", 8F);
            this._Frame1_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Frame1_1.Location = new System.Drawing.Point(263, 27);
            this._Frame1_1.Name = "_Frame1_1";
            this._Frame1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Frame1_1.Size = new System.Drawing.Size(205, 228);
            this._Frame1_1.TabIndex = 27;
            this._Frame1_1.TabStop = false;
            this._Frame1_1.Text = "Channel - Energy Pairs ";
            // 
            // List1
            // 
            this.List1.BackColor = System.Drawing.SystemColors.Window;
            this.List1.Cursor = System.Windows.Forms.Cursors.Default;
            this.List1.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.List1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.List1.ItemHeight = 16;
            this.List1.Location = new System.Drawing.Point(8, 24);
            this.List1.Name = "List1";
            this.List1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.List1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.List1.Size = new System.Drawing.Size(188, 196);
            this.List1.TabIndex = 13;
            // 
            // _Frame1_2
            // 
            this._Frame1_2.BackColor = System.Drawing.SystemColors.Control;
            this._Frame1_2.Controls.Add(this.lbl_c);
            this._Frame1_2.Controls.Add(this.lbl_a);
            this._Frame1_2.Controls.Add(this.lbl_b);
            this._Frame1_2.Controls.Add(this.label1);
            this._Frame1_2.Controls.Add(this.cmd_Fit);
            this._Frame1_2.Controls.Add(this._Label1_2);
            this._Frame1_2.Controls.Add(this._Label1_1);
            this._Frame1_2.Font = new System.Drawing.Font("Arial", 8F);
            this._Frame1_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Frame1_2.Location = new System.Drawing.Point(12, 142);
            this._Frame1_2.Name = "_Frame1_2";
            this._Frame1_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Frame1_2.Size = new System.Drawing.Size(236, 113);
            this._Frame1_2.TabIndex = 26;
            this._Frame1_2.TabStop = false;
            this._Frame1_2.Text = "Function Coefficients  ";
            // 
            // lbl_c
            // 
            this.lbl_c.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_c.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_c.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_c.Font = new System.Drawing.Font("Arial", 8F);
            this.lbl_c.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_c.Location = new System.Drawing.Point(127, 81);
            this.lbl_c.Name = "lbl_c";
            this.lbl_c.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl_c.Size = new System.Drawing.Size(83, 17);
            this.lbl_c.TabIndex = 22;
            this.lbl_c.Text = "0.0";
            // 
            // lbl_a
            // 
            this.lbl_a.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_a.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_a.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_a.Font = new System.Drawing.Font("Arial", 8F);
            this.lbl_a.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_a.Location = new System.Drawing.Point(127, 33);
            this.lbl_a.Name = "lbl_a";
            this.lbl_a.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl_a.Size = new System.Drawing.Size(83, 17);
            this.lbl_a.TabIndex = 21;
            this.lbl_a.Text = "0.0";
            // 
            // lbl_b
            // 
            this.lbl_b.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_b.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_b.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_b.Font = new System.Drawing.Font("Arial", 8F);
            this.lbl_b.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_b.Location = new System.Drawing.Point(127, 57);
            this.lbl_b.Name = "lbl_b";
            this.lbl_b.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbl_b.Size = new System.Drawing.Size(83, 17);
            this.lbl_b.TabIndex = 20;
            this.lbl_b.Text = "0.0";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Arial", 8F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(72, 81);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(36, 17);
            this.label1.TabIndex = 19;
            this.label1.Text = "quad";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmd_Fit
            // 
            this.cmd_Fit.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Fit.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_Fit.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_Fit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_Fit.Location = new System.Drawing.Point(16, 18);
            this.cmd_Fit.Name = "cmd_Fit";
            this.cmd_Fit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_Fit.Size = new System.Drawing.Size(41, 25);
            this.cmd_Fit.TabIndex = 7;
            this.cmd_Fit.Text = "Fit";
            this.cmd_Fit.UseVisualStyleBackColor = false;
            this.cmd_Fit.Click += new System.EventHandler(this.cmd_Fit_Click);
            // 
            // _Label1_2
            // 
            this._Label1_2.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_2.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_2.Font = new System.Drawing.Font("Arial", 8F);
            this._Label1_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_2.Location = new System.Drawing.Point(75, 55);
            this._Label1_2.Name = "_Label1_2";
            this._Label1_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_2.Size = new System.Drawing.Size(33, 19);
            this._Label1_2.TabIndex = 17;
            this._Label1_2.Text = "gain";
            this._Label1_2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _Label1_1
            // 
            this._Label1_1.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_1.Font = new System.Drawing.Font("Arial", 8F);
            this._Label1_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_1.Location = new System.Drawing.Point(75, 31);
            this._Label1_1.Name = "_Label1_1";
            this._Label1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_1.Size = new System.Drawing.Size(33, 19);
            this._Label1_1.TabIndex = 10;
            this._Label1_1.Text = "zero";
            this._Label1_1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmd_AddLine
            // 
            this.cmd_AddLine.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_AddLine.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_AddLine.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_AddLine.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_AddLine.Location = new System.Drawing.Point(196, 45);
            this.cmd_AddLine.Name = "cmd_AddLine";
            this.cmd_AddLine.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_AddLine.Size = new System.Drawing.Size(49, 25);
            this.cmd_AddLine.TabIndex = 25;
            this.cmd_AddLine.Text = "Add";
            this.cmd_AddLine.UseVisualStyleBackColor = false;
            this.cmd_AddLine.Click += new System.EventHandler(this.cmd_Add_Click);
            // 
            // cmd_Delete
            // 
            this.cmd_Delete.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Delete.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_Delete.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_Delete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_Delete.Location = new System.Drawing.Point(196, 76);
            this.cmd_Delete.Name = "cmd_Delete";
            this.cmd_Delete.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_Delete.Size = new System.Drawing.Size(49, 25);
            this.cmd_Delete.TabIndex = 24;
            this.cmd_Delete.Text = "Delete";
            this.cmd_Delete.UseVisualStyleBackColor = false;
            this.cmd_Delete.Click += new System.EventHandler(this.cmd_Delete_Click);
            // 
            // _Frame1_3
            // 
            this._Frame1_3.BackColor = System.Drawing.SystemColors.Control;
            this._Frame1_3.Controls.Add(this.List2);
            this._Frame1_3.Font = new System.Drawing.Font("Arial", 8F);
            this._Frame1_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Frame1_3.Location = new System.Drawing.Point(12, 260);
            this._Frame1_3.Name = "_Frame1_3";
            this._Frame1_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Frame1_3.Size = new System.Drawing.Size(401, 270);
            this._Frame1_3.TabIndex = 22;
            this._Frame1_3.TabStop = false;
            this._Frame1_3.Text = "Details ";
            // 
            // List2
            // 
            this.List2.BackColor = System.Drawing.SystemColors.Window;
            this.List2.Cursor = System.Windows.Forms.Cursors.Default;
            this.List2.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.List2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.List2.ItemHeight = 16;
            this.List2.Location = new System.Drawing.Point(8, 18);
            this.List2.Name = "List2";
            this.List2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.List2.Size = new System.Drawing.Size(385, 244);
            this.List2.TabIndex = 2;
            // 
            // _Label1_4
            // 
            this._Label1_4.BackColor = System.Drawing.SystemColors.Control;
            this._Label1_4.Cursor = System.Windows.Forms.Cursors.Default;
            this._Label1_4.Font = new System.Drawing.Font("Arial", 8F);
            this._Label1_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Label1_4.Location = new System.Drawing.Point(93, 27);
            this._Label1_4.Name = "_Label1_4";
            this._Label1_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Label1_4.Size = new System.Drawing.Size(75, 17);
            this._Label1_4.TabIndex = 28;
            this._Label1_4.Tag = " if (menuItemEnergy.Checked)";
            this._Label1_4.Text = "Energy (keV) ";
            // 
            // plotSurface2D2
            // 
            this.plotSurface2D2.AutoScaleAutoGeneratedAxes = false;
            this.plotSurface2D2.AutoScaleTitle = false;
            this.plotSurface2D2.BackColor = System.Drawing.SystemColors.Control;
            this.plotSurface2D2.DateTimeToolTip = false;
            this.plotSurface2D2.Legend = null;
            this.plotSurface2D2.LegendZOrder = -1;
            this.plotSurface2D2.Location = new System.Drawing.Point(8, 14);
            this.plotSurface2D2.Name = "plotSurface2D2";
            this.plotSurface2D2.RightMenu = null;
            this.plotSurface2D2.ShowCoordinates = true;
            this.plotSurface2D2.Size = new System.Drawing.Size(303, 223);
            this.plotSurface2D2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.plotSurface2D2.TabIndex = 33;
            this.plotSurface2D2.Text = "plotSurface2D2";
            this.plotSurface2D2.Title = "";
            this.plotSurface2D2.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.plotSurface2D2.XAxis1 = null;
            this.plotSurface2D2.XAxis2 = null;
            this.plotSurface2D2.YAxis1 = null;
            this.plotSurface2D2.YAxis2 = null;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(739, 24);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // cmd_Clear
            // 
            this.cmd_Clear.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Clear.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_Clear.Font = new System.Drawing.Font("Arial", 8F);
            this.cmd_Clear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmd_Clear.Location = new System.Drawing.Point(196, 107);
            this.cmd_Clear.Name = "cmd_Clear";
            this.cmd_Clear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmd_Clear.Size = new System.Drawing.Size(49, 25);
            this.cmd_Clear.TabIndex = 35;
            this.cmd_Clear.Text = "Clear";
            this.cmd_Clear.UseVisualStyleBackColor = false;
            this.cmd_Clear.Click += new System.EventHandler(this.cmd_Clear_Click);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.SystemColors.Window;
            this.listBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBox1.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.listBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(15, 47);
            this.listBox1.Name = "listBox1";
            this.listBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listBox1.Size = new System.Drawing.Size(166, 84);
            this.listBox1.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Arial", 8F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(25, 27);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(52, 17);
            this.label2.TabIndex = 36;
            this.label2.Tag = " if (menuItemEnergy.Checked)";
            this.label2.Text = "Channel";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.textBoxNewEnergy);
            this.groupBox1.Controls.Add(this.buttonChangeEnergy);
            this.groupBox1.Controls.Add(this.listBoxStandardEnergies);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8F);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(485, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(241, 228);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calibration Peak Standard Energies ";
            // 
            // textBoxNewEnergy
            // 
            this.textBoxNewEnergy.Location = new System.Drawing.Point(8, 26);
            this.textBoxNewEnergy.Name = "textBoxNewEnergy";
            this.textBoxNewEnergy.Size = new System.Drawing.Size(57, 20);
            this.textBoxNewEnergy.TabIndex = 27;
            this.textBoxNewEnergy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Number_KeyPress);
            // 
            // buttonChangeEnergy
            // 
            this.buttonChangeEnergy.BackColor = System.Drawing.SystemColors.Control;
            this.buttonChangeEnergy.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonChangeEnergy.Font = new System.Drawing.Font("Arial", 8F);
            this.buttonChangeEnergy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonChangeEnergy.Location = new System.Drawing.Point(83, 24);
            this.buttonChangeEnergy.Name = "buttonChangeEnergy";
            this.buttonChangeEnergy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonChangeEnergy.Size = new System.Drawing.Size(146, 25);
            this.buttonChangeEnergy.TabIndex = 26;
            this.buttonChangeEnergy.Text = "Change Selected Energy";
            this.buttonChangeEnergy.UseVisualStyleBackColor = false;
            this.buttonChangeEnergy.Click += new System.EventHandler(this.buttonChangeEnergy_Click);
            // 
            // listBoxStandardEnergies
            // 
            this.listBoxStandardEnergies.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxStandardEnergies.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxStandardEnergies.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.listBoxStandardEnergies.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listBoxStandardEnergies.ItemHeight = 16;
            this.listBoxStandardEnergies.Location = new System.Drawing.Point(8, 56);
            this.listBoxStandardEnergies.Name = "listBoxStandardEnergies";
            this.listBoxStandardEnergies.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listBoxStandardEnergies.Size = new System.Drawing.Size(224, 164);
            this.listBoxStandardEnergies.TabIndex = 13;
            this.listBoxStandardEnergies.DoubleClick += new System.EventHandler(this.listBoxStandardEnergies_DoubleClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.plotSurface2D2);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.groupBox2.Location = new System.Drawing.Point(414, 260);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(321, 245);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            // 
            // frm_EnergyCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 542);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.cmd_Clear);
            this.Controls.Add(this.cmd_Cancel);
            this.Controls.Add(this.cmd_Return);
            this.Controls.Add(this._Frame1_1);
            this.Controls.Add(this._Frame1_2);
            this.Controls.Add(this.cmd_AddLine);
            this.Controls.Add(this.cmd_Delete);
            this.Controls.Add(this._Frame1_3);
            this.Controls.Add(this._Label1_4);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_EnergyCal";
            this.Text = "Energy Calibration ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_EnergyCal_FormClosing);
            this.Load += new System.EventHandler(this.frm_EnergyCal_Load);
            this._Frame1_1.ResumeLayout(false);
            this._Frame1_2.ResumeLayout(false);
            this._Frame1_3.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
