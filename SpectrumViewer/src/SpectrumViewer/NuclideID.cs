using System;
using System.Collections.Generic;
using System.IO;

namespace SpectrumViewer
{
    /// <summary>
    /// Library-driven nuclide identification of the peak scan. The library is a nuclide library
    /// in the ASCII format that the Library Manager saves: a header line "nuclides gammas [*]
    /// [date]", the nuclide lines "[n] Z|Sym A Parent Progeny Use HalfLife [unit] Efactor Unc
    /// [Type]", then the gamma lines "[tag] Energy Nuclide# Yield Ag1 Ag2"; lines starting with
    /// "#" are comments. A peak is matched by a library line lying within SearchWindow keV.
    /// </summary>
    static class NuclideID
    {
        static string newLine = Environment.NewLine;
        static string[] metaChar = new string[] { "", "m", "n", "o", "p" };
        static string[] symbols = new string[] { "n", "H", "He", "Li", "Be", "B", "C", "N", "O", "F", "Ne", "Na", "Mg", "Al", "Si", "P", "S", "Cl", "Ar",
            "K", "Ca", "Sc", "Ti", "V", "Cr", "Mn", "Fe", "Co", "Ni", "Cu", "Zn", "Ga", "Ge", "As", "Se", "Br", "Kr",
            "Rb", "Sr", "Y", "Zr", "Nb", "Mo", "Tc", "Ru", "Rh", "Pd", "Ag", "Cd", "In", "Sn", "Sb", "Te", "I", "Xe",
            "Cs", "Ba", "La", "Ce", "Pr", "Nd", "Pm", "Sm", "Eu", "Gd", "Tb", "Dy", "Ho", "Er", "Tm", "Yb", "Lu", "Hf",
            "Ta", "W", "Re", "Os", "Ir", "Pt", "Au", "Hg", "Tl", "Pb", "Bi", "Po", "At", "Rn", "Fr", "Ra", "Ac", "Th",
            "Pa", "U", "Np", "Pu", "Am", "Cm", "Bk", "Cf", "Es", "Fm" };

        /// <summary>
        /// Full path of the NID library file.
        /// </summary>
        internal static string NID_LibraryName;

        /// <summary>
        /// Half-width (keV) of the energy window in which a library line matches a peak.
        /// </summary>
        internal static double SearchWindow = 2;

        static Isotope_Library library;
        static string loadedLibraryName;

        /// <summary>
        /// Reads the library file; false with the reason in message when it cannot be read.
        /// </summary>
        internal static bool LoadLibrary(ref string message, string fileName)
        {
            library = null;
            loadedLibraryName = null;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                message = "Unable to find the Nuclide ID library: " + fileName;
                return false;
            }
            string line = "";
            try
            {
                var lib = new Isotope_Library();
                bool newFormat = false;
                bool headerRead = false;
                foreach (string rawLine in File.ReadAllLines(fileName))
                {
                    line = rawLine;
                    string trimmed = line.Trim();
                    if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                        continue;
                    string[] words = trimmed.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (!headerRead)
                    {
                        // The gamma count of the header is not used: the Library Manager writes 1.
                        lib.nNuclides = Convert.ToInt32(words[0]);
                        if (words.Length > 2 && words[2].Contains("*"))
                            newFormat = true;
                        if (words.Length > 3)
                            lib.timeStamp = words[3];
                        headerRead = true;
                    }
                    else if (lib.Nuclides.Count < lib.nNuclides)
                    {
                        lib.Nuclides.Add(parseNuclide(words, newFormat));
                    }
                    else
                    {
                        // A line starting in column 1 begins with a tag.
                        int off = (line.StartsWith(" ") || line.StartsWith("\t")) ? 0 : 1;
                        var g = new Gamma_Line();
                        g.energy = Convert.ToDouble(words[off]);
                        g.mustBeMissing = g.energy < 0;
                        g.energy = Math.Abs(g.energy);
                        g.nuclideNumber = Convert.ToInt32(words[off + 1]) - 1;
                        g.yield = Convert.ToDouble(words[off + 2]);
                        g.comptonEdge = g.energy - 255.0 / (1.0 + 511.0 / (2.0 * g.energy));
                        if (g.nuclideNumber < 0 || g.nuclideNumber >= lib.Nuclides.Count)
                            throw new FormatException("nuclide number out of range");
                        lib.Gammas.Add(g);
                    }
                }
                lib.nGammas = lib.Gammas.Count;
                library = lib;
                loadedLibraryName = fileName;
                return true;
            }
            catch (Exception oops)
            {
                message = "Error reading the Nuclide ID library: " + fileName + newLine + " data: " + line + newLine + oops.Message;
                return false;
            }
        }

