using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NPlot;
using MCAIOx;
using SegreChart;

namespace SpectrumViewer
{
    /// <summary>
    /// Start-up of the main window: constructor, Load and Closing, the Open and New menu items, and
    /// the state the other partial files share.
    /// </summary>
    public partial class Frm_SpectrumViewer : Form
    {
        /// <summary>
        /// Folder of the settings and data files, set in Load:
        /// ApplicationData/Example Nuclear Software/SpectrumViewer/ProductName.
        /// </summary>
        public static string AppDataPath = string.Empty;
        /// <summary>
        /// The spectrum file named on the command line, or "" when there is none (never null).
        /// </summary>
        public static string CommandLineArg = string.Empty;

        // Licence state: a copy that is not registered starts as the evaluation version. Only a
        // successful Help > Software Registration clears EvaluationVersion.
        public static bool EvaluationVersion = true;
        private bool Limited = false;
        private bool Analysis = false;
        private uint Registration = 0;
        private string RegistrationPath = string.Empty;
        private bool enableCrypto = false;
        private string bs = Application.ProductName;

        // Settings kept in the INI file.
        public static string SavedDisplayName;
        public static bool ChannelByChannel = true;
        public static bool DisplayByEnergy = true;
        public static bool ShowEnergyFlags = true;
        public static string ShapeParameterSource = string.Empty;
        public static float PeakScanSigma { get { return m_PeakSearchSigma; } set { m_PeakSearchSigma = value; } }
        public static float PeakFilterWidthMultiplyer { get { return m_PeakFilterWidthMultiplyer; } set { m_PeakFilterWidthMultiplyer = value; } }

        // Display scale factors; PrepareData sets their reset values.
        private float backgroundMultiplier = -1f;
        private float referenceMultiplier = 1.001f;
        private double referenceOffsetMultiplier = 1.0;
        private double globalMaxMultiplier = 1.0;
        private bool X_Axis_Channels = false;
        private int nGridType = 0;

        // Marker lines: one list of "energy [tag]" lines per combo item, and the lines of the
        // selected item.
        private List<List<string>> calibrationEnergyLines;
        private List<List<string>> isotopeEnergyLines;
        private List<float> calibrationPeakList;
        private List<string> calibrationYieldList;
        private List<float> isotopePeakList;
        private List<string> isotopeYieldList;

        private NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection rubberBandZoom = new NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection();
        private NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag horizontalDrag = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalDrag();
        private NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag verticalDrag = new NPlot.Windows.PlotSurface2D.Interactions.VerticalDrag();
        private NPlot.Windows.PlotSurface2D.Interactions.AxisDrag axisDrag = new NPlot.Windows.PlotSurface2D.Interactions.AxisDrag(true);
        private NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline verticalGuide = new NPlot.Windows.PlotSurface2D.Interactions.VerticalGuideline();
        private NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline horizontalGuide = new NPlot.Windows.PlotSurface2D.Interactions.HorizontalGuideline();

        public Frm_SpectrumViewer()
        {
            InitializeComponent();

            // Right mouse click menu; the evaluation version loses the five items from index 2 on,
            // as in frm_MDA and frm_InteractiveFit.
            plotSurface.RightMenu = new NPlot.Windows.PlotSurface2D.PlotContextMenu();
            if (EvaluationVersion)
            {
                NPlot.Windows.PlotSurface2D.PlotContextMenu pt = new NPlot.Windows.PlotSurface2D.PlotContextMenu();
                pt.MenuItems.RemoveRange(2, 5);
                pt.SetMenuItems(pt.MenuItems);
                plotSurface.RightMenu = pt;
            }

            calibrationEnergyLines = new List<List<string>>();
            isotopeEnergyLines = new List<List<string>>();
            calibrationPeakList = new List<float>();
            calibrationYieldList = new List<string>();
            isotopePeakList = new List<float>();
            isotopeYieldList = new List<string>();

            printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
        }

