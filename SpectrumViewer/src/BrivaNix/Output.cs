using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;

namespace BrivaNix
{
    public partial class Output : Form
    {
        static string newLine = Environment.NewLine;
        public delegate void LogDelegate(string message);

        private static string m_CurrentFileName;

        public static string CurrentFileName
        {
            get { return m_CurrentFileName; }
            set { m_CurrentFileName = value; }
        }
        private static string m_CommandLineArg;

        public static string CommandLineArg
        {
            get { return m_CommandLineArg; }
            set { m_CommandLineArg = value; }
        }
        private static Output m_OutputObject;

        public static Output OutputObject
        {
            get { return m_OutputObject; }
            set { m_OutputObject = value; }
        }


        #region class Variables

        internal static bool batchMode;
        internal static string summaryFileName;
        internal static string convolutePeakFileName;

        #endregion

        public Output()
        {
            InitializeComponent();

            // The static reference always points to the most recently constructed Output form.
            OutputObject = this;

            Debug.Print(newLine + "----- ZA GAUSS -----");
            printDoc = new System.Drawing.Printing.PrintDocument();
            printDoc.DocumentName = "ZA Gauss Output";
            try
            {
                // Margins are in hundredths of an inch. Any failure while setting them is ignored,
                // and the defaults are kept.
                printDoc.DefaultPageSettings.Margins.Left = 30;
                printDoc.DefaultPageSettings.Margins.Right = 50;
            }
            catch { }

            //Set properties of the Zagauss class
            Zagauss.LastSpectrumFileOpened = MCAIOx.Spectrum_IO.LastSpectrumFileOpened;
        }
        private void Output_Load(object sender, EventArgs e)
        {
            // Loading the form starts the analysis immediately, the same as choosing Start
            // Analysis.
            this.MenuLoadSpectralData_Click(sender, e);
        }