        static Nuclide parseNuclide(string[] words, bool newFormat)
        {
            int off = newFormat ? 1 : 0;
            var nuc = new Nuclide();
            if (!int.TryParse(words[off], out nuc.Z))
                nuc.Z = Array.IndexOf(symbols, words[off]);
            off++;
            nuc.A = Convert.ToInt32(words[off++]);
            nuc.parent = Convert.ToInt32(words[off++]);
            nuc.daughter = Convert.ToInt32(words[off++]);
            nuc.use = Convert.ToInt32(words[off++]);
            nuc.halfLife = Convert.ToDouble(words[off++]);
            if (words[off].Length == 1 && char.IsLetter(words[off][0]))
                off++;
            nuc.elementalFactor = Convert.ToDouble(words[off++]);
            nuc.uncertainty = Convert.ToDouble(words[off++]);
            nuc.nuclideType = off < words.Length ? words[off] : "";
            // A above 1000 counts metastable steps of 1000, otherwise of 300.
            int A = nuc.A, metaState = 0;
            int include = A > 1000 ? 1000 : 300;
            while (A > include && metaState < metaChar.Length - 1) { metaState++; A -= include; }
            string symbol = (nuc.Z >= 0 && nuc.Z < symbols.Length) ? symbols[nuc.Z] : "?";
            nuc.name = symbol + "-" + A.ToString() + metaChar[metaState];
            return nuc;
        }

        /// <summary>
        /// Loads NID_LibraryName when it is not the library in memory.
        /// </summary>
        static bool libraryReady(ref string message)
        {
            if (library != null && loadedLibraryName == NID_LibraryName)
                return true;
            return LoadLibrary(ref message, NID_LibraryName);
        }

        /// <summary>
        /// Names of the nuclides having a line (not a must-be-missing one) within SearchWindow of
        /// the energy.
        /// </summary>
        internal static List<string> NuclidesAt(double energy)
        {
            var names = new List<string>();
            string message = "";
            if (!libraryReady(ref message))
                return names;
            foreach (Gamma_Line g in library.Gammas)
            {
                string name = library.Nuclides[g.nuclideNumber].name;
                if (!g.mustBeMissing && Math.Abs(g.energy - energy) <= SearchWindow && !names.Contains(name))
                    names.Add(name);
            }
            return names;
        }

        /// <summary>
        /// Nuclide identification lines of the peak report. A nuclide is listed when one of its
        /// lines lies within SearchWindow of a scanned peak and none of its must-be-missing lines
        /// does; each such peak counts the nuclides assigned to it. MDA regions are not peaks.
        /// </summary>
        internal static List<string> NuclidID()
        {
            var lines = new List<string>();
            string message = "";
            lines.Add(newLine + " ---------- Nuclide Identification ----------" + newLine);
            if (!libraryReady(ref message))
            {
                lines.Add(" " + message + newLine);
                return lines;
            }
            List<Peak> peaks = frm_PeakInformation.peaks;
            lines.Add(" Library: " + Path.GetFileName(loadedLibraryName) + "   Search Window: +/- " + SearchWindow.ToString("0.0") + " keV" + newLine);
            lines.Add(newLine);
            lines.Add(" Nuclide     Type    Line (keV)    Yield   Peak   Peak Energy" + newLine);
            lines.Add(" ------------------------------------------------------------" + newLine);

            int nFound = 0;
            for (int n = 0; n < library.Nuclides.Count; n++)
            {
                Nuclide nuc = library.Nuclides[n];
                nuc.nuclideFound = false;
                var matches = new List<NID_Line>();
                var matchedPeaks = new List<int>();
                bool missingLineSeen = false;
                foreach (Gamma_Line g in library.Gammas)
                {
                    if (g.nuclideNumber != n)
                        continue;
                    g.assigned = false;
                    for (int k = 0; k < peaks.Count; k++)
                    {
                        if (peaks[k].backgroundRegion || Math.Abs(peaks[k].energy - g.energy) > SearchWindow)
                            continue;
                        if (g.mustBeMissing)
                        {
                            missingLineSeen = true;
                            continue;
                        }
                        g.assigned = true;
                        var nl = new NID_Line();
                        nl.nuclide = nuc.name;
                        nl.isotopeType = nuc.nuclideType;
                        nl.strength = g.yield.ToString("0.0%");
                        nl.energy = (float)g.energy;
                        matches.Add(nl);
                        matchedPeaks.Add(k);
                    }
                }
                if (matches.Count == 0 || missingLineSeen)
                    continue;
                nuc.nuclideFound = true;
                nFound++;
                for (int m = 0; m < matches.Count; m++)
                {
                    Peak peak = peaks[matchedPeaks[m]];
                    peak.assigned++;
                    lines.Add(" " + (m == 0 ? matches[m].nuclide.PadRight(11) + matches[m].isotopeType.PadRight(4) : "".PadRight(15)) +
                        matches[m].energy.ToString("0.00").PadLeft(12) + matches[m].strength.PadLeft(10) +
                        (matchedPeaks[m] + 1).ToString("0").PadLeft(7) + peak.energy.ToString("0.00").PadLeft(14) + newLine);
                }
            }
            if (nFound == 0)
                lines.Add(" No library nuclide matches a peak." + newLine);
            lines.Add(" ------------------------------------------------------------" + newLine);

            var unassigned = new System.Text.StringBuilder();
            for (int k = 0; k < peaks.Count; k++)
            {
                if (!peaks[k].backgroundRegion && peaks[k].assigned == 0)
                    unassigned.Append(" " + (k + 1).ToString("0") + " (" + peaks[k].energy.ToString("0.0") + ")");
            }
            if (unassigned.Length > 0)
                lines.Add(" Unidentified peaks:" + unassigned.ToString() + newLine);
            return lines;
        }
    }
}
