/*
 * Edits program-wide spectrum analysis settings through a tabbed dialog whose controls are bound
 * to static properties of this class. Analysis_Options_Load copies each stored value into its
 * control, and the change handlers wired by the designer copy most edits straight back, so the
 * statics always hold the latest choice and nothing waits for an OK button. The detector radio
 * buttons load preset FWHM coefficients and a sensitivity, while the Custom option unlocks three
 * text boxes that are parsed together. Calibration energies are kept as text in listBox3;
 * ReloadCalArray parses that list into the shared enCalib array from index 1 and sets
 * N_AutoCal_Peaks, and it is rerun after every load, add or remove. Small helpers filter
 * keystrokes and colour text boxes by whether their text parses as a number.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace BrivaNix
{
    public partial class AnalysisOptions : Form
    {
        /// <summary>
        /// When set to true, each checkbox and numeric handler below prints its new value with
        /// Debug.Print. It is an instance field, so it is false for every new form unless code
        /// changes it.
        /// </summary>
        bool DEBUG_INFO = false;
        static string newLine = Environment.NewLine;
        /// <summary>
        /// Calibration energies are used from index 1: ReloadCalArray never writes slot 0, so at
        /// most 200 energies fit. Readers must stop at N_AutoCal_Peaks, because slots above it keep
        /// whatever a longer earlier list left there.
        /// </summary>
        internal static float[] enCalib = new float[201];

        /// <summary>
        /// This is read once, from the culture current when the class is first used. The key
        /// filters use it so that a comma is accepted where the culture writes decimals that way.
        /// </summary>
        static string decimalCharacter = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

        public AnalysisOptions()
        {
            // Builds the controls and wires their handlers. The designer also checks Germanium and
            // fills the FWHM boxes with the Germanium preset text before Load runs.
            InitializeComponent();
        }

        #region "Properties" // part of code folding

        /// <summary>
        /// Analysis_Options_Load sets this to true and AnalysisOptions_FormClosed sets it to false.
        /// It is exposed through FormShowing.
        /// </summary>
        private static bool m_FormShowing;

        public static bool FormShowing
        {
            get { return m_FormShowing; }
            set { m_FormShowing = value; }
        }


        /// <summary>
        /// Every setting from here on is a static backing field behind a plain static property. All
        /// form instances and the rest of the program therefore share one copy, and the handlers
        /// below overwrite it on each control change.
        /// </summary>
        private static bool m_INIsubtractInternalBackground;

        public static bool INIsubtractInternalBackground
        {
            get { return m_INIsubtractInternalBackground; }
            set { m_INIsubtractInternalBackground = value; }
        }

        /// <summary>
        /// This holds a detectorType value as an int. Load maps 0 to 3 onto the radio buttons; any
        /// other number leaves Germanium checked and the stored coefficients untouched.
        /// </summary>
        private static int m_INIfwDetectorType;

        public static int INIfwDetectorType
        {
            get { return m_INIfwDetectorType; }
            set { m_INIfwDetectorType = value; }
        }

        /// <summary>
        /// This is the zero coefficient of the FWHM triple, alongside slope and quad. A preset
        /// radio click or the Custom text boxes write it.
        /// </summary>
        private static float m_INIfwZero;

        public static float INIfwZero
        {
            get { return m_INIfwZero; }
            set { m_INIfwZero = value; }
        }

        private static float m_INIfwSlope;

        public static float INIfwSlope
        {
            get { return m_INIfwSlope; }
            set { m_INIfwSlope = value; }
        }


        private static float m_INIfwQuad;

        public static float INIfwQuad
        {
            get { return m_INIfwQuad; }
            set { m_INIfwQuad = value; }
        }

        //Calibration
        private static bool m_INIautoCalibrate;

        public static bool INIautoCalibrate
        {
            get { return m_INIautoCalibrate; }
            set { m_INIautoCalibrate = value; }
        }


        /// <summary>
        /// This is the count of valid energies in enCalib, starting at index 1. ReloadCalArray sets
        /// it, and CmdNew_Click resets it to 0.
        /// </summary>
        private static int m_N_AutoCal_Peaks;

        public static int N_AutoCal_Peaks
        {
            get { return m_N_AutoCal_Peaks; }
            set { m_N_AutoCal_Peaks = value; }
        }


        //peak Find Optiions:
        private static bool m_INIconvoluteRawData;

        public static bool INIconvoluteRawData
        {
            get { return m_INIconvoluteRawData; }
            set { m_INIconvoluteRawData = value; }
        }

        /// <summary>
        /// Load assigns the peak finder values to NumericUpDown.Value, which throws
        /// ArgumentOutOfRangeException outside the control's range. The designer ranges are: search
        /// window 0.4 to 100, sensitivity 1 to 100, end points 0 to 66, and minimum peak energy 1
        /// to 100.
        /// </summary>
        private static float m_INIsearchWindow;

        public static float INIsearchWindow
        {
            get { return m_INIsearchWindow; }
            set { m_INIsearchWindow = value; }
        }

        private static float m_INIsensitivity;

        public static float INIsensitivity
        {
            get { return m_INIsensitivity; }
            set { m_INIsensitivity = value; }
        }

        private static float m_INIlowerEndPoint;

        public static float INIlowerEndPoint
        {
            get { return m_INIlowerEndPoint; }
            set { m_INIlowerEndPoint = value; }
        }

        private static float m_INIupperEndPoint;

        public static float INIupperEndPoint
        {
            get { return m_INIupperEndPoint; }
            set { m_INIupperEndPoint = value; }
        }

        private static float m_INIminimumPeakEnergy;

        public static float INIminimumPeakEnergy
        {
            get { return m_INIminimumPeakEnergy; }
            set { m_INIminimumPeakEnergy = value; }
        }

        private static bool m_INIsumSinglets;

        public static bool INIsumSinglets
        {
            get { return m_INIsumSinglets; }
            set { m_INIsumSinglets = value; }
        }

        private static bool m_INInonLinearMultipletFits;

        public static bool INInonLinearMultipletFits
        {
            get { return m_INInonLinearMultipletFits; }
            set { m_INInonLinearMultipletFits = value; }
        }
        #endregion

        #region "General Options"
        //General Options Tab
        private static bool m_INImakeSystemBackground;

        public static bool INImakeSystemBackground
        {
            get { return m_INImakeSystemBackground; }
            set { m_INImakeSystemBackground = value; }
        }

        /// <summary>
        /// This must not be null when the form loads, because Load reads its Length outside the try
        /// block. An empty string means that no calibration file is read.
        /// </summary>
        private static string m_INIautoCalibration_File;

        public static string INIautoCalibration_File
        {
            get { return m_INIautoCalibration_File; }
            set { m_INIautoCalibration_File = value; }
        }

        private static string m_INIsystemBackground_File;

        public static string INIsystemBackground_File
        {
            get { return m_INIsystemBackground_File; }
            set { m_INIsystemBackground_File = value; }
        }

        private static string m_INIefficiency_File;

        public static string INIefficiency_File
        {
            get { return m_INIefficiency_File; }
            set { m_INIefficiency_File = value; }
        }
        private static bool m_INIuseDefaultGammaPath;

        public static bool INIuseDefaultGammaPath
        {
            get { return m_INIuseDefaultGammaPath; }
            set { m_INIuseDefaultGammaPath = value; }
        }

        #endregion

        #region "Nuclide ID options"

        private static string m_INIlibrary_File;

        public static string INIlibrary_File
        {
            get { return m_INIlibrary_File; }
            set { m_INIlibrary_File = value; }
        }

        private static bool m_INIperformNuclideID;

        public static bool INIperformNuclideID
        {
            get { return m_INIperformNuclideID; }
            set { m_INIperformNuclideID = value; }
        }

        private static bool m_IniCI_Infomation;

        public static bool IniCI_Infomation
        {
            get { return m_IniCI_Infomation; }
            set { m_IniCI_Infomation = value; }
        }


        private static bool m_INIupperLimits;

        public static bool INIupperLimits
        {
            get { return m_INIupperLimits; }
            set { m_INIupperLimits = value; }
        }

        private static bool m_INImdaLimits;

        public static bool INImdaLimits
        {
            get { return m_INImdaLimits; }
            set { m_INImdaLimits = value; }
        }


        private static bool m_INIcalcEfficiency;

        public static bool INIcalcEfficiency
        {
            get { return m_INIcalcEfficiency; }
            set { m_INIcalcEfficiency = value; }
        }


        private static bool m_INImakeSummaryFile;

        public static bool INImakeSummaryFile
        {
            get { return m_INImakeSummaryFile; }
            set { m_INImakeSummaryFile = value; }
        }


        private static bool m_INIignoreHalfLive;

        public static bool INIignoreHalfLive
        {
            get { return m_INIignoreHalfLive; }
            set { m_INIignoreHalfLive = value; }
        }


        private static bool m_INIignoreAGBranch;

        public static bool INIignoreAGBranch
        {
            get { return m_INIignoreAGBranch; }
            set { m_INIignoreAGBranch = value; }
        }


        private static bool m_INIrequireRealAGs;

        public static bool INIrequireRealAGs
        {
            get { return m_INIrequireRealAGs; }
            set { m_INIrequireRealAGs = value; }
        }

        private static bool m_INIremoveIdentifiedPeaks;

        public static bool INIremoveIdentifiedPeaks
        {
            get { return m_INIremoveIdentifiedPeaks; }
            set { m_INIremoveIdentifiedPeaks = value; }
        }

        private static bool m_INIremoveUnidentifiedLibraryPeaks;

        public static bool INIremoveUnidentifiedLibraryPeaks
        {
            get { return m_INIremoveUnidentifiedLibraryPeaks; }
            set { m_INIremoveUnidentifiedLibraryPeaks = value; }
        }

        private static bool m_INIverboseOutput;

        public static bool INIverboseOutput
        {
            get { return m_INIverboseOutput; }
            set { m_INIverboseOutput = value; }
        }

        /// <summary>
        /// These three numbers come from text boxes, so they change only when the text passes
        /// IsNumeric (or IsWhole for the diagnostic value).
        /// </summary>
        private static float m_INIconfidenceInterval;

        public static float INIconfidenceInterval
        {
            get { return m_INIconfidenceInterval; }
            set { m_INIconfidenceInterval = value; }
        }

        /// <summary>
        /// This is set only from text that IsWhole accepts. Text with a '.' or '-' is ignored, so
        /// the value stays a non-negative whole number.
        /// </summary>
        private static int m_INIspecialDiagnosticAnalysis;

        public static int INIspecialDiagnosticAnalysis
        {
            get { return m_INIspecialDiagnosticAnalysis; }
            set { m_INIspecialDiagnosticAnalysis = value; }
        }

        private static float m_INImediumConfidence;

        public static float INImediumConfidence
        {
            get { return m_INImediumConfidence; }
            set { m_INImediumConfidence = value; }
        }


        private static float m_INIhighConfidence;

        public static float INIhighConfidence
        {
            get { return m_INIhighConfidence; }
            set { m_INIhighConfidence = value; }
        }

        private static bool m_INIrelativeEfficiencyData;

        public static bool INIrelativeEfficiencyData
        {
            get { return m_INIrelativeEfficiencyData; }
            set { m_INIrelativeEfficiencyData = value; }
        }

        /// <summary>
        /// The numeric values are what INIfwDetectorType stores. Load's switch and the radio
        /// handlers cast to and from them, so renumbering would change the meaning of saved
        /// settings.
        /// </summary>
        internal enum detectorType : int
        {
            Ge = 0,
            CZT = 1,
            NaI = 2,
            Custom = 3
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// The statics were already updated by each handler while the dialog was open. Closing
        /// therefore undoes nothing; it only clears FormShowing and raises the INI flag.
        /// </summary>
        private void AnalysisOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormShowing = false;
            // The options chosen here are written to the INI when SpectrumViewer closes.
            SpectrumViewer.INI.ZAGauss_IO = true;
        }

        private void Analysis_Options_Load(object sender, EventArgs e)
        {

            // Each assignment below raises the control's change event when the value differs. The
            // handler then writes the same value back into its static, so loading leaves the
            // settings as they were.
            FormShowing = true;
            //General Options
            if (INIuseDefaultGammaPath) checkBoxUseDefaultGammaPath.Checked = true; else checkBoxUseDefaultGammaPath.Checked = false;
            if (INIverboseOutput) checkBoxVerbose.Checked = true; else checkBoxVerbose.Checked = false;
            if (INImakeSystemBackground) checkBoxCreateSystemBackground.Checked = true; else checkBoxCreateSystemBackground.Checked = false;

            if (INIsubtractInternalBackground) checkBoxSubtractInternalBackground.Checked = true; else checkBoxSubtractInternalBackground.Checked = false;

            // Setting Text raises TxtSystemBackground_File_TextChanged, which stores the text back
            // into INIsystemBackground_File.
            txt_System_Background_File.Text = INIsystemBackground_File;
            // Germanium is checked first so that some option is selected even when the stored type
            // is outside 0 to 3. Setting Checked does not raise Click, so none of the preset
            // coefficients or sensitivities in the Rbtn handlers are reapplied here.
            rbtnGermanium.Checked = true;
            switch (INIfwDetectorType)
            {
                case (int)detectorType.Ge:
                    rbtnGermanium.Checked = true;
                    break;
                case (int)detectorType.CZT:
                    rbtnCZT.Checked = true;
                    break;
                case (int)detectorType.NaI:
                    rbtnNaI.Checked = true;
                    break;
                case (int)detectorType.Custom:
                    rbtnCustom.Checked = true;
                    // The text is written while the boxes are still disabled, so
                    // TxtFwZero_TextChanged returns before parsing. Enabling them afterwards
                    // raises no text event, so the stored coefficients are not re-read from the
                    // text.
                    txtFwZero.Text = INIfwZero.ToString();
                    txtFwSlope.Text = INIfwSlope.ToString();
                    txtFwQuad.Text = INIfwQuad.ToString();
                    txtFwZero.Enabled = true;
                    txtFwSlope.Enabled = true;
                    txtFwQuad.Enabled = true;
                    break;
            }

            //Peak Finder Options
            if (INIconvoluteRawData) checkBoxConvoluteRawData.Checked = true; else checkBoxConvoluteRawData.Checked = false;
            if (INIsumSinglets ) checkBoxSumSinglets.Checked = true; else checkBoxSumSinglets.Checked = false;

            //Peak Finder Options
            numericUpDownLowerEndPoint.Value = (decimal)INIlowerEndPoint;
            numericUpDownUpperEndPoint.Value = (decimal)INIupperEndPoint;
            numericUpDownMinimumPeakEnergy.Value = (decimal)INIminimumPeakEnergy;
            numericUpDownSensitivity.Value = (decimal)INIsensitivity;
            numericUpDownSearchWindow.Value = (decimal)INIsearchWindow;
            
            
            //Calibration Options
            if (INIautoCalibrate) checkBoxAutoCalibrate.Checked = true; else checkBoxAutoCalibrate.Checked = false;

            // The stored name is resolved through Output.AddAnalysisDataPath, and the file is read
            // one trimmed energy per line. Any read or parse failure lands in the catch, which
            // clears the setting but keeps whatever lines were already added to the list.
            if (INIautoCalibration_File.Length != 0)
            {
                try
                {
                    listBox3.Items.Clear();
                    string strPath = Output.AddAnalysisDataPath(INIautoCalibration_File);
                    StreamReader sr = new StreamReader(strPath);
                    while (!sr.EndOfStream)
                        listBox3.Items.Add(sr.ReadLine().Trim());
                    sr.Close();
                    sr.Dispose();
                    // If a line such as a blank one fails to parse, ReloadCalArray throws before
                    // copying anything. enCalib and N_AutoCal_Peaks therefore keep their earlier
                    // contents, and the text box below is not filled.
                    ReloadCalArray();
                    // txtAutoCalibrationFile has no TextChanged handler, so this only displays the
                    // name and does not alter the setting.
                    txtAutoCalibrationFile.Text = INIautoCalibration_File;
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message, "Analysis_Options-F- AutoCalibration File Read Error");
                    INIautoCalibration_File = String.Empty;
                }
            }

            //Nuclide ID Options
            if (INIperformNuclideID) checkBoxPerformNuclideID.Checked = true; else checkBoxPerformNuclideID.Checked = false;
            if (IniCI_Infomation) checkBoxCI_Information.Checked = true; else checkBoxCI_Information.Checked = false;
            if (INIupperLimits) checkBoxUpperLimits.Checked = true; else checkBoxUpperLimits.Checked = false;
            if (INImdaLimits) checkBoxMDACalculation.Checked = true; else checkBoxMDACalculation.Checked = false;
            if (INImakeSummaryFile) checkBoxSummaryFile.Checked = true; else checkBoxSummaryFile.Checked = false;
            if (INIcalcEfficiency) checkBoxCalculateEfficiencies.Checked = true; else checkBoxCalculateEfficiencies.Checked = false;
            if (INIignoreHalfLive) checkBoxIgnoreHalfLives.Checked = true; else checkBoxIgnoreHalfLives.Checked = false;
            if (INIignoreAGBranch) checkBoxIgnoreAgBRs.Checked = true; else checkBoxIgnoreAgBRs.Checked = false;
            if (INIrequireRealAGs) checkBoxRealAGs.Checked = true; else checkBoxRealAGs.Checked = false;
            if (INIremoveIdentifiedPeaks) checkBoxRemoveIdentifiedPeaks.Checked = true; else checkBoxRemoveIdentifiedPeaks.Checked = false;
            if (INIremoveUnidentifiedLibraryPeaks) checkBoxRemoveUnidentifiedPeaks.Checked = true; else checkBoxRemoveUnidentifiedPeaks.Checked = false;
            // Setting these texts raises their TextChanged handlers, which colour each box and
            // parse the value back. ToString uses the current culture.
            txtMedium.Text = INImediumConfidence.ToString();
            txtHigh.Text = INIhighConfidence.ToString();

            textConfidenceInterval.Text = INIconfidenceInterval.ToString();
            // The int is written in its plain form, for example "0", which IsWhole accepts, so the
            // handler stores it back unchanged.
            txtSpecialDiagnosticAnalysis.Text = INIspecialDiagnosticAnalysis.ToString();


            //Nuclide ID Files
            txtLibraryFile.Text = INIlibrary_File;
            txtEfficiencyFile.Text = INIefficiency_File;
            if (INIrelativeEfficiencyData) checkBoxRelativeEfficiencyData.Checked = true; else checkBoxRelativeEfficiencyData.Checked = false;

        }

        /// <summary>
        /// Builds a buffer one longer than the list, parses each trimmed item with Convert.ToSingle
        /// in the current culture into slots 1 to N, and only then copies into enCalib. For
        /// example, items "122.06" and "1332.5" give enCalib[1]=122.06, enCalib[2]=1332.5 and
        /// N_AutoCal_Peaks=2. A bad item throws FormatException before enCalib changes.
        /// </summary>
        private void ReloadCalArray()
        {
            int intCalibration = listBox3.Items.Count;
            float[] newCalib = new float[intCalibration + 1];

            for (int i = 0; i < intCalibration; i++)
            {
                string strCalib = listBox3.Items[i].ToString().Trim();
                newCalib[i + 1] = Convert.ToSingle(strCalib);
            }
            // Copies N values from index 1 to index 1. More than 200 items would exceed enCalib
            // and make Array.Copy throw ArgumentException, so N_AutoCal_Peaks would not be
            // updated.
            Array.Copy(newCalib, 1, enCalib, 1, intCalibration);
            N_AutoCal_Peaks = intCalibration;
        }

        /// <summary>
        /// Lets the user pick a background file. Only the text box is set here; its TextChanged
        /// handler stores the path in INIsystemBackground_File.
        /// </summary>
        private void ButtonSelectBackground_Click(object sender, EventArgs e)
        {
           try
            {
                // Set up openFileDialog1
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
               
                // The filter is pairs of a label and a pattern separated by '|'. The first pair,
                // text files, is the one shown initially.
                openFileDialog1.Filter = "Text Files (*.txt)|*.txt|" + "Background Files (*.bkg)|*.bkg|" + "All Files (*.*)|*.*";

                openFileDialog1.Title = "Open a system background file...";

                openFileDialog1.InitialDirectory = Output.AddAnalysisDataPath(string.Empty);

                // Show the openFileDialog1
                DialogResult result = openFileDialog1.ShowDialog();
           
                // Cancel Button was pressed
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //open the file and update fields
                txt_System_Background_File.Text = openFileDialog1.FileName;
                
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Select System Background Error");
            }
        }


        /// <summary>
        /// This runs on every keystroke, so partly typed paths are stored exactly as they stand.
        /// </summary>
        private void TxtSystemBackground_File_TextChanged(object sender, EventArgs e)
        {
            INIsystemBackground_File = txt_System_Background_File.Text;
        }


        /// <summary>
        /// Like the other checkbox handlers in this file, this copies Checked into one static on
        /// every change, including the changes made by Analysis_Options_Load.
        /// </summary>
        private void checkBoxUseDefaultGammaPath_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseDefaultGammaPath.Checked) INIuseDefaultGammaPath = true; else INIuseDefaultGammaPath = false;
            if (DEBUG_INFO) Debug.Print("Changed INIuseDefaultGammaPath to " + INIuseDefaultGammaPath.ToString());
        }

        private void CheckBox_Verbose_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxVerbose.Checked) INIverboseOutput = true; else INIverboseOutput = false;
            if (DEBUG_INFO) Debug.Print("Changed INIverboseOutput to " + INIverboseOutput.ToString());
        }
        private void CheckBoxCreateSystemBackground_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCreateSystemBackground.Checked) INImakeSystemBackground = true; else INImakeSystemBackground = false;
            if (DEBUG_INFO) Debug.Print("Changed CreateSystemBackground to " + INImakeSystemBackground.ToString());
        }
        private void CheckBoxSubtractInternalBackground_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSubtractInternalBackground.Checked) INIsubtractInternalBackground = true; else INIsubtractInternalBackground = false;
            if (DEBUG_INFO) Debug.Print("Changed INIsubtractInternalBackground to " + INIsubtractInternalBackground.ToString());
        }

        /// <summary>
        /// Preset handlers run on Click, so only a user click or PerformClick applies them. Each
        /// one stores the type and three coefficients, sets a sensitivity, and then shows the
        /// coefficients in the locked boxes.
        /// </summary>
        private void RbtnGermanium_Click(object sender, EventArgs e)
        {
            INIfwDetectorType = (int)detectorType.Ge;
            INIfwZero = 0.6484f;
            INIfwSlope = 0.01268f;
            INIfwQuad = 0.000724f;
            // Assigning Value raises NumericUpDown_Sensitivity_ValueChanged, so INIsensitivity
            // becomes 3 as well. The value lies inside the control's 1 to 100 range.
            numericUpDownSensitivity.Value = 3;
            DisableCustomValues();
        }

        private void RbtnCZT_Click(object sender, EventArgs e)
        {
            INIfwDetectorType = (int)detectorType.CZT;
            INIfwZero = 1.0f;
            INIfwSlope = 0.5f;
            INIfwQuad = 0.002f;
            numericUpDownSensitivity.Value = 3;
            DisableCustomValues();
        }

        private void RbtnNaI_Click(object sender, EventArgs e)
        {
            INIfwDetectorType = (int)detectorType.NaI;
            INIfwZero = -3.607f;
            INIfwSlope = 1.7016f;
            INIfwQuad = 0.0098419f;
            // With the 0.2 increment from the designer, the arrows step this value to 1.4, 1.6 and
            // so on.
            numericUpDownSensitivity.Value = 1.2m;
            DisableCustomValues();
        }

        /// <summary>
        /// Starts Custom from whatever coefficients are currently stored. For example, right after
        /// a NaI click the boxes show -3.607, 1.7016 and 0.0098419. The text is set while the boxes
        /// are still disabled, so no parsing happens until the user edits. Sensitivity is left as
        /// it was.
        /// </summary>
        private void RbtnCustom_Click(object sender, EventArgs e)
        {
            INIfwDetectorType = (int)detectorType.Custom;
            txtFwZero.Text = INIfwZero.ToString();
            txtFwSlope.Text = INIfwSlope.ToString();
            txtFwQuad.Text = INIfwQuad.ToString();
            txtFwZero.Enabled = true;
            txtFwSlope.Enabled = true;
            txtFwQuad.Enabled = true;
        }

        /// <summary>
        /// The boxes are disabled before their text changes so that TxtFwZero_TextChanged ignores
        /// the writes. If the order were reversed, writing the zero box would parse the stale slope
        /// and quad text into INIfwSlope and INIfwQuad, and the next two lines would then show the
        /// old values instead of the preset.
        /// </summary>
        private void DisableCustomValues()
        {
            txtFwZero.Enabled = false;
            txtFwSlope.Enabled = false;
            txtFwQuad.Enabled = false;
            txtFwZero.Text = INIfwZero.ToString();
            txtFwSlope.Text = INIfwSlope.ToString();
            txtFwQuad.Text = INIfwQuad.ToString();
        }

        /// <summary>
        /// This handler is shared by all three FWHM boxes, so an edit to any one of them re-reads
        /// all three. A failure partway, for example "1e" in the quad box, keeps the coefficients
        /// already assigned and shows a message for that keystroke.
        /// </summary>
        private void TxtFwZero_TextChanged(object sender, EventArgs e)
        {
            // The colouring uses IsNumeric, which rejects exponents, so "1e-3" turns red even
            // though Convert.ToSingle below accepts it.
            textBox_Numeric_TextChanged(sender, e);
            if (txtFwZero.Enabled == false) return;
            try
            {
                INIfwZero = Convert.ToSingle(txtFwZero.Text);
                INIfwSlope = Convert.ToSingle(txtFwSlope.Text);
                INIfwQuad = Convert.ToSingle(txtFwQuad.Text);
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Analysis_Options");
            }
        }

        private void TxtFwZero_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            // This filter is shared by the three FWHM boxes. It lets through signs, digits, an
            // exponent letter, the culture's decimal separator and control keys; setting Handled
            // drops any other character.
            if (!VetKeyStroke("+-0123456789eE" + decimalCharacter, KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Returns true for any character below 32, such as Backspace (8) or Enter (13), or for one
        /// found in s. For example, 'x' against the digit set gives IndexOf -1, so the result is
        /// false and the caller drops the key.
        /// </summary>
        private static bool VetKeyStroke(string s, char key)
        {
            if (Convert.ToInt32(key) < 32) return true;
            if (s.IndexOf(key) >= 0) return true;
            return false;
        }

        private void checkBoxConvoluteRawData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConvoluteRawData.Checked) INIconvoluteRawData = true; else INIconvoluteRawData = false;
            if (DEBUG_INFO) Debug.Print("Changed INIsmoothRawData to " + INIconvoluteRawData.ToString());
        }

        private void checkBoxSumSinglets_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSumSinglets.Checked) INIsumSinglets = true; else INIsumSinglets = false;
            if (DEBUG_INFO) Debug.Print("Changed INIsumSinglets to " + INIsumSinglets.ToString());
        }

        private void NumericUpDown_Sensitivity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The control's decimal Value is converted to the nearest float, so 1.2m is stored
                // as 1.2f. Preset radio clicks also reach this handler through their Value
                // assignments.
                INIsensitivity = Convert.ToSingle(numericUpDownSensitivity.Value);
                if (DEBUG_INFO) Debug.Print("Changed sensitivity to " + INIsensitivity.ToString());
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Sensitivity");
            }
        }

        private void NumericUpDown_LowerEndPoint_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer leaves the end point controls disabled, so in the code shown only
                // Load changes these values.
                INIlowerEndPoint = Convert.ToSingle(numericUpDownLowerEndPoint.Value);
                if (DEBUG_INFO) Debug.Print("Changed Lower End Point to " + INIlowerEndPoint.ToString());
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Lower End Point");
            }

        }

        private void NumericUpDown_UpperEndPoint_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                INIupperEndPoint = Convert.ToSingle(numericUpDownUpperEndPoint.Value);
                if (DEBUG_INFO) Debug.Print("Changed Upper End Point to " + INIupperEndPoint.ToString());
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Upper End Point");
            }
        }

        private void NumericUpDown_searchWindow_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                INIsearchWindow = Convert.ToSingle(numericUpDownSearchWindow.Value);
                if (DEBUG_INFO) Debug.Print("Changed search window to " + INIsearchWindow.ToString());
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Search Window");
            }

        }

        private void numericUpDownMinimumPeakEnergy_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer minimum of 1 keeps this value at or above 1 whenever it comes from
                // the control.
                INIminimumPeakEnergy = Convert.ToSingle(numericUpDownMinimumPeakEnergy.Value);
                if (DEBUG_INFO) Debug.Print("Changed minimum peak energy to " + INIminimumPeakEnergy.ToString());
            }
            catch (Exception Exc)
            {
                string gMessage = newLine + Exc.Message;
                MessageBox.Show("Invalid entry" + gMessage, "Minimum Peak Energy");
            }
        }

        private void CheckBoxAutoCalibrate_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAutoCalibrate.Checked) INIautoCalibrate = true; else INIautoCalibrate = false;
            if (DEBUG_INFO) Debug.Print("Changed INIautoCalibrate to " + INIautoCalibrate.ToString());
        }

        /// <summary>
        /// Opens a calibration file and replaces the list with its trimmed lines. The full dialog
        /// path is stored only after ReloadCalArray succeeds. On failure the setting is cleared,
        /// the list keeps the lines already read, and the path text box keeps its previous text.
        /// </summary>
        private void CmdSelectCalibration_File_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlgOpenFile = new OpenFileDialog();
               
                dlgOpenFile.Filter = "Text Files (*.txt)|*.txt|" + "AutoCalibration Files (*.cal)|*.cal|" + "All Files (*.*)|*.*";

                dlgOpenFile.Title = "Open an AutoCalibration file...";

                dlgOpenFile.InitialDirectory = Output.AddAnalysisDataPath(string.Empty);

                // Show the openFileDialog1
                DialogResult result = dlgOpenFile.ShowDialog();
                
                // Cancel Button was pressed
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //open the file and update fields
                try
                {
                    // The list is cleared first, so the file replaces the current energies instead
                    // of merging with them.
                    listBox3.Items.Clear();

                    StreamReader sr = new StreamReader(dlgOpenFile.FileName);

                    while (!sr.EndOfStream)
                        listBox3.Items.Add(sr.ReadLine().Trim());
                 
                    sr.Close();
                    sr.Dispose();

                    ReloadCalArray();

                    // Unlike Load, this stores the full dialog path without passing it through
                    // Output.AddAnalysisDataPath.
                    INIautoCalibration_File = dlgOpenFile.FileName;

                    txtAutoCalibrationFile.Text = dlgOpenFile.FileName;
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message, "AutoCalibration File Read Error");
                    INIautoCalibration_File = String.Empty;
                }

            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Select AutoCalibration File Select Error");
            }
        }

        /// <summary>
        /// Empties the list and marks zero calibration peaks. INIautoCalibration_File and the
        /// values in enCalib are not changed, so the stored file name stays until another file is
        /// selected or saved.
        /// </summary>
        private void CmdNew_Click(object sender, EventArgs e)
        {
            listBox3.Items.Clear();
            N_AutoCal_Peaks = 0;
            txtAutoCalibrationFile.Text = String.Empty;
        }

        private void CmdAdd_Click(object sender, EventArgs e)
        {
            // The check uses the current culture without group separators, as the array parse does.
            // The text is added exactly as typed, without trimming.
            float fEnergy;
            if (!float.TryParse(txtEnergy.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo, out fEnergy)) return;
            // enCalib.Length - 1 is 200, the number of usable slots after the unused slot 0.
            // Adding a 201st entry is silently ignored.
            if (listBox3.Items.Count >= enCalib.Length - 1) return;
            listBox3.Items.Add(txtEnergy.Text);
            // The whole array is rebuilt from the list, so N_AutoCal_Peaks is now one higher.
            ReloadCalArray();
        }

        private void CmdRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the click is then ignored.
            if (listBox3.SelectedIndex < 0) return;
            listBox3.Items.RemoveAt(listBox3.SelectedIndex);
            // The rebuild lowers N_AutoCal_Peaks. The last old slot in enCalib keeps its value but
            // now lies past the count.
            ReloadCalArray();
        }

        /// <summary>
        /// Writes the list items one per line, in list order, in the form both load paths read
        /// back. On success it points INIautoCalibration_File at the saved file; on a write error
        /// the setting is left unchanged.
        /// </summary>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlgSaveFile = new SaveFileDialog();
               
                dlgSaveFile.Filter = "Text Files (*.txt)|*.txt|" + "Auto Calibration Files (*.cal)|*.cal|" + "All Files (*.*)|*.*";

                dlgSaveFile.Title = "Save an AutoCalibration file...";

                dlgSaveFile.CheckPathExists = true;

                dlgSaveFile.InitialDirectory = Output.AddAnalysisDataPath(string.Empty);

                // Show the openFileDialog1
                DialogResult result = dlgSaveFile.ShowDialog();
    
                // Cancel Button was pressed
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //write the file

                try
                {
                    StreamWriter sw = new StreamWriter(dlgSaveFile.FileName);

                    for (int i = 0; i < listBox3.Items.Count; i++)
                        sw.WriteLine(listBox3.Items[i].ToString());

                    // The writer is closed before the setting is updated, so the file is flushed
                    // by the time its name is stored.
                    sw.Close();
                    sw.Dispose();

                    INIautoCalibration_File = dlgSaveFile.FileName;
                    txtAutoCalibrationFile.Text = dlgSaveFile.FileName;
                    
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message, "AutoCalibration File Write Error");
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "AutoCalibration File Select Error");
            }

        }

        private void CheckBoxPerformNuclideID_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPerformNuclideID.Checked) INIperformNuclideID = true; else INIperformNuclideID = false;
            if (DEBUG_INFO) Debug.Print("Changed Perform_NuclideID to " + INIperformNuclideID.ToString());
        }

        private void CheckBoxCI_Information_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCI_Information.Checked) IniCI_Infomation = true; else IniCI_Infomation = false;
            if (DEBUG_INFO) Debug.Print("Changed CI Information to " + IniCI_Infomation.ToString());
        }

        private void CheckBoxUpperLimits_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUpperLimits.Checked) INIupperLimits = true; else INIupperLimits = false;
            if (DEBUG_INFO) Debug.Print("Changed UpperLimits to " + INIupperLimits.ToString());
        }

        private void CheckBoxMDACalculation_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMDACalculation.Checked) INImdaLimits = true; else INImdaLimits = false;
            if (DEBUG_INFO) Debug.Print("Changed mdaLimits to " + INImdaLimits.ToString());
        }

        private void CheckBoxCalculateEfficiencies_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCalculateEfficiencies.Checked) INIcalcEfficiency = true; else INIcalcEfficiency = false;
            if (DEBUG_INFO) Debug.Print("Changed INIcalcEfficiency to " + INIcalcEfficiency.ToString());
        }

        private void CheckBoxSummaryFile_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSummaryFile.Checked) INImakeSummaryFile = true; else INImakeSummaryFile = false;
            if (DEBUG_INFO) Debug.Print("Changed INImakeSummaryFile to " + INImakeSummaryFile.ToString());
        }


        private void checkBoxIgnoreHalfLives_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIgnoreHalfLives.Checked) INIignoreHalfLive = true; else INIignoreHalfLive = false;
            if (DEBUG_INFO) Debug.Print("Changed INIignoreHalfLives to " + INIignoreHalfLive.ToString());
        }

        private void CheckBoxIgnoreAG_BRs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIgnoreAgBRs.Checked) INIignoreAGBranch = true; else INIignoreAGBranch = false;
            if (DEBUG_INFO) Debug.Print("Changed INIignoreAGBranch to " + INIignoreAGBranch.ToString());
        }
        private void CheckBoxRealAGs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRealAGs.Checked) INIrequireRealAGs = true; else INIrequireRealAGs = false;
            if (DEBUG_INFO) Debug.Print("Changed INIrequireRealAGs to " + INIrequireRealAGs.ToString());
        }
        private void checkBoxRemoveIdentifiedPeaks_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRemoveIdentifiedPeaks.Checked) INIremoveIdentifiedPeaks = true; else INIremoveIdentifiedPeaks = false;
            if (DEBUG_INFO) Debug.Print("Changed INIremoveIdentifiedPeaks to " + INIremoveIdentifiedPeaks.ToString());
        }

        private void checkBoxRemoveUnidentifiedPeaks_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRemoveUnidentifiedPeaks.Checked) INIremoveUnidentifiedLibraryPeaks = true; else INIremoveUnidentifiedLibraryPeaks = false;
            if (DEBUG_INFO) Debug.Print("Changed INIremoveUnidentifiedLibraryPeaks to " + INIremoveUnidentifiedLibraryPeaks.ToString());
        }


        private void txtMedium_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            if (!VetKeyStroke("0123456789", KeyChar)) e.Handled = true;

        }

        /// <summary>
        /// Non-numeric text, including an empty box, leaves the previous INImediumConfidence in
        /// place.
        /// </summary>
        private void txtMedium_TextChanged(object sender, EventArgs e)
        {
            textBox_Numeric_TextChanged(sender, e);
            if (IsNumeric(txtMedium.Text)) INImediumConfidence = Convert.ToSingle(txtMedium.Text);
        }

        private void txtHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            if (!VetKeyStroke("0123456789", KeyChar)) e.Handled = true;
        }

        private void txtHigh_TextChanged(object sender, EventArgs e)
        {
            textBox_Numeric_TextChanged(sender, e);
            if (IsNumeric(txtHigh.Text)) INIhighConfidence = Convert.ToSingle(txtHigh.Text);
        }



        private void textConfidenceInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            if (!VetKeyStroke("0123456789" + decimalCharacter, KeyChar)) e.Handled = true;
        }

        private void textConfidenceInterval_TextChanged(object sender, EventArgs e)
        {
            textBox_Numeric_TextChanged(sender, e);
            if (IsNumeric(textConfidenceInterval.Text)) INIconfidenceInterval = Convert.ToSingle(textConfidenceInterval.Text);
        }

        private void txtSpecialDiagnosticAnalysis_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            if (!VetKeyStroke("0123456789", KeyChar)) e.Handled = true;
        }

        private void txtSpecialDiagnosticAnalysis_TextChanged(object sender, EventArgs e)
        {
            textBox_Numeric_TextChanged(sender, e);
            // Only text that IsWhole accepts is converted, so "7" stores 7, while "-1" or "1.5"
            // turn nothing red but keep the old value.
            if (IsWhole(txtSpecialDiagnosticAnalysis.Text)) INIspecialDiagnosticAnalysis = Convert.ToInt32(txtSpecialDiagnosticAnalysis.Text);
        }
        /// <summary>
        /// Stores the chosen path directly and also shows it. The TextChanged handler then writes
        /// the same path again.
        /// </summary>
        private void Button_SelectEfficiency_Click(object sender, EventArgs e)
        {
            try
            {
                // Set up openFileDialog1
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                
                openFileDialog1.Filter = "Text Files (*.txt)|*.txt|" + "Efficiency Files (*.eff)|*.eff|" + "All Files (*.*)|*.*";

                openFileDialog1.Title = "Open an efficiency file...";

                openFileDialog1.InitialDirectory = Output.AddAnalysisDataPath(string.Empty);

                // Show the openFileDialog1
                DialogResult result = openFileDialog1.ShowDialog();
               
                // Cancel Button was pressed
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //open the file and update fields
                INIefficiency_File = openFileDialog1.FileName;
                txtEfficiencyFile.Text = openFileDialog1.FileName;
                
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Select Efficiency File Error");
            }
        }

        private void TxtEfficiencyFile_TextChanged(object sender, EventArgs e)
        {
             
            // This runs on each keystroke and stores the typed text unchanged.
            INIefficiency_File = txtEfficiencyFile.Text;
        }
        private void checkBoxRelativeEfficiencyData_CheckedChanged(object sender, EventArgs e)
        {
             if (checkBoxRelativeEfficiencyData.Checked) INIrelativeEfficiencyData = true; else INIrelativeEfficiencyData = false;
            if (DEBUG_INFO) Debug.Print("Changed INIrelativeEfficiencyData to " + INIrelativeEfficiencyData.ToString());
        }

        /// <summary>
        /// Stores the full path chosen in the dialog. Text typed into the box, such as a name
        /// starting with '@', is stored exactly as typed by TxtLibraryFile_TextChanged.
        /// </summary>
        private void ButtonSelectDataLibrary_Click(object sender, EventArgs e)
        {
            try
            {
                // Set up openFileDialog1
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                
                openFileDialog1.Filter = "Text Files (*.txt)|*.txt|" + "Library Files (*.lib)|*.lib|" + "All Files (*.*)|*.*";

                openFileDialog1.Title = "Open a data library file...";

                openFileDialog1.InitialDirectory = Output.AddAnalysisDataPath(string.Empty);

                // Show the openFileDialog1
                DialogResult result = openFileDialog1.ShowDialog();
               
                // Cancel Button was pressed
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                //open the file and update fields
                INIlibrary_File = openFileDialog1.FileName;
                txtLibraryFile.Text = openFileDialog1.FileName;
               
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Select Library File Error");
            }
        }

        private void TxtLibraryFile_TextChanged(object sender, EventArgs e)
        {
            INIlibrary_File = txtLibraryFile.Text;
        }
        #endregion

        #region "IsNumberic" // part of code folding
        /// <summary>
        /// Converts the argument to a string (null gives an empty string, which fails) and tries to
        /// parse it as a double in the invariant culture with NumberStyles.Number. That style
        /// allows surrounding spaces, a leading or trailing sign, '.' as the decimal point and ','
        /// as a thousands separator, but not exponents. Callers then convert with the current
        /// culture.
        /// </summary>
        public static Boolean IsNumeric(Object Expression)
        {
            Boolean parseResult;
            double retNum;

            parseResult = Double.TryParse(Convert.ToString(Expression),
                System.Globalization.NumberStyles.Number,
             NumberFormatInfo.InvariantInfo,
               out retNum);

            return parseResult;
        }
        #endregion


        /// <summary>
        /// This handler is shared by txtEnergy and the other numeric text box handlers. The sender
        /// is cast to Control and painted white when IsNumeric accepts its text and red otherwise,
        /// so an empty box shows red.
        /// </summary>
        private void textBox_Numeric_TextChanged(object sender, EventArgs e)
        {
            Control a = (Control)sender;
            if (IsNumeric(a.Text)) a.BackColor = System.Drawing.Color.White;
            else a.BackColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Accepts text that IsNumeric accepts and that contains no '.' and no '-'. For example,
        /// "12" gives true, while "1.5" and "-3" give false.
        /// </summary>
        private static Boolean IsWhole(Object Expression)
        {
            if (IsNumeric(Expression))
            {
                if (Convert.ToString(Expression).Contains(".") || Convert.ToString(Expression).Contains("-")) return false;
                else return true;
            }
            else return false;

        }
    }
}
