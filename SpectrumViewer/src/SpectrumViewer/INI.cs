/*
 * Keeps the application's saved settings in an INI file at the static Path, copying values into
 * static members of other forms and of the analysis and plotting options. Read first assigns
 * built-in defaults and then overrides them from the "Parameters" section. It repeats this
 * defaults-then-override pattern for the Analysis_Parameters, NuclideID_Options and
 * Plotting_Options sections, each with its own reader and error handling. Write goes the other
 * way: it stores the current values as text in "Parameters" and saves, then, when ZAGauss_IO is
 * true and the call is not an export, opens Path again and writes the other three sections. Path
 * must be set before either call.
 */
using System;
using System.Drawing;
using System.IO;
using IniFile;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace SpectrumViewer
{
	/// <summary>
	/// Static-only holder; the private constructor below stops instantiation, so all access goes
	/// through the static members. Values round-trip as text: Write formats them with ToString
	/// (ToArgb for colors), and Read parses them with the matching Convert method, both under the
	/// current culture.
	/// </summary>
	public class INI
    {


        /// <summary>
        /// Backing field for Path. It starts as null, so Path must be assigned before Read or
        /// Write, because every reader and both Save calls use it.
        /// </summary>
        private static string m_Path;
        /// <summary>
        /// Starts as false, so Write skips the three ZA_Gauss sections until a caller sets
        /// ZAGauss_IO. Read does not check this flag and always tries to load those sections.
        /// </summary>
        private static bool m_ZAGauss_IO = false;
        private INI() { /* Prevent instantiating. This class only provides data */ }

        /// <summary>
        /// Path to .INI file
        /// </summary>
        public static string Path { get { return m_Path; } set { m_Path = value; } }

        /// <summary>
        /// I/O for Analysis_Parameters, NuclideID_Options and Plotting_Options (From ZA_Gauss).
        /// These sections are only written when this is true and the write is not an export.
        /// </summary>
        public static bool ZAGauss_IO { get { return m_ZAGauss_IO; } set { m_ZAGauss_IO = value; } }

        /// <summary>
        /// Reset to default, then read the values stored in the .INI file
        /// </summary>
        public static void Read()
        {
            // Defaults are assigned before the file is opened. Any key that is missing from the
            // file, or left unread because parsing stopped early, keeps a known value. The saved
            // display name falls back to the primary screen's device name.
            Frm_SpectrumViewer.SavedDisplayName = Screen.PrimaryScreen.DeviceName;
            // The two filter indexes are stored under the keys "InputFormat" and "OutputFormat",
            // not under their property names; both default to 2.
            MCAIOx.Spectrum_IO.InputFileFilterIndex = 2;
            MCAIOx.Spectrum_IO.OutputFileFilterIndex = 2;
            // The default library file sits in the application data folder; Path.Combine adds the
            // separator between the folder and the file name.
            NuclideID.NID_LibraryName = System.IO.Path.Combine(Frm_SpectrumViewer.AppDataPath, "Nuclide ID Lib.txt");
            NuclideID.SearchWindow = 2;
            Frm_SpectrumViewer.PeakScanSigma = 5;
            Frm_SpectrumViewer.PeakFilterWidthMultiplyer = 1;
            // ShowEnergyFlags gets no default here, so when its key is absent it keeps whatever
            // value it already had before Read.
            Frm_SpectrumViewer.ChannelByChannel = true;
            Frm_SpectrumViewer.DisplayByEnergy = true;
            frm_PeakInformation.MDA_Method = "Lower Limit of Detection";
            // Color.FromArgb takes alpha, red, green and blue in that order; an alpha of 255 makes
            // each default color fully opaque.
            frm_ColorPicker.PlotBackgroundColor = Color.FromArgb(255, 0, 0, 64);
            frm_ColorPicker.PrimaryLineColor = Color.FromArgb(255, 28, 244, 244);
            frm_ColorPicker.PeaksLineColor = Color.FromArgb(255, 244, 244, 24);
            frm_ColorPicker.BackgroundLineColor = Color.FromArgb(255, 60, 90, 230);
            frm_ColorPicker.ReferenceLineColor = Color.FromArgb(255, 255, 0, 0);
            frm_ColorPicker.MajorGridLineColor = Color.FromArgb(255, 128, 128, 128);
            frm_ColorPicker.MinorGridLineColor = Color.FromArgb(255, 211, 211, 211);
            // All six line widths default to 1 and are stored as whole numbers.
            frm_ColorPicker.PrimaryLineWidth = 1;
            frm_ColorPicker.PeaksLineWidth = 1;
            frm_ColorPicker.BackgroundLineWidth = 1;
            frm_ColorPicker.ReferenceLineWidth = 1;
            frm_ColorPicker.MajorGridLineWidth = 1;
            frm_ColorPicker.MinorGridLineWidth = 1;

            // One try covers opening the file and the whole loop. Any exception, such as an item
            // without '=' or text that does not parse, goes to the handler below. Items after the
            // failing one are not applied, but items before it keep their new values.
            try
            {
                // A new reader is built for this section, for each later section and for each
                // write; no reader is shared between them.
                IniFileReader Reader = new IniFileReader(Path, true);

                // Read the values under the "Parameters" section of the (ini) file.
                StringCollection Items = Reader.AllItemsInSection("Parameters");

                // A null collection means there is nothing to read, and the defaults above stay in
                // place.
                if (Items != null)
                {
                    // Items are applied in file order, so if a key appears twice, the later item's
                    // value overwrites the earlier one.
                    foreach (string Item in Items)
                    {
                        string s = Item;
                        // Each item is expected in the form key=value, and only the first '='
                        // splits it. For example, "PeakScanSigma=5" gives x = 13, var
                        // "PeakScanSigma" and value "5", while "a=b=c" gives var "a" and value
                        // "b=c". An item with no '=' gives x = -1, and Substring(0, -1) throws
                        // ArgumentOutOfRangeException.
                        int x = s.IndexOf("=");
                        string var= s.Substring(0,x);
                        string value = s.Substring(x+1);
                        // Keys must match the case labels exactly, including letter case. There is
                        // no default case, so unknown keys are ignored.
                        switch (var)
                        {
                            case "LastDisplay":
                                Frm_SpectrumViewer.SavedDisplayName = value;
                                break;
                            case "PeakScanLibrary":
                                // Convert.ToString on a string returns the same text, so the
                                // library path is used exactly as stored; unlike the default, it
                                // is not combined with the data folder.
                                NuclideID.NID_LibraryName = Convert.ToString(value);
                                break;
                            case "NIDsearchWindow":
                                // Numbers are parsed with the current culture, which matches how
                                // Write formats them with ToString. A file therefore reads back as
                                // written only under a culture with the same decimal separator.
                                NuclideID.SearchWindow = Convert.ToDouble(value);
                                break;
                            case "PeakScanSigma":
                                Frm_SpectrumViewer.PeakScanSigma = Convert.ToSingle(value);
                                break;
                            case "PeakFilterWidthMultiplyer":
                                Frm_SpectrumViewer.PeakFilterWidthMultiplyer = Convert.ToSingle(value);
                                break;
                            case "InputFormat":
                                MCAIOx.Spectrum_IO.InputFileFilterIndex = Convert.ToInt32(value);
                                break;
                            case "OutputFormat":
                                MCAIOx.Spectrum_IO.OutputFileFilterIndex = Convert.ToInt32(value);
                                break;
                            case "SubtractChannelbyChannel":
                                // Convert.ToBoolean accepts "True" or "False" in any letter case,
                                // which is what bool.ToString produces in Write. Any other text
                                // throws FormatException and ends the loop.
                                Frm_SpectrumViewer.ChannelByChannel = Convert.ToBoolean(value);
                                break;
                            case "ShowEnergyFlags":
                                Frm_SpectrumViewer.ShowEnergyFlags = Convert.ToBoolean(value);
                                break;
                            case "DisplayByEnergy":
                                Frm_SpectrumViewer.DisplayByEnergy = Convert.ToBoolean(value);
                                break;
                            case "MDA_Method":
                                frm_PeakInformation.MDA_Method = Convert.ToString(value);
                                break;
                            case "PlotBackgroundColor":
                                // Colors are stored as the signed 32-bit ARGB integer from ToArgb.
                                // For example, opaque red (255, 255, 0, 0) is 0xFFFF0000, written
                                // as "-65536", and Color.FromArgb(-65536) restores the same alpha,
                                // red, green and blue.
                                frm_ColorPicker.PlotBackgroundColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "PrimaryLineColor":
                                frm_ColorPicker.PrimaryLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "PeaksLineColor":
                                frm_ColorPicker.PeaksLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "BackgroundLineColor":
                                frm_ColorPicker.BackgroundLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "ReferenceLineColor":
                                frm_ColorPicker.ReferenceLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "MajorGridLineColor":
                                frm_ColorPicker.MajorGridLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "MinorGridLineColor":
                                frm_ColorPicker.MinorGridLineColor = Color.FromArgb(Convert.ToInt32(value));
                                break;
                            case "PrimaryLineWidth":
                                // Widths must be whole numbers; text such as "1.5" makes
                                // Convert.ToInt32 throw FormatException.
                                frm_ColorPicker.PrimaryLineWidth=Convert.ToInt32(value);
                                break;
                            case "PeaksLineWidth":
                                frm_ColorPicker.PeaksLineWidth = Convert.ToInt32(value);
                                break;
                            case "BackgroundLineWidth":
                                frm_ColorPicker.BackgroundLineWidth = Convert.ToInt32(value);
                                break;
                            case "ReferenceLineWidth":
                                frm_ColorPicker.ReferenceLineWidth = Convert.ToInt32(value);
                                break;
                            case "MajorGridLineWidth":
                                frm_ColorPicker.MajorGridLineWidth = Convert.ToInt32(value);
                                break;
                            case "MinorGridLineWidth":
                                frm_ColorPicker.MinorGridLineWidth = Convert.ToInt32(value);
                                break;
                                                              
                        }
                    }
                }
            }
            catch (Exception f)
            {
                // Only errors from the Parameters section go to this shared handler; the three
                // later sections write their errors to the console instead.
                MCAIOx.Err.HandleException("INI Read", f);
            }



            #region Public ZAGauss Defaults

            // These defaults are assigned after the Parameters read, whatever its outcome, and
            // before the three sections are read, so each key the file lacks keeps the value set
            // here.
            BrivaNix.AnalysisOptions.INIfwDetectorType = 0;
            BrivaNix.AnalysisOptions.INIfwZero = (float)0.6484;
            BrivaNix.AnalysisOptions.INIfwSlope = (float)0.01268;
            BrivaNix.AnalysisOptions.INIfwQuad = (float)0.000724;

            BrivaNix.AnalysisOptions.INIautoCalibrate = false;
            BrivaNix.AnalysisOptions.INIsubtractInternalBackground = false;
            BrivaNix.AnalysisOptions.INIconvoluteRawData = true;

            BrivaNix.AnalysisOptions.INIsearchWindow = (float)0.4;
            BrivaNix.AnalysisOptions.INIsensitivity = 3;
            BrivaNix.AnalysisOptions.INIlowerEndPoint = 0;
            BrivaNix.AnalysisOptions.INIupperEndPoint = 0;
            BrivaNix.AnalysisOptions.INIminimumPeakEnergy = 40;

            BrivaNix.AnalysisOptions.INIsumSinglets = true;
            BrivaNix.AnalysisOptions.INInonLinearMultipletFits = true;
            BrivaNix.AnalysisOptions.INImakeSystemBackground = false;

            BrivaNix.AnalysisOptions.INIautoCalibration_File = string.Empty;
            BrivaNix.AnalysisOptions.INIsystemBackground_File = string.Empty;
            BrivaNix.AnalysisOptions.INIefficiency_File = string.Empty;
            BrivaNix.AnalysisOptions.INIuseDefaultGammaPath = true;
            // The default library is a bare file name, unlike NID_LibraryName above, which is
            // combined with AppDataPath.
            BrivaNix.AnalysisOptions.INIlibrary_File = "SORIS_Lib.txt";

            BrivaNix.AnalysisOptions.INIperformNuclideID = true;
            BrivaNix.AnalysisOptions.IniCI_Infomation = true;
            BrivaNix.AnalysisOptions.INIupperLimits = false;
            BrivaNix.AnalysisOptions.INImdaLimits = false;
            BrivaNix.AnalysisOptions.INIcalcEfficiency = false;

            BrivaNix.AnalysisOptions.INImakeSummaryFile = false;
            BrivaNix.AnalysisOptions.INIignoreHalfLive = false;
            BrivaNix.AnalysisOptions.INIignoreAGBranch = false;
            BrivaNix.AnalysisOptions.INIrequireRealAGs = true;
            BrivaNix.AnalysisOptions.INIremoveIdentifiedPeaks = true;
            BrivaNix.AnalysisOptions.INIremoveUnidentifiedLibraryPeaks = true;

            BrivaNix.AnalysisOptions.INIverboseOutput = false;

            // Read applies no range check to these three values, so any number that parses from
            // the file replaces 0.6, 50 or 85.
            BrivaNix.AnalysisOptions.INIconfidenceInterval = (float)0.6;
            BrivaNix.AnalysisOptions.INImediumConfidence = 50;
            BrivaNix.AnalysisOptions.INIhighConfidence = 85;

            BrivaNix.AnalysisOptions.INIrelativeEfficiencyData = true;
            BrivaNix.AnalysisOptions.INIspecialDiagnosticAnalysis = 0;
            
            // INIplotRawData has no case in the Plotting_Options read below, so after Read it is
            // always true.
            NPlotter.PlotForm.INIplotRawData = true;
            NPlotter.PlotForm.INIplotSmoothedData = true;
            NPlotter.PlotForm.INIplotFittedPeaks = false;
            NPlotter.PlotForm.INIplotIdentifiedPeaks = true;
            NPlotter.PlotForm.INIplotConvolute = true;

            #endregion



            #region ZAGauss_Analysis_Parameters

            // Each ZA_Gauss section opens its own reader inside its own try, so a failure in one
            // section does not stop the other sections from loading.
            try
            {
                IniFileReader Reader = new IniFileReader(Path, true);

                // Read the values under the "Analysis Parameters" section of the (ini) file.
                StringCollection Items = Reader.AllItemsInSection("Analysis_Parameters");
                
                if (Items != null)
                {
                    // The inner try catches parsing errors from the loop; the outer try catches
                    // errors from opening the reader or getting the section. In both cases the
                    // rest of this section keeps the defaults set above.
                    try
                    {
                        foreach (string Item in Items)
                        {
                            string s = Item;
                            // Items are split the same way as in Parameters; an item without '='
                            // throws here and is caught by the inner catch below.
                            int x = s.IndexOf("=");
                            string var = s.Substring(0, x);
                            string value = s.Substring(x + 1);
                            
                            // Keys that Write puts in this section but that have no case here, EoF
                            // and LastDisplay, are ignored.
                            switch (var)
                            {
                                case "fwDetectorType":
                                    BrivaNix.AnalysisOptions.INIfwDetectorType = Convert.ToInt32(value);
                                    break;
                                case "fwZero":
                                    // The fw values begin as float casts of double literals; Read
                                    // replaces each one only when its key is present and parses.
                                    BrivaNix.AnalysisOptions.INIfwZero = Convert.ToSingle(value);
                                    break;
                                case "fwSlope":
                                    BrivaNix.AnalysisOptions.INIfwSlope = Convert.ToSingle(value);
                                    break;
                                case "fwQuad":
                                    BrivaNix.AnalysisOptions.INIfwQuad = Convert.ToSingle(value);
                                    break;
                                
                                case "autoCalibrate":
                                    BrivaNix.AnalysisOptions.INIautoCalibrate = Convert.ToBoolean(value); 
                                    break;
                                case "convoluteRawData":
                                    BrivaNix.AnalysisOptions.INIconvoluteRawData = Convert.ToBoolean(value);
                                    break;
                                    
                                case "searchWindow":
                                    BrivaNix.AnalysisOptions.INIsearchWindow = Convert.ToSingle(value);
                                    break;
                                case "sensitivity":
                                    BrivaNix.AnalysisOptions.INIsensitivity = Convert.ToSingle(value);
                                    break;
                                case "lowerEndPoint":
                                    BrivaNix.AnalysisOptions.INIlowerEndPoint = Convert.ToSingle(value);
                                    break;
                                case "upperEndPoint":
                                    BrivaNix.AnalysisOptions.INIupperEndPoint = Convert.ToSingle(value);
                                    break;
                                case "minimumPeakEnergy":
                                    BrivaNix.AnalysisOptions.INIminimumPeakEnergy = Convert.ToSingle(value);
                                    break;

                                    
                                case "sumSinglets":
                                    BrivaNix.AnalysisOptions.INIsumSinglets = Convert.ToBoolean(value);
                                    break;
                                case "nonLinearMultipletFits":
                                    BrivaNix.AnalysisOptions.INInonLinearMultipletFits = Convert.ToBoolean(value);
                                    break;
                                case "makeSystemBackground":
                                    BrivaNix.AnalysisOptions.INImakeSystemBackground = Convert.ToBoolean(value);
                                    break;
                                case "subtractInternalBackground":
                                    BrivaNix.AnalysisOptions.INIsubtractInternalBackground = Convert.ToBoolean(value);
                                    break;
                                  
                                case "autoCalibration_File":
                                    // File names are taken as raw text with no conversion, so an
                                    // empty value in the file is stored as an empty string.
                                    BrivaNix.AnalysisOptions.INIautoCalibration_File = value;
                                    break;
                                case "systemBackground_File":
                                    BrivaNix.AnalysisOptions.INIsystemBackground_File = value;
                                    break;
                                case "efficiency_File":
                                    BrivaNix.AnalysisOptions.INIefficiency_File = value;
                                    break;
                                case "useDefaultGammaPath":
                                    BrivaNix.AnalysisOptions.INIuseDefaultGammaPath = Convert.ToBoolean(value);
                                    break;
                            }
                        }
                    }
                    catch (Exception f)
                    {
                        // Errors here are only written to the console and not rethrown, so Read
                        // goes on to the next section.
                        Console.WriteLine(f.Message, "INI:Read-F- String Collection items is null");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, "INI:Read-F-");
            }
            #endregion



            #region ZAGauss_NuclideID_Options

            try
            {
                IniFileReader Reader = new IniFileReader(Path, true);

                // This section name must match Section2 in Write for the stored values to be
                // found.
                StringCollection Items = Reader.AllItemsInSection("NuclideID_Options");

                if (Items != null)
                {
                    try
                    {
                        foreach (string Item in Items)
                        {
                            string s = Item;
                            int x = s.IndexOf("=");
                            string var = s.Substring(0, x);
                            string value = s.Substring(x + 1);
                            
                            switch (var)
                            {

                                case "library_File":
                                    BrivaNix.AnalysisOptions.INIlibrary_File = value;
                                    break;

                                case "performNuclideID":
                                    BrivaNix.AnalysisOptions.INIperformNuclideID = Convert.ToBoolean(value);
                                    break;
                                // The file key is "ci_Info" while the property is
                                // IniCI_Infomation; Write uses the same key, so the two stay
                                // paired.
                                case "ci_Info":
                                    BrivaNix.AnalysisOptions.IniCI_Infomation = Convert.ToBoolean(value);
                                    break;
                                case "upperLimits":
                                    BrivaNix.AnalysisOptions.INIupperLimits = Convert.ToBoolean(value);
                                    break;
                                case "mdaLimits":
                                    BrivaNix.AnalysisOptions.INImdaLimits = Convert.ToBoolean(value);
                                    break;
                                case "calcEfficiency":
                                    BrivaNix.AnalysisOptions.INIcalcEfficiency = Convert.ToBoolean(value);
                                    break;

                                case "makeSummaryFile":
                                    BrivaNix.AnalysisOptions.INImakeSummaryFile = Convert.ToBoolean(value);
                                    break;

                                // The file key is the plural "ignoreHalfLives" while the property
                                // is INIignoreHalfLive; Write uses the same spelling.
                                case "ignoreHalfLives":
                                    BrivaNix.AnalysisOptions.INIignoreHalfLive = Convert.ToBoolean(value);
                                    break;
                                case "ignoreAGBranch":
                                    BrivaNix.AnalysisOptions.INIignoreAGBranch = Convert.ToBoolean(value);
                                    break;
                                case "requireRealAGs":
                                    BrivaNix.AnalysisOptions.INIrequireRealAGs = Convert.ToBoolean(value);
                                    break;
                                case "removeIdentifiedPeaks":
                                    BrivaNix.AnalysisOptions.INIremoveIdentifiedPeaks = Convert.ToBoolean(value);
                                    break;
                                case "removeUnidentifiedLibraryPeaks":
                                    BrivaNix.AnalysisOptions.INIremoveUnidentifiedLibraryPeaks = Convert.ToBoolean(value);
                                    break;
                                    
                                case "verboseOutput":
                                    BrivaNix.AnalysisOptions.INIverboseOutput = Convert.ToBoolean(value);
                                    break;

                                // These single-precision values follow the same current-culture
                                // parsing as the Parameters section.
                                case "confidenceInterval":
                                    BrivaNix.AnalysisOptions.INIconfidenceInterval = Convert.ToSingle(value);
                                    break;
                                case "mediumConfidence":
                                    BrivaNix.AnalysisOptions.INImediumConfidence = Convert.ToSingle(value);
                                    break;
                                case "highConfidence":
                                    BrivaNix.AnalysisOptions.INIhighConfidence = Convert.ToSingle(value);
                                    break;
                                case "relativeEfficiencyData":
                                    BrivaNix.AnalysisOptions.INIrelativeEfficiencyData = Convert.ToBoolean(value);
                                    break;
                                case "specialDiagnosticAnalysis":
                                    // This is an integer option; a value such as "0.5" makes
                                    // Convert.ToInt32 throw, which ends this section's loop.
                                    BrivaNix.AnalysisOptions.INIspecialDiagnosticAnalysis = Convert.ToInt32(value);
                                    break;
                            }
                        }
                    }
                    catch (Exception f)
                    {
                        Console.WriteLine(f.Message,"INI:Read-F- String Collection items is null");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message,"INI:Read-F-");
            }

            #endregion


            #region Plotting_Options

            try
            {
                IniFileReader Reader = new IniFileReader(Path, true);

                // Only the four plotting keys below are read; any other key in this section is
                // ignored.
                StringCollection Items = Reader.AllItemsInSection("Plotting_Options");

                if (Items != null)
                {
                    try
                    {
                        foreach (string Item in Items)
                        {
                            string s = Item;
                            int x = s.IndexOf("=");
                            string var = s.Substring(0, x);
                            string value = s.Substring(x + 1);
                            
                            switch (var)
                            {
                                
                                case "plotSmoothedData":
                                    NPlotter.PlotForm.INIplotSmoothedData = Convert.ToBoolean(value);
                                    break;
                               
                                case "plotFittedPeaks":
                                    NPlotter.PlotForm.INIplotFittedPeaks = Convert.ToBoolean(value);
                                    break;
                                case "plotIdentifiedPeaks":
                                    NPlotter.PlotForm.INIplotIdentifiedPeaks = Convert.ToBoolean(value);
                                    break;
                                case "plotConvolute":
                                    NPlotter.PlotForm.INIplotConvolute = Convert.ToBoolean(value);
                                    break;
                            }
                        }
                    }
                    catch (Exception f)
                    {
                        Console.WriteLine(f.Message, "INI:Read-F- String Collection items is null");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, "INI:Read-F-");
            }

            #endregion



        }

        
        /// <summary>
        /// Save data into .INI file
        /// </summary>
        public static void Write(bool Export)
        {
            // Writing the Parameters section has its own try. Any exception before Save, such as
            // calling ToString on a null MDA_Method, jumps to the handler, and nothing from this
            // section is saved.
            try
            {
                // Values are set on this reader with SetIniValue and written by the Save below;
                // OutputFilename points that Save at Path.
                IniFileReader Reader = new IniFileReader(Path, true);

                string Section1 = "Parameters";
                // Each key here must equal a case label in Read's Parameters switch, because keys
                // are matched exactly.
                Reader.SetIniValue(Section1, "LastDisplay", Frm_SpectrumViewer.SavedDisplayName);
                Reader.SetIniValue(Section1, "PeakScanLibrary", NuclideID.NID_LibraryName);
                // Numbers are formatted with ToString under the current culture, the same culture
                // Read parses them with.
                Reader.SetIniValue(Section1, "NIDsearchWindow", NuclideID.SearchWindow.ToString());
                Reader.SetIniValue(Section1, "PeakScanSigma", Frm_SpectrumViewer.PeakScanSigma.ToString());
                Reader.SetIniValue(Section1, "PeakFilterWidthMultiplyer", Frm_SpectrumViewer.PeakFilterWidthMultiplyer.ToString());
                Reader.SetIniValue(Section1, "InputFormat", MCAIOx.Spectrum_IO.InputFileFilterIndex.ToString());
                Reader.SetIniValue(Section1, "OutputFormat", MCAIOx.Spectrum_IO.OutputFileFilterIndex.ToString());
                // Booleans are written as "True" or "False", which Convert.ToBoolean accepts in
                // Read.
                Reader.SetIniValue(Section1, "SubtractChannelbyChannel", Frm_SpectrumViewer.ChannelByChannel.ToString());
                Reader.SetIniValue(Section1, "ShowEnergyFlags", Frm_SpectrumViewer.ShowEnergyFlags.ToString());
                Reader.SetIniValue(Section1, "DisplayByEnergy", Frm_SpectrumViewer.DisplayByEnergy.ToString());
                Reader.SetIniValue(Section1, "MDA_Method", frm_PeakInformation.MDA_Method.ToString());
                // Colors are stored as their signed ARGB integers, the form that Read turns back
                // into a Color with Color.FromArgb(int).
                Reader.SetIniValue(Section1, "PlotBackgroundColor", frm_ColorPicker.PlotBackgroundColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "PrimaryLineColor", frm_ColorPicker.PrimaryLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "PeaksLineColor", frm_ColorPicker.PeaksLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "BackgroundLineColor", frm_ColorPicker.BackgroundLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "ReferenceLineColor", frm_ColorPicker.ReferenceLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "MajorGridLineColor", frm_ColorPicker.MajorGridLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "MinorGridLineColor", frm_ColorPicker.MinorGridLineColor.ToArgb().ToString());
                Reader.SetIniValue(Section1, "PrimaryLineWidth", frm_ColorPicker.PrimaryLineWidth.ToString());
                Reader.SetIniValue(Section1, "PeaksLineWidth", frm_ColorPicker.PeaksLineWidth.ToString());
                Reader.SetIniValue(Section1, "BackgroundLineWidth", frm_ColorPicker.BackgroundLineWidth.ToString());
                Reader.SetIniValue(Section1, "ReferenceLineWidth", frm_ColorPicker.ReferenceLineWidth.ToString());
                Reader.SetIniValue(Section1, "MajorGridLineWidth", frm_ColorPicker.MajorGridLineWidth.ToString());
                Reader.SetIniValue(Section1, "MinorGridLineWidth", frm_ColorPicker.MinorGridLineWidth.ToString());


                // Setting OutputFilename to Path makes Save target the same file this reader was
                // opened on.
                Reader.OutputFilename = Path;
                Reader.Save();
            }
            catch (Exception Ex)
            {
                // Errors here go to the same shared handler that Read uses for the Parameters
                // section.
                MCAIOx.Err.HandleException("INI Write", Ex);
            }

            #region ZA_Gauss_Options

            // The three ZA_Gauss sections are written only when ZAGauss_IO is true and this call
            // is not an export. For example, Write(true) stores only the Parameters section even
            // when ZAGauss_IO is true.
            if (ZAGauss_IO && Export==false)
            {
                try
                {

                    bool EoF;
                    // A second reader is created on Path after the first Save, and its own Save at
                    // the end also targets Path, so the file is saved twice when this branch runs.
                    IniFileReader Reader = new IniFileReader(Path, true);

                    string Section1 = "Analysis_Parameters";
                    // EoF is always true here and is written as "True" into both
                    // Analysis_Parameters and NuclideID_Options; Read has no case for it.
                    EoF = true;
                    // LastDisplay is also copied into Analysis_Parameters, but Read takes it only
                    // from the Parameters section.
                    Reader.SetIniValue(Section1, "LastDisplay", Frm_SpectrumViewer.SavedDisplayName);
                    Reader.SetIniValue(Section1, "EoF", EoF.ToString());

                    // Each key here matches a case in Read's Analysis_Parameters switch and takes
                    // its value from the same property that Read fills.
                    Reader.SetIniValue(Section1, "fwDetectorType", BrivaNix.AnalysisOptions.INIfwDetectorType.ToString());
                    Reader.SetIniValue(Section1, "fwZero", BrivaNix.AnalysisOptions.INIfwZero.ToString());
                    Reader.SetIniValue(Section1, "fwSlope", BrivaNix.AnalysisOptions.INIfwSlope.ToString());
                    Reader.SetIniValue(Section1, "fwQuad", BrivaNix.AnalysisOptions.INIfwQuad.ToString());
                    
                    Reader.SetIniValue(Section1, "autoCalibrate", BrivaNix.AnalysisOptions.INIautoCalibrate.ToString());
                    Reader.SetIniValue(Section1, "convoluteRawData", BrivaNix.AnalysisOptions.INIconvoluteRawData.ToString());
                    
                    Reader.SetIniValue(Section1, "searchWindow", BrivaNix.AnalysisOptions.INIsearchWindow.ToString());
                    Reader.SetIniValue(Section1, "sensitivity", BrivaNix.AnalysisOptions.INIsensitivity.ToString());
                    Reader.SetIniValue(Section1, "lowerEndPoint", BrivaNix.AnalysisOptions.INIlowerEndPoint.ToString());
                    Reader.SetIniValue(Section1, "upperEndPoint", BrivaNix.AnalysisOptions.INIupperEndPoint.ToString());
                    Reader.SetIniValue(Section1, "minimumPeakEnergy", BrivaNix.AnalysisOptions.INIminimumPeakEnergy.ToString());

                    Reader.SetIniValue(Section1, "sumSinglets", BrivaNix.AnalysisOptions.INIsumSinglets.ToString());
                    Reader.SetIniValue(Section1, "nonLinearMultipletFits", BrivaNix.AnalysisOptions.INInonLinearMultipletFits.ToString());
                    Reader.SetIniValue(Section1, "makeSystemBackground", BrivaNix.AnalysisOptions.INImakeSystemBackground.ToString());
                    Reader.SetIniValue(Section1, "subtractInternalBackground", BrivaNix.AnalysisOptions.INIsubtractInternalBackground.ToString());

                    // File-name options are already strings, so they are passed without ToString.
                    Reader.SetIniValue(Section1, "autoCalibration_File", BrivaNix.AnalysisOptions.INIautoCalibration_File);
                    Reader.SetIniValue(Section1, "systemBackground_File", BrivaNix.AnalysisOptions.INIsystemBackground_File);
                    Reader.SetIniValue(Section1, "efficiency_File", BrivaNix.AnalysisOptions.INIefficiency_File);
                    Reader.SetIniValue(Section1, "useDefaultGammaPath", BrivaNix.AnalysisOptions.INIuseDefaultGammaPath.ToString());

                    // Section names must match the strings passed to AllItemsInSection in Read, or
                    // the values written here are never read back.
                    string Section2 = "NuclideID_Options";
                    Reader.SetIniValue(Section2, "EoF", EoF.ToString());

                    Reader.SetIniValue(Section2, "library_File", BrivaNix.AnalysisOptions.INIlibrary_File);

                    Reader.SetIniValue(Section2, "performNuclideID", BrivaNix.AnalysisOptions.INIperformNuclideID.ToString());
                    Reader.SetIniValue(Section2, "ci_Info", BrivaNix.AnalysisOptions.IniCI_Infomation.ToString());
                    Reader.SetIniValue(Section2, "upperLimits", BrivaNix.AnalysisOptions.INIupperLimits.ToString());
                    Reader.SetIniValue(Section2, "mdaLimits", BrivaNix.AnalysisOptions.INImdaLimits.ToString());
                    Reader.SetIniValue(Section2, "calcEfficiency", BrivaNix.AnalysisOptions.INIcalcEfficiency.ToString());
                    
                    Reader.SetIniValue(Section2, "makeSummaryFile", BrivaNix.AnalysisOptions.INImakeSummaryFile.ToString());

                    Reader.SetIniValue(Section2, "ignoreHalfLives", BrivaNix.AnalysisOptions.INIignoreHalfLive.ToString());
                    Reader.SetIniValue(Section2, "ignoreAGBranch", BrivaNix.AnalysisOptions.INIignoreAGBranch.ToString());
                    Reader.SetIniValue(Section2, "requireRealAGs", BrivaNix.AnalysisOptions.INIrequireRealAGs.ToString());

                    Reader.SetIniValue(Section2, "removeIdentifiedPeaks", BrivaNix.AnalysisOptions.INIremoveIdentifiedPeaks.ToString());
                    Reader.SetIniValue(Section2, "removeUnidentifiedLibraryPeaks", BrivaNix.AnalysisOptions.INIremoveUnidentifiedLibraryPeaks.ToString());

                    Reader.SetIniValue(Section2, "verboseOutput", BrivaNix.AnalysisOptions.INIverboseOutput.ToString());

                    // Floating-point values are formatted under the current culture, which Read's
                    // Convert.ToSingle expects.
                    Reader.SetIniValue(Section2, "confidenceInterval", BrivaNix.AnalysisOptions.INIconfidenceInterval.ToString());
                    Reader.SetIniValue(Section2, "mediumConfidence", BrivaNix.AnalysisOptions.INImediumConfidence.ToString());
                    Reader.SetIniValue(Section2, "highConfidence", BrivaNix.AnalysisOptions.INIhighConfidence.ToString());

                    Reader.SetIniValue(Section2, "relativeEfficiencyData", BrivaNix.AnalysisOptions.INIrelativeEfficiencyData.ToString());
                    Reader.SetIniValue(Section2, "specialDiagnosticAnalysis", BrivaNix.AnalysisOptions.INIspecialDiagnosticAnalysis.ToString());

                    // Plotting_Options gets no EoF entry and leaves out INIplotRawData, matching
                    // the four keys Read looks for.
                    string Section3 = "Plotting_Options";
                    Reader.SetIniValue(Section3, "plotSmoothedData", NPlotter.PlotForm.INIplotSmoothedData.ToString());
                    Reader.SetIniValue(Section3, "plotFittedPeaks", NPlotter.PlotForm.INIplotFittedPeaks.ToString());
                    Reader.SetIniValue(Section3, "plotIdentifiedPeaks", NPlotter.PlotForm.INIplotIdentifiedPeaks.ToString());
                    Reader.SetIniValue(Section3, "plotConvolute", NPlotter.PlotForm.INIplotConvolute.ToString());

                    Reader.OutputFilename = Path;
                    // If any SetIniValue call above throws, the catch runs and this reader is
                    // never saved, although the Parameters section was already saved earlier in
                    // this call.
                    Reader.Save();

                }
                catch (Exception ex)
                {
                    // Failures in this branch go only to the console, unlike the Parameters write,
                    // which uses the shared handler.
                    Console.WriteLine(ex.Message);
                }
            }
            #endregion
        }
    }
}