        private void frm_SpectrumViewer_Load(object sender, EventArgs e)
        {
            string strIniFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            AppDataPath = Path.Combine(strIniFilePath, "Example Nuclear Software", "SpectrumViewer", Application.ProductName);
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            RegistrationPath = Path.Combine(AppDataPath, Application.ProductName + ".reg");
            // The INI path must be set before INI.Read, which loads the saved settings.
            INI.Path = Path.Combine(AppDataPath, Application.ProductName + ".ini");
            INI.Read();

            if (ScreenUtils.DisplayName == null)
                ScreenUtils.DisplayName = SavedDisplayName;
            ScreenUtils.SetScreen(this);

            // The saved subtraction mode and X axis are shown on their menus.
            menuItemChannel.Checked = ChannelByChannel;
            menuItemEnergy.Checked = !ChannelByChannel;
            menuItemXaxisEnergy.Checked = DisplayByEnergy;
            menuItemXaxisChannels.Checked = !DisplayByEnergy;

            LoadSourceLines(Path.Combine(AppDataPath, "Calibration Lines.txt"), comboBoxCalibrationSources, calibrationEnergyLines);
            LoadSourceLines(Path.Combine(AppDataPath, "Isotope Lines.txt"), comboBoxIsotopeSources, isotopeEnergyLines);

            string m = "";
            if (!NuclideID.LoadLibrary(ref m, NuclideID.NID_LibraryName))
                MessageBox.Show(m, "NID Library Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (CommandLineArg.Length > 0)
                openFileNow(CommandLineArg, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
        }

        /// <summary>
        /// Reads a marker-line file into a combo box and its line lists. A line that starts with a
        /// letter names a source (a new combo item and a new list); the "energy [tag]" lines that
        /// follow are its lines. A line that starts with "-" is a separator item with no list. Blank
        /// lines and lines starting with "#" are skipped.
        /// </summary>
        private static void LoadSourceLines(string fileName, ComboBox combo, List<List<string>> energyLines)
        {
            if (!File.Exists(fileName))
                return;
            List<string> lines = null;
            foreach (string text in File.ReadAllLines(fileName))
            {
                string line = text.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("-"))
                {
                    combo.Items.Add(line);
                }
                else if (Char.IsLetter(line[0]))
                {
                    combo.Items.Add(line);
                    lines = new List<string>();
                    energyLines.Add(lines);
                }
                else if (lines != null)
                {
                    lines.Add(line);
                }
            }
        }

        private void frm_SpectrumViewer_Closing(object sender, CancelEventArgs e)
        {
            SavedDisplayName = Screen.FromControl(this).DeviceName;
            INI.Write(false);
        }

        private void menuItemOpenSpectrum_Click(object sender, EventArgs e)
        {
            openSpectrumFile(MCAIOx.Spectrum_IO.SpectrumType.spectrum);
        }

        private void menuItemOpenBkg_Click(object sender, EventArgs e)
        {
            openSpectrumFile(MCAIOx.Spectrum_IO.SpectrumType.background);
        }

        private void menuItemOpenRef_Click(object sender, EventArgs e)
        {
            openSpectrumFile(MCAIOx.Spectrum_IO.SpectrumType.reference);
        }

        /// <summary>
        /// Asks for one spectrum file and opens it as the given type, as a drop on its panel does.
        /// The chosen file type is kept for the next dialog and in the INI file.
        /// </summary>
        private void openSpectrumFile(MCAIOx.Spectrum_IO.SpectrumType specType)
        {
            openFileDialog.Filter = MCAIOx.Spectrum_IO.InputFileFilter();
            openFileDialog.FilterIndex = MCAIOx.Spectrum_IO.InputFileFilterIndex;
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            MCAIOx.Spectrum_IO.InputFileFilterIndex = openFileDialog.FilterIndex;
            openFileNow(openFileDialog.FileName, specType);
        }

        /// <summary>
        /// File > New: drops the primary, background and reference spectra and their peaks, and
        /// returns the window to its state before the first spectrum was opened.
        /// </summary>
        private void menuItemNew_Click(object sender, EventArgs e)
        {
            primaryData = new MCAIOx.ST_DATA();
            backgroundData = new MCAIOx.ST_DATA();
            referenceData = new MCAIOx.ST_DATA();
            if (frm_PeakInformation.peaks != null)
                frm_PeakInformation.peaks.Clear();
            foundPeaks = null;

            Text = "Spectrum Viewer";
            textBoxSpectrum.Text = "Drop Primary Spectrum Here";
            textBoxBackground.Text = "Drop Background Spectrum Here";
            textBoxReference.Text = "Drop Reference Spectrum Here";
            textBoxPrimarySpectrum.Text = string.Empty;
            buttonPrimaryUp.Enabled = false;
            buttonPrimaryDn.Enabled = false;
            buttonClearBackground.Enabled = false;
            buttonClearReference.Enabled = false;
            vScrollBarReferenceOffset.Visible = false;
            menuItemNew.Visible = false;
            menuItem7.Visible = false;
            menuItemSubtractBackgroundSpectrum.Checked = false;
            menuItemDisplayPeakRegions.Checked = false;
            foreach (MenuItem item in new MenuItem[] { menuItemSpectrumComponent, menuItemSaveAs,
                menuItemOpenBkg, menuItemCloseBkg, menuItemOpenRef, menuItemCloseRef,
                menuItemSpectrumAnalysis, menuItemAnalysisOptions, menuItemEdit,
                menuItemBackgroundSpectrum, menuItemReferenceSpectrum, menuItemCalibration,
                menuItemPeakScanExecute, menuItemPeakReport })
            {
                item.Enabled = false;
            }
            plotSurface.Clear();
            plotSurface.Refresh();
        }
    }
}
