/*
 * Loads and saves the program's settings through an INI file and reports unexpected exceptions in
 * a message box. INI.Read first resets the shared static settings on Frm_Source, Frm_Options and
 * Frm_Target to defaults. It then overrides them from the "Parameters" and "Library_Manager"
 * sections, each parsed in its own try block with a fresh reader. INI.Write stores the same keys
 * back and saves to the same file. Path must be set before either call, and both recent-name
 * arrays need at least five slots because indexes 0 to 4 are used directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace SegreChart
{
    public static class Err
    {
        /// <summary>
        /// Builds one text from the exception message, the caller's module label, the failing
        /// method name from TargetSite and the stack trace, then shows it with an OK button.
        /// Everything sits in a try with an empty catch, so a failure while building or showing the
        /// report is swallowed and this handler itself never throws.
        /// </summary>
        public static void HandleException(string Module, Exception e)
        {
            string Nl = Environment.NewLine;
            try
            {
                string msg = "Exception " + e.Message + Nl + Nl + "Module: " + Module + Nl + "Method: " + e.TargetSite.Name + Nl + "StackTrace: " + e.StackTrace + Nl + Nl;
                // The title shows Major.Minor.Revision and skips Build. The "####" custom format
                // prints no digits for zero, so revision 0 gives "2.6." while revision 15 gives
                // "2.6.15".
                string title = "Unexpected Exception! Version: " + Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." +
                    string.Format("{0:####}", Assembly.GetExecutingAssembly().GetName().Version.Revision);
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(msg, title, buttons, MessageBoxIcon.Exclamation);
            }
            catch { }
            finally { }
        }

    }

    public static class INI
    {
        /// <summary>
        /// Backing field for Path, shared by Read and Write; it stays null until a caller assigns
        /// it.
        /// </summary>
        private static string m_Path;
        public static string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        /// <summary>
        /// The defaults are assigned before any file access, so every setting has a value even when
        /// the file is missing or a section is absent. Keys later found in the file overwrite them
        /// one by one.
        /// </summary>
        public static void Read()
        {
            // The default source library is a fixed file name inside the data library folder, so
            // Frm_Source.DataLibraryPath must already be set.
            string tempChartName = System.IO.Path.Combine(Frm_Source.DataLibraryPath, "NuDat 2.6 [10-21-16].db");
            Frm_Source.CurrentNuclide = "H- 2";
            Frm_Options.GammasToReport = 10;
            Frm_Options.RadMode = CONST.RadMode.GAMMA;
            Frm_Options.SortMode = CONST.SortFlag.ENERGY;
            Frm_Options.EnergyThreshold = 0.0f;
            Frm_Source.SourceLibraryFileName = tempChartName;
            // The default display is the primary screen's device name; a saved LastDisplay
            // replaces it.
            Frm_Source.SavedDisplayName = System.Windows.Forms.Screen.PrimaryScreen.DeviceName;
            Frm_Options.ThinSource = false;
            Frm_Options.PrintAll = false;
            Frm_Target.TargetLibraryFileName = "";
            Frm_Options.AccessDataFormat = 5;
            Frm_Options.ThinTarget = false;
            Frm_Options.Link = true;
            Frm_Options.PromptIfNoGammas = true;
            Frm_Options.PromptIfNoAlphas = true;
            Frm_Options.CopyIfZeroBranch = false;
            Frm_Options.CopyEscapePeaks = true;
            Frm_Options.CopyDaughters = false;
            

            // If anything in this block throws, the path is shown, the error is reported, and the
            // method returns at once. The Library_Manager section is then never read, and only the
            // Parameters keys applied before the failure keep their file values.
            try
            {
                {
                    Console.WriteLine(string.Empty);
                    Console.WriteLine("Trying to open: " + Path);

                    IniFile.IniFileReader ini = new IniFile.IniFileReader(Path, true);

                    string sectionParameters = "Parameters";

                    System.Collections.Specialized.StringCollection setParameters;
                    string nextSetting;
                    int equalIndex;
                    string variable;
                    string value;

                    // A missing section yields null here and is skipped, leaving the defaults in
                    // place.
                    setParameters = ini.AllItemsInSection(sectionParameters);
                    if (setParameters != null)
                    {
                        foreach (string setting in setParameters)
                        {
                            nextSetting = setting;
                            // Each entry is split at its first "=". "NumGammas=25" gives
                            // equalIndex 9, variable "NumGammas" and value "25", and "a=b=c" gives
                            // value "b=c". An entry with no "=" gives -1, Substring(0, -1) throws,
                            // and reading stops through the catch below.
                            equalIndex = nextSetting.IndexOf("=");
                            variable = nextSetting.Substring(0, equalIndex);
                            value = nextSetting.Substring(equalIndex + 1);

                            // Matching is exact and nothing is trimmed, so "NumGammas = 25" yields
                            // the key "NumGammas " and falls to the default case, where it is
                            // ignored.
                            switch (variable)
                            {
                                case "LastDisplay": Frm_Source.SavedDisplayName = value; break;
                                case "LastNuclide": Frm_Source.CurrentNuclide = value; break;
                                // A non-numeric value throws a FormatException, which ends the
                                // whole Parameters read through the catch.
                                case "NumGammas": Frm_Options.GammasToReport = Convert.ToInt32(value); break;
                                // Only the exact texts GAMMA, BETA and ALPHA are recognised, and
                                // these match what Write stores via RadMode.ToString(). Any other
                                // text leaves the mode unchanged.
                                case "Radiation":
                                    if (value == "GAMMA")
                                    {
                                        Frm_Options.RadMode = CONST.RadMode.GAMMA;
                                    }
                                    else
                                    {
                                        if (value == "BETA")
                                        {
                                            Frm_Options.RadMode = CONST.RadMode.BETA;
                                        }
                                        else
                                        {
                                            if (value == "ALPHA")
                                            {
                                                Frm_Options.RadMode = CONST.RadMode.ALPHA;
                                            }
                                        }
                                    } break;
                                // As with Radiation, an unrecognised sort text keeps the current
                                // SortMode.
                                case "SortFlag":
                                    if (value == "ENERGY")
                                    {
                                        Frm_Options.SortMode = CONST.SortFlag.ENERGY;
                                    }
                                    else
                                    {
                                        if (value == "BRANCH")
                                        {
                                            Frm_Options.SortMode = CONST.SortFlag.BRANCH;
                                        }
                                        else
                                        {
                                            if (value == "SORTINDEX")
                                            {
                                                Frm_Options.SortMode = CONST.SortFlag.SORTINDEX;
                                            }
                                        }
                                    } break;
                                // Convert.ToSingle parses with the current culture, the same
                                // culture Write uses through ToString. A file written under a
                                // culture with a comma decimal separator therefore may not read
                                // back under another culture.
                                case "EnergyThreshold": Frm_Options.EnergyThreshold = Convert.ToSingle(value); break;
                                default: break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Path, "Unable to find INI file: ");
                Err.HandleException("sub INIRead", e);
                return;
            }

            // A failure in this second block is reported but does not return early, so the closing
            // console lines still run and the keys set before the failure are kept.
            try
            {

                {
                    // A new reader opens the same file again rather than reusing the one from the
                    // first block, which went out of scope.
                    IniFile.IniFileReader ini = new IniFile.IniFileReader(Path, true);
                    string sectionParameters = "Library_Manager";
                    string nextSetting;
                    int equalIndex;
                    string variable;
                    string value;
                    System.Collections.Specialized.StringCollection setParameters;

                    setParameters = ini.AllItemsInSection(sectionParameters);
                    if (setParameters != null)
                    {
                        foreach (string setting in setParameters)
                        {
                            nextSetting = setting;
                            equalIndex = nextSetting.IndexOf("=");
                            variable = nextSetting.Substring(0, equalIndex);
                            value = nextSetting.Substring(equalIndex + 1);

                            switch (variable)
                            {
                                case "SourceLibrary": Frm_Source.SourceLibraryFileName = value; break;
                                // Convert.ToBoolean accepts "True" or "False" in any letter case,
                                // which matches what bool.ToString writes in Write. Any other text
                                // throws and ends this section.
                                case "ThinSource": Frm_Options.ThinSource = System.Convert.ToBoolean(value); break;
                                case "PrintAll": Frm_Options.PrintAll = System.Convert.ToBoolean(value); break;
                                // The five numbered keys map to array slots 0 to 4. The arrays are
                                // not resized here, so a shorter array throws an
                                // IndexOutOfRangeException and aborts the rest of the section.
                                case "RecentSourceFileName1": Frm_Source.recentSourceNames[0] = value; break;
                                case "RecentSourceFileName2": Frm_Source.recentSourceNames[1] = value; break;
                                case "RecentSourceFileName3": Frm_Source.recentSourceNames[2] = value; break;
                                case "RecentSourceFileName4": Frm_Source.recentSourceNames[3] = value; break;
                                case "RecentSourceFileName5": Frm_Source.recentSourceNames[4] = value; break;
                                case "TargetLibrary": Frm_Target.TargetLibraryFileName = value; break;
                                case "TargetFormat": Frm_Options.AccessDataFormat = System.Convert.ToInt32(value); break;
                                case "ThinTarget": Frm_Options.ThinTarget = System.Convert.ToBoolean(value); break;
                                case "LinkTarget": Frm_Options.Link = System.Convert.ToBoolean(value); break;
                                case "PromptIfNoGammas": Frm_Options.PromptIfNoGammas = Convert.ToBoolean(value); break;
                                case "PromptIfNoAlphas": Frm_Options.PromptIfNoAlphas = Convert.ToBoolean(value); break;
                                case "CopyIfZeroBranch": Frm_Options.CopyIfZeroBranch = Convert.ToBoolean(value); break;
                                case "CopyEscapePeaks": Frm_Options.CopyEscapePeaks = Convert.ToBoolean(value); break;
                                case "CopyDaughters": Frm_Options.CopyDaughters = Convert.ToBoolean(value); break;
                                case "RecentTargetFileName1": Frm_Target.recentTargetNames[0] = value; break;
                                case "RecentTargetFileName2": Frm_Target.recentTargetNames[1] = value; break;
                                case "RecentTargetFileName3": Frm_Target.recentTargetNames[2] = value; break;
                                case "RecentTargetFileName4": Frm_Target.recentTargetNames[3] = value; break;
                                case "RecentTargetFileName5": Frm_Target.recentTargetNames[4] = value; break;

                                default: break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Err.HandleException("sub INIRead", e);
            }

            Console.WriteLine("All done with: " + Path);
            Console.WriteLine(string.Empty);

        }

        /// <summary>
        /// Writes every setting that Read understands back under the same section and key names, so
        /// a Write followed by a Read restores the same values.
        /// </summary>
        public static void Write()
        {
            try
            {

                // The reader is built on the existing file at Path before the values are set and
                // saved.
                IniFile.IniFileReader ini = new IniFile.IniFileReader(Path, true);


                string sectionParameters = "Parameters";
                ini.SetIniValue(sectionParameters, "LastDisplay", Frm_Source.SavedDisplayName);
                ini.SetIniValue(sectionParameters, "LastNuclide", Frm_Source.CurrentNuclide);
                ini.SetIniValue(sectionParameters, "NumGammas", Frm_Options.GammasToReport.ToString());
                // The enum is stored by its ToString() name, which is the form the Radiation case
                // in Read compares against.
                ini.SetIniValue(sectionParameters, "Radiation", Frm_Options.RadMode.ToString());
                ini.SetIniValue(sectionParameters, "SortFlag", Frm_Options.SortMode.ToString());
                // The float is written with the current culture's formatting; see the matching
                // Convert.ToSingle in Read.
                ini.SetIniValue(sectionParameters, "EnergyThreshold", Frm_Options.EnergyThreshold.ToString());

                sectionParameters = "Library_Manager";
                ini.SetIniValue(sectionParameters, "SourceLibrary", Frm_Source.SourceLibraryFileName);
                ini.SetIniValue(sectionParameters, "ThinSource", Frm_Options.ThinSource.ToString());
                ini.SetIniValue(sectionParameters, "PrintAll", Frm_Options.PrintAll.ToString());
                // Slots 0 to 4 are written as RecentSourceFileName1 to 5, mirroring the
                // key-to-index mapping in Read.
                ini.SetIniValue(sectionParameters, "RecentSourceFileName1", Frm_Source.recentSourceNames[0]);
                ini.SetIniValue(sectionParameters, "RecentSourceFileName2", Frm_Source.recentSourceNames[1]);
                ini.SetIniValue(sectionParameters, "RecentSourceFileName3", Frm_Source.recentSourceNames[2]);
                ini.SetIniValue(sectionParameters, "RecentSourceFileName4", Frm_Source.recentSourceNames[3]);
                ini.SetIniValue(sectionParameters, "RecentSourceFileName5", Frm_Source.recentSourceNames[4]);
                ini.SetIniValue(sectionParameters, "TargetLibrary", Frm_Target.TargetLibraryFileName);
                ini.SetIniValue(sectionParameters, "TargetFormat", Frm_Options.AccessDataFormat.ToString());
                ini.SetIniValue(sectionParameters, "ThinTarget", Frm_Options.ThinTarget.ToString());
                ini.SetIniValue(sectionParameters, "LinkTarget", Frm_Options.Link.ToString());
                ini.SetIniValue(sectionParameters, "PromptIfNoGammas", Frm_Options.PromptIfNoGammas.ToString());
                ini.SetIniValue(sectionParameters, "PromptIfNoAlphas", Frm_Options.PromptIfNoAlphas.ToString());
                ini.SetIniValue(sectionParameters, "CopyIfZeroBranch", Frm_Options.CopyIfZeroBranch.ToString());
                ini.SetIniValue(sectionParameters, "CopyEscapePeaks", Frm_Options.CopyEscapePeaks.ToString());
                ini.SetIniValue(sectionParameters, "CopyDaughters", Frm_Options.CopyDaughters.ToString());
                ini.SetIniValue(sectionParameters, "RecentTargetFileName1", Frm_Target.recentTargetNames[0]);
                ini.SetIniValue(sectionParameters, "RecentTargetFileName2", Frm_Target.recentTargetNames[1]);
                ini.SetIniValue(sectionParameters, "RecentTargetFileName3", Frm_Target.recentTargetNames[2]);
                ini.SetIniValue(sectionParameters, "RecentTargetFileName4", Frm_Target.recentTargetNames[3]);
                ini.SetIniValue(sectionParameters, "RecentTargetFileName5", Frm_Target.recentTargetNames[4]);

                // The output name is set to Path just before Save, so the settings go back to the
                // file they were read from.
                ini.OutputFilename = Path;
                // Save is the last step, so an exception in any earlier line skips it.
                ini.Save();
            }
            catch (Exception e)
            {
                // The module label is a single space, so the report's Module line carries no name
                // for this method.
                Err.HandleException(" ", e);
            }
        }
    }
}