        private void Output_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void txtResults_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void txtResults_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void MenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Each run resets the output file names and switches batch mode off.
        /// </summary>
        private void MenuLoadSpectralData_Click(object sender, EventArgs e)
        {
            // Set the names of the output files
            summaryFileName = "ZA_Gauss.Sum";
            convolutePeakFileName = "ZA_Gauss.Pks";
            batchMode = false;

            // A non-empty command-line argument means an unattended run. The file name part of it
            // names the .out results file, and the form closes once analysis is done.
            CommandLineArg = SpectrumViewer.Frm_SpectrumViewer.CommandLineArg.Trim();
            int lastSlash = CommandLineArg.LastIndexOf(Path.DirectorySeparatorChar);
            // LastIndexOf returns -1 when there is no separator, and then Substring(0) keeps the
            // whole argument.
            AnalyzeSpectrum(CommandLineArg.Substring(lastSlash+1));

            if (CommandLineArg.Length > 0)
                this.Close();
        }
        private void Mnu_analysisOptions_Click(object sender, EventArgs e)
        {
            // Opens a dialog to change analysis options
            if (AnalysisOptions.FormShowing)
                MessageBox.Show("The Analysis_Options form is already showing");
            else
            {
                AnalysisOptions analysisOptionsForm = new AnalysisOptions();
                analysisOptionsForm.ShowDialog();
            }
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // The suggested name uses the file name part of Tag, placed in the Results folder.
            saveFileDialog1.FileName = AddResultsPath(stripPath(Tag.ToString())) + ".txt";
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;

            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

            // Any write failure is ignored, and the user gets no message.
            try
            {
                using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false))
                {
                    Application.DoEvents();
                    StringBuilder sb = new StringBuilder();
                    int i = 0;
                    for (; i < txtResults.Lines.Length; i++)
                    {
                        sb.Append(txtResults.Lines[i] + newLine);
                    }
                    sw.Write(sb.ToString());
                }
            }
            catch (Exception)
            {
            }

        }
        public void AnalyzeSpectrum(string filePath)
        {
            //Load the data for the Gamma ray spectrum
            if (!LoadSpectrumDataFile()) return;
            //Find peaks
            Zagauss.GetPeakData();

            // create an output string for reporting
            if (!batchMode)
            {
                // In batch mode the report goes only to PeakReport.txt in the current directory
                // and never to the text box.
                Log(CreatePeakReport());
            }
            else {
                // No listbox output in batchMode
                LogFile(CreatePeakReport(), "PeakReport.txt");
            }

            //Calculate quantitative data if specified
            if (AnalysisOptions.INIperformNuclideID && !AnalysisOptions.INImakeSystemBackground )
                Ancalc.RunAncalc();

            // The plot is shown only in an interactive run with no argument. With an argument, the
            // text box contents are written to the Results folder instead.
            if (!batchMode && string.IsNullOrEmpty(CommandLineArg))
            {
               PlotSpectralData(); 
            }
            else if (!batchMode && CommandLineArg.Trim().Length > 0)
            {
                // Lets pending messages run so txtResults is up to date before its lines are read.
                Application.DoEvents();
                StringBuilder sb = new StringBuilder();
                int i = 0;
                for (; i < txtResults.Lines.Length; i++)
                {
                    sb.Append(txtResults.Lines[i] + newLine);
                }
                string foldername = AddResultsPath(stripPath(filePath));
                LogFile(sb.ToString(), foldername + ".out");
            }
            Application.DoEvents();
            txtResults.SelectionStart = 0;
        }

        private static bool LoadSpectrumDataFile()
        {
            //Copy the spectral data to the Zagauss internal data arrays
            MCAIOx.ST_DATA st_data;
            MCAIOx.ST_DATA st_databkg = new MCAIOx.ST_DATA();

            st_data = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex];
            float[] counts = st_data.specData;
            // A positive energy gain in the background slot is the only check that a background
            // spectrum is present.
            if (AnalysisOptions.INIsubtractInternalBackground && MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.BackgroundSpectrumIndex].fEGain > 0f)
            {
                Zagauss.internalBackgroundSubtracted = true;
                // st_data is the primary spectrum in st_DataArray itself, so the subtraction goes
                // into a copy of its counts: the loaded spectrum stays as it was and a second run
                // starts from the same data.
                counts = (float[])counts.Clone();
                // The loop runs over the primary spectrum's channel count, so the background must
                // have at least as many channels.
                for (int i = 0; i < MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex].nChannels; i++)
                {
                    // Each channel is kept at 0.1 or more, so no channel ends up zero or negative.
                    counts[i] = (float)Math.Max(0.1, counts[i] - MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.BackgroundSpectrumIndex].specData[i]);
                }
            }
            else
            {
                 Zagauss.internalBackgroundSubtracted = false;
            }
            Zagauss.Spec_Param.nChan = st_data.nChannels;
            for (int count = 0; count < st_data.nChannels; count++)
                Zagauss.specData[count] = counts[count];

            // Copy Spec_Param Variables
            try
            {
                #region Date/Time
                // A time that fails to convert is skipped silently. The field then keeps whatever
                // value it had before this load.
                try
                {
                    Zagauss.Spec_Param.AcqTime = MCAIOx.C_Time.C_TimeToDateTime(st_data.stAcqStartTime);
                }
                catch { }
                try
                {
                    Zagauss.Spec_Param.SmpStopTime = MCAIOx.C_Time.C_TimeToDateTime(st_data.stSampleStopTime);
                    Zagauss.Spec_Param.SmpStrtTime = MCAIOx.C_Time.C_TimeToDateTime(st_data.stSampleStartTime);
                }
                catch { }
                #endregion

                Zagauss.Spec_Param.LiveTime = st_data.fLiveTime;
                Zagauss.Spec_Param.RealTime = st_data.fRealTime;
                Zagauss.Spec_Param.EZero = st_data.fEZero;
                Zagauss.Spec_Param.EGain = st_data.fEGain;
                Zagauss.Spec_Param.EQuad = st_data.fEQuad;
                // The FWHM calibration is always reset to a constant 1.0 with no slope or
                // quadratic term, whatever the file contains.
                Zagauss.Spec_Param.FWType = 0;
                Zagauss.Spec_Param.FWZero = 1.0f;
                Zagauss.Spec_Param.FWSlope = 0f;
                Zagauss.Spec_Param.FWQuad = 0f;
                Zagauss.Spec_Param.DetDesc = st_data.szDetectorDesc;
                Zagauss.Spec_Param.SampleWeight = st_data.fSampleWeight;
                Zagauss.Spec_Param.SampleUnits = st_data.szSampleUnits;

                // An empty sample title gets a placeholder, so the report always has a Sample ID
                // text.
                if (string.IsNullOrEmpty(st_data.szSampleTitle))
                    Zagauss.Spec_Param.SampleDesc = "No Sample ID Available";
                else
                    Zagauss.Spec_Param.SampleDesc = st_data.szSampleTitle;
                // Efficiency pairs are copied only when there are more than two. Otherwise the
                // values already held in Zagauss.Spec_Param stay as they were.
                if (st_data.nEffprs > 2)
                {
                    Zagauss.Spec_Param.nEffPairs = st_data.nEffprs;
                    for (int count = 0; count < st_data.nEffprs; count++)
                    {
                        Zagauss.Spec_Param.EffEnergy[count] = st_data.fEffEnergy[count];
                        Zagauss.Spec_Param.Efficiency[count] = st_data.fEfficiency[count];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "LoadSpectrumDataFile-F-");
                return false;
            }
            return true;
        }

        #region Create Peak Report

        internal static string CreatePeakReport()
        {
            string cReportOut = string.Empty;
            string tmpString = string.Empty;

            string calibOut = string.Empty;
            string versionNum = Application.ProductVersion;

            // Created header string
            cReportOut = cReportOut + " ---------- ZA_Gauss ----------    C# version: " + versionNum + newLine;
            cReportOut = cReportOut + newLine;
            DateTime currentTime = DateTime.Now;
            cReportOut = cReportOut + " Analysis Date: " + currentTime.ToShortDateString() + " " + currentTime.ToShortTimeString() + " (local time)" + newLine;
            cReportOut = cReportOut + newLine;
            cReportOut = cReportOut + " Sample ID: " + Zagauss.Spec_Param.SampleDesc + newLine;
            if (Zagauss.Spec_Param.SampleWeight > 0f)
                cReportOut = cReportOut + "    Weight: " + Zagauss.Spec_Param.SampleWeight.ToString("E2") + " " + Zagauss.Spec_Param.SampleUnits + newLine;
            cReportOut = cReportOut + newLine;
            if (Zagauss.Spec_Param.SmpStrtTime.Year != 0)
                cReportOut = cReportOut + " Sample Start: " + Zagauss.Spec_Param.SmpStrtTime.ToShortDateString() + " " + Zagauss.Spec_Param.SmpStrtTime.ToShortTimeString() + newLine;
            if (Zagauss.Spec_Param.SmpStopTime.Year != 0)
                cReportOut = cReportOut + " Time Zero:    " + Zagauss.Spec_Param.SmpStopTime.ToShortDateString() + " " + Zagauss.Spec_Param.SmpStopTime.ToShortTimeString() + newLine;
            if (Zagauss.Spec_Param.SmpStopTime.Year != 0)
            {
                // Decay time runs from sample stop to acquisition start. A stop at day 0 and a
                // count started 2.5 days later print 2.500 Days. It is negative if the count
                // started before the stop time.
                TimeSpan decayTime = new TimeSpan(Zagauss.Spec_Param.AcqTime.Ticks - Zagauss.Spec_Param.SmpStopTime.Ticks);
                cReportOut += newLine;
                cReportOut = cReportOut + " Decay Time:   " + decayTime.TotalDays.ToString("F3") + " Days" + newLine;
                cReportOut += newLine;
            }
            cReportOut = cReportOut + " Count Date:   " + Zagauss.Spec_Param.AcqTime.ToShortDateString() + " " + Zagauss.Spec_Param.AcqTime.ToShortTimeString() + newLine;
            cReportOut = cReportOut + " Count Times:  Real Time: " + Zagauss.Spec_Param.RealTime + " seconds" + newLine;
            cReportOut = cReportOut + "               Live Time: " + Zagauss.Spec_Param.LiveTime + " seconds" + newLine;
            // Dead time as a percent of real time, for example real 100 s and live 90 s give
            // 10.00. A zero real time gives a non-finite result, not an exception.
            float deadTime = (Zagauss.Spec_Param.RealTime - Zagauss.Spec_Param.LiveTime) / ((float)Zagauss.Spec_Param.RealTime / 100f);
            cReportOut = cReportOut + " Dead Time:    " + deadTime.ToString("F2") + " percent" + newLine;
            cReportOut += newLine;
            // Null characters in the detector text are turned into spaces before the blank check.
            string detDesc = Zagauss.Spec_Param.DetDesc.Replace("\0", " ");
            if (detDesc.Trim().Length == 0) detDesc = "None";
            cReportOut = cReportOut + " Detector ID: " + detDesc + newLine;
            cReportOut += newLine;
            string title = " Gamma-ray Spectrum from file: " + Zagauss.LastSpectrumFileOpened + newLine;
            cReportOut += Ancalc.StringFolder(title);
            cReportOut += newLine;

            if (Zagauss.internalBackgroundSubtracted)
            {
                title = " Background subtraction from internal spectral data." + newLine;
                cReportOut += Ancalc.StringFolder(title);
                cReportOut += newLine;
            }
            // The system background line is printed whenever a background file name is set,
            // whether or not a subtraction happened.
            if (AnalysisOptions.INIsystemBackground_File.Trim().Length > 0)
            {
                title = " Background subtractions from file: " + AnalysisOptions.INIsystemBackground_File + newLine;
                cReportOut += Ancalc.StringFolder(title);
                cReportOut += newLine;
            }
            // The header's calibration source follows the auto-calibrate option, and the
            // auto-calibration details are inserted just before it.
            if (AnalysisOptions.INIautoCalibrate)
            {
                title = " Auto-Calibration energies from file: " + AnalysisOptions.INIautoCalibration_File + newLine;
                cReportOut += Ancalc.StringFolder(title);
                cReportOut += newLine;
                cReportOut += Zagauss.AutoCalibrateReturnString;
                calibOut += "Automatic ";
            }
            else calibOut += "Spectrum Header ";

            cReportOut = cReportOut + " Energy Calibration: " + calibOut + newLine;
            cReportOut = cReportOut + "       Zero: " + Zagauss.Spec_Param.EZero.ToString("0.00") + "  Gain: " + Zagauss.Spec_Param.EGain.ToString("0.0000") + "  Quad: " + Zagauss.Spec_Param.EQuad.ToString() + newLine;
            cReportOut += newLine;
            cReportOut = cReportOut + " Search Window: " + AnalysisOptions.INIsearchWindow + " FWHM" + newLine;
            // The peak count shown is the one Ancalc found, before the rows below are formatted.
            cReportOut = cReportOut + " Sensitivity: " + AnalysisOptions.INIsensitivity.ToString("0.0") + "  =>  " + Ancalc.Peaks.nPeaks + " Peaks" + newLine;
            cReportOut += newLine;

            // Column widths in the row format below must match these headings for the table to
            // line up.
            cReportOut = cReportOut + "           Peak-Region    Peak     Energy    FWHM   Gross      Net                        System" + newLine;
            cReportOut = cReportOut + " Peak     Start     End  Channel    (keV)    (keV)  Counts    Area++      c/s       +/-    bkgd " + newLine;
            cReportOut = cReportOut + " -----------------------------------------------------------------------------------------------" + newLine;
            // Output ROI and Net Area information to the control

            Zagauss.n_ROI = Ancalc.Peaks.nPeaks * -1;
            // Peaks are numbered from 1, so the buffer needs nPeaks + 1 slots and slot 0 stays
            // unused.
            Zagauss.ROI[] ROIBuffer = new Zagauss.ROI[Ancalc.Peaks.nPeaks + 1];
            double integral = 0;
            for (int count = 1; count <= Ancalc.Peaks.nPeaks; count++)
            {
                // Peak start, centroid and end come from Ancalc with a 128-channel offset and are
                // shifted back here in place. Calling this method twice on the same peak set would
                // subtract the offset twice.
                Ancalc.Peaks.pks[count] = Ancalc.Peaks.pks[count] - 128;
                Ancalc.Peaks.Pos[count] = Ancalc.Peaks.Pos[count] - 128;
                Ancalc.Peaks.pke[count] = Ancalc.Peaks.pke[count] - 128;
                Ancalc.Peaks.chn[count] = Ancalc.Peaks.Pos[count];  //Store the float position

                integral = Zagauss.Gross(Convert.ToInt32(Ancalc.Peaks.pks[count]), Convert.ToInt32(Ancalc.Peaks.pke[count]), Zagauss.specData);
                ROIBuffer[count].StartC = (float)Ancalc.Peaks.pks[count];
                ROIBuffer[count].StopC = (float)Ancalc.Peaks.pke[count];
                ROIBuffer[count].StartE = Convert.ToSingle(Zagauss.ConvToEnergy(Ancalc.Peaks.pks[count]));
                ROIBuffer[count].StopE = Convert.ToSingle(Zagauss.ConvToEnergy(Ancalc.Peaks.pke[count]));

                ROIBuffer[count].Integral = integral;
                ROIBuffer[count].Net = Ancalc.Peaks.area[count];
                ROIBuffer[count].FWHM = (float)Ancalc.Peaks.fwhm[count];
                ROIBuffer[count].Identified = false;

                // "m" marks a peak whose region starts where the previous one ended. "M" marks a
                // peak whose region ends where the next one starts. Both flag peaks that share a
                // boundary.
                if (count > 1 && Ancalc.Peaks.pks[count] == Ancalc.Peaks.pke[count - 1])
                    tmpString = "  m ";
                else if (Ancalc.Peaks.pke[count] == Ancalc.Peaks.pks[count + 1] - 128)
                    tmpString = "  M ";
                else tmpString = "    ";
                // Guards the count-rate division below. The stored live time is changed to 1 s,
                // but the Live Time header line has already been written with the original value.
                if (Zagauss.Spec_Param.LiveTime <= 0) Zagauss.Spec_Param.LiveTime = 1f;
                string bString = " ";
                // A positive system background for this peak gets a "*" after its net area, which
                // matches the footnote.
                if (Ancalc.Peaks.bkg[count] > 0) bString = "*";
                tmpString = string.Format("{0,4:F0}", count) + tmpString +
                      string.Format("{0,7:F0}", Ancalc.Peaks.pks[count]) +
                      string.Format("{0,8:F0}", Ancalc.Peaks.pke[count]) +
                      string.Format("{0,9:F1}", Ancalc.Peaks.Pos[count]) +
                      string.Format("{0,9:F1}", Zagauss.ConvToEnergy(Ancalc.Peaks.Pos[count])) +
                      string.Format("{0,8:F2}", Ancalc.Peaks.fwhm[count] * Zagauss.Spec_Param.EGain) +
                      string.Format("{0,9:F0}", integral) +
                      string.Format("{0,10:F0}", Ancalc.Peaks.area[count]) +
                      bString +
                      string.Format("{0,11:0.000E+00}", Ancalc.Peaks.area[count] / Zagauss.Spec_Param.LiveTime) +
                      string.Format("{0,7:F1}", Ancalc.Peaks.err[count] * 100) + "%" +
                      string.Format("{0,7:F0}", Ancalc.Peaks.bkg[count]);

                cReportOut = cReportOut + tmpString + newLine;
            }
            cReportOut = cReportOut + " -----------------------------------------------------------------------------------------------" + newLine;
            cReportOut = cReportOut + " ++  Net peak area above the Compton continuum.  Values flagged with a * have been " + newLine;
            if (AnalysisOptions.INIupperLimits)
                cReportOut += "     corrected for system background, and may represent an upper limit number.";
            else
                cReportOut += "     corrected for system background.";
            if (AnalysisOptions.INIsumSinglets)
                cReportOut += "  Singlet peaks are being summed, not fitted.";
            cReportOut += newLine;

            if (AnalysisOptions.INImakeSystemBackground)
            {
                cReportOut += newLine;
                cReportOut = cReportOut + " System Background File: SystemBackground.txt created." + newLine;
            }
            return cReportOut;
        }

        #endregion

        private void PlotSpectralData()
        {
            try
            {
                NPlotter.PlotForm.SpectrumFileName = Zagauss.LastSpectrumFileOpened;
                NPlotter.PlotForm.SpectrumID = Zagauss.Spec_Param.SampleDesc;
                NPlotter.PlotForm.Sensitivity = AnalysisOptions.INIsensitivity;
                NPlotter.PlotForm plotter = new NPlotter.PlotForm();
                plotter.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Plot Spectral Data Error");
            }
        }
        public void Log(string message)
        {
            txtResults.AppendText(message + newLine);
        }
        /// <summary>
        /// File.Create overwrites an existing file. A relative name resolves against the current
        /// directory.
        /// </summary>
        public void LogFile(string message, string fileName)
        {
            using (FileStream fileStream =
                                    File.Create(fileName, 1024))
            {
                // First write report (string) into a Byte array
                Byte[] info = new UTF8Encoding(true).GetBytes(message);
                // Add some information to the file.
                fileStream.Write(info, 0, info.Length);
            }
        }

        #region Various Directory Commands
        /// <summary>
		/// Strips the directory information from the filename
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal static string stripPath(string fileName)
        {
            // With no separator the name is returned as is. A trailing separator gives an empty
            // string.
            int i = fileName.LastIndexOf(Path.DirectorySeparatorChar);
            if (i < 0)
                return fileName;
            else
                return fileName.Substring(i + 1);
        }
        /// <summary>
        /// Adds the ZA_Gauss directory to the fileName if it does not already exist
        /// If there is no directory portion it assumes the directory is the ZA_Gauss folder.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static string AddStartupPath(string fileName)
        {
            // Any name that contains a separator is taken as already having a directory and is
            // returned unchanged. This applies to all the Add…Path helpers below.
            string testFileName = fileName;
            char c = Path.DirectorySeparatorChar;
            if (testFileName.Contains(c.ToString()))
                return fileName;
            else
            {

                return Path.Combine(SpectrumViewer.Frm_SpectrumViewer.AppDataPath, fileName);
            }
        }
        internal static string AddGammaDataPath(string fileName)
        {
            string testFileName = fileName;
            char c = Path.DirectorySeparatorChar;
            if (testFileName.Contains(c.ToString()))
                return fileName;
            else
            {
                return Path.Combine(SpectrumViewer.Frm_SpectrumViewer.AppDataPath, "Gamma-spectra", fileName);
            }
        }
        /// <summary>
        /// Adds the ZA_Gauss\Analysis-data directory to the fileName if it does not already exist
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static string AddAnalysisDataPath(string fileName)
        {
            string testFileName = fileName;
            char c = Path.DirectorySeparatorChar;
            if (testFileName.Contains(c.ToString()))
                return fileName;
            else
            {
                return Path.Combine(SpectrumViewer.Frm_SpectrumViewer.AppDataPath, "Analysis-data", fileName);
            }
        }
        /// <summary>
        /// Adds the ZA_Gauss\Results directory to the fileName if it does not already exist
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static string AddResultsPath(string fileName)
        {
            string testFileName = fileName;
            char c = Path.DirectorySeparatorChar;
            if (testFileName.Contains(c.ToString()))
                return fileName;
            else
            {
                return Path.Combine(SpectrumViewer.Frm_SpectrumViewer.AppDataPath, "Results", fileName);
            }
        }

        #endregion
        #region Printing routines
        private Envelope page;

        private void PageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.Document = printDoc;
            pageSetupDialog1.ShowDialog();
        }
        private void PrintPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InitializePrintPreviewDialog();

            // A selection, when present, is printed instead of the whole report.
            if (string.IsNullOrEmpty(txtResults.SelectedText))
                page = new Envelope(txtResults.Text);
            else
                page = new Envelope(txtResults.SelectedText);

            printPreviewDialog1.Document = printDoc;

            printPreviewDialog1.ShowDialog();
        }
        void InitializePrintPreviewDialog()
        {
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Location = new System.Drawing.Point(29, 29);
            this.printPreviewDialog1.Name = "printPreviewDialog1";

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times preview or print is chosen.
            printDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(
                                            this.PdPrintPageEventHandler);
            printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(
                                            this.PdPrintPageEventHandler);
            printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            printPreviewDialog1.UseAntiAlias = true;
        }
        private void PrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.AllowSelection = true;
            printDialog1.Document = printDoc;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (string.IsNullOrEmpty(txtResults.SelectedText))
                        page = new Envelope(txtResults.Text);
                    else
                        page = new Envelope(txtResults.SelectedText);

                    printDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(
                                                    this.PdPrintPageEventHandler);
                    printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(
                                                    this.PdPrintPageEventHandler);
                    printDoc.Print();
                }
                catch (System.Exception x)
                {
                    System.Windows.Forms.MessageBox.Show(x.Message);
                }
            }
        }

        //This event is called once per page
        void PdPrintPageEventHandler(System.Object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0f;
            float yPos = 0f;

            int count = 0;
            float leftPos = ev.MarginBounds.Left;
            float topPos = ev.MarginBounds.Top;
            string line = null;

            Font printFont = new Font("Courier New", 9);

            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // Print each line of the file.
            while (count < linesPerPage && (page.lineCounter <= page.linesToPrint.GetUpperBound(0)))
            {
                line = page.linesToPrint[page.lineCounter];
                yPos = topPos + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, Brushes.Black, leftPos, yPos,
                    new StringFormat());
                count++;
                page.lineCounter++;
            }

            // More pages are requested while lines are left to print.
            if (page.lineCounter < page.linesToPrint.Length)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }
        #endregion
    }
}
