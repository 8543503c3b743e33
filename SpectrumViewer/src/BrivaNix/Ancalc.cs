using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BrivaNix
{
    /// <summary>
    /// Peak table shared by Zagauss, Output and the plot, and the nuclide identification and
    /// activity step that follows the peak search.
    /// </summary>
    static class Ancalc
    {
        static string newLine = Environment.NewLine;

        /// <summary>
        /// Zagauss keeps at most 419 peaks; slot 0 and slot nPeaks + 1 are read as well.
        /// </summary>
        internal const int MAX_PEAKS = 421;

        /// <summary>
        /// Parallel arrays indexed from 1 to nPeaks. Zagauss fills them in shifted channels
        /// (channel + DATA_SHIFT); the peak report shifts them back; RunAncalc leaves Pos, pks and
        /// pke in keV for the plot (chn keeps the channel) and marks identified peaks in ndxch.
        /// </summary>
        internal static class Peaks
        {
            internal static int nPeaks;
            internal static double[] pks = new double[MAX_PEAKS];
            internal static double[] pke = new double[MAX_PEAKS];
            internal static double[] Pos = new double[MAX_PEAKS];
            internal static double[] chn = new double[MAX_PEAKS];
            internal static double[] area = new double[MAX_PEAKS];
            internal static double[] fwhm = new double[MAX_PEAKS];
            internal static double[] err = new double[MAX_PEAKS];
            internal static double[] bkg = new double[MAX_PEAKS];
            internal static double[] cvtht = new double[MAX_PEAKS];
            /// <summary>
            /// 1-based number of the identified nuclide a peak belongs to, 0 if none.
            /// </summary>
            internal static int[] ndxch = new int[MAX_PEAKS];
        }

        /// <summary>
        /// Drops peak i and moves the later peaks down one slot; the freed last slot is cleared.
        /// </summary>
        internal static void removePeak(int i)
        {
            int n = Peaks.nPeaks;
            if (i < 1 || i > n) return;
            double[][] columns = { Peaks.pks, Peaks.pke, Peaks.Pos, Peaks.chn, Peaks.area, Peaks.fwhm,
                                   Peaks.err, Peaks.bkg, Peaks.cvtht };
            foreach (double[] c in columns)
            {
                Array.Copy(c, i + 1, c, i, n - i);
                c[n] = 0.0;
            }
            Array.Copy(Peaks.ndxch, i + 1, Peaks.ndxch, i, n - i);
            Peaks.ndxch[n] = 0;
            Peaks.nPeaks--;
        }

        /// <summary>
        /// Folds a long report line after a path separator: the Library Manager's StringFolder.
        /// </summary>
        internal static string StringFolder(string s)
        {
            return Library_Manager.ASCII_IO.StringFolder(s);
        }

        #region Nuclide identification

        class Nuclide
        {
            internal string Name;
            internal string Type;
            internal double HalfLife;                // seconds, 0 if unknown
            internal List<Line> Lines = new List<Line>();
        }

        class Line
        {
            internal string Tag;
            internal double Energy;                  // keV
            internal double Yield;                   // per decay
            internal string[] AgTags;                // associated gammas, "0" = none
            internal int Peak;                       // matched peak, 0 if none
        }

        /// <summary>
        /// Identifies the library nuclides whose lines match the peaks found, and works out their
        /// activities (Bq at the sample's time zero) from the peak areas, the live time and the
        /// efficiency, by a weighted multi-linear regression so that nuclides sharing a peak share
        /// its area. Results go to Zagauss.Spec_Param.AnalysisResults and to Output's log. Pos, pks
        /// and pke are left in keV for the plot.
        /// </summary>
        internal static void RunAncalc()
        {
            StringBuilder rpt = new StringBuilder();
            int nPk = Peaks.nPeaks;
            Zagauss.Spec_Param.nAnalysisResults = 0;
            Zagauss.Spec_Param.ActivityUnits = "Bq";
            for (int p = 1; p <= nPk; p++) Peaks.ndxch[p] = 0;

            rpt.Append(newLine + " ---------- Nuclide Identification ----------" + newLine + newLine);

            List<Nuclide> library = new List<Nuclide>();
            string libraryName = AnalysisOptions.INIlibrary_File;
            try
            {
                if (libraryName.StartsWith("@"))
                {   // A list of libraries, one file name per line
                    foreach (string name in File.ReadAllLines(Output.AddAnalysisDataPath(libraryName.Substring(1))))
                        if (name.Trim().Length > 0)
                            ReadLibrary(Output.AddAnalysisDataPath(name.Trim()), library);
                }
                else
                    ReadLibrary(Output.AddAnalysisDataPath(libraryName), library);
            }
            catch (Exception ex)
            {
                rpt.Append(StringFolder(" Ancalc-F- Library " + libraryName + ": " + ex.Message + newLine));
                Log(rpt.ToString());
                return;
            }
            rpt.Append(StringFolder(" Library: " + Output.AddAnalysisDataPath(libraryName) + newLine));

            // Efficiency pairs: the efficiency file when one is named, otherwise the spectrum's.
            List<double[]> effPairs = new List<double[]>();
            string effSource;
            if (!string.IsNullOrEmpty(AnalysisOptions.INIefficiency_File))
            {
                effSource = "file " + AnalysisOptions.INIefficiency_File;
                try
                {
                    foreach (string s in File.ReadAllLines(Output.AddAnalysisDataPath(AnalysisOptions.INIefficiency_File)))
                    {
                        string[] t = s.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double e, f;
                        if (t.Length >= 2 && !t[0].StartsWith("#") && double.TryParse(t[0], out e) && double.TryParse(t[1], out f) && e > 0 && f > 0)
                            effPairs.Add(new double[] { e, f });
                    }
                }
                catch (Exception ex)
                {
                    rpt.Append(StringFolder(" Ancalc-W- Efficiency file: " + ex.Message + newLine));
                }
            }
            else
            {
                effSource = "spectrum";
                for (int i = 0; i < Zagauss.Spec_Param.nEffPairs; i++)
                    if (Zagauss.Spec_Param.EffEnergy[i] > 0 && Zagauss.Spec_Param.Efficiency[i] > 0)
                        effPairs.Add(new double[] { Zagauss.Spec_Param.EffEnergy[i], Zagauss.Spec_Param.Efficiency[i] });
            }
            effPairs.Sort((a, b) => a[0].CompareTo(b[0]));
            bool haveEff = effPairs.Count >= 2;
            if (haveEff)
                rpt.Append(StringFolder(" Efficiency from " + effSource + " (" + effPairs.Count + " points)" + newLine));
            else
                rpt.Append(StringFolder(" Ancalc-W- No efficiency data (" + effSource + "): activities are not calculated." + newLine));

            // Decay from time zero (sample stop) to the start of the count.
            double decayTime = 0;
            bool decay = !AnalysisOptions.INIignoreHalfLive && Zagauss.Spec_Param.SmpStopTime.Year > 1 && Zagauss.Spec_Param.AcqTime.Year > 1;
            if (decay)
            {
                decayTime = (Zagauss.Spec_Param.AcqTime - Zagauss.Spec_Param.SmpStopTime).TotalSeconds;
                rpt.Append(" Activities decay corrected to " + Zagauss.Spec_Param.SmpStopTime.ToShortDateString() + " " +
                           Zagauss.Spec_Param.SmpStopTime.ToShortTimeString() + newLine);
            }
            else
                rpt.Append(" Activities at the start of the count (no decay correction)" + newLine);
            rpt.Append(newLine);

            // Match each library line to the nearest peak within the search window.
            double liveTime = Zagauss.Spec_Param.LiveTime > 0 ? Zagauss.Spec_Param.LiveTime : 1.0;
            double eMax = Zagauss.ConvToEnergy(Zagauss.Spec_Param.nChan - 1);
            double[] peakE = new double[nPk + 1];
            for (int p = 1; p <= nPk; p++) peakE[p] = Zagauss.ConvToEnergy(Peaks.Pos[p]);
            foreach (Nuclide nuc in library)
                foreach (Line line in nuc.Lines)
                {
                    line.Peak = 0;
                    double window = AnalysisOptions.INIsearchWindow * Zagauss.FwHm(line.Energy);
                    double best = double.MaxValue;
                    for (int p = 1; p <= nPk; p++)
                        if (Math.Abs(peakE[p] - line.Energy) <= window && Math.Abs(peakE[p] - line.Energy) < best)
                        {
                            best = Math.Abs(peakE[p] - line.Energy);
                            line.Peak = p;
                        }
                }

            // Confidence: the share of the expected emission (lines inside the spectrum's energy
            // range) that was found.
            List<Nuclide> found = new List<Nuclide>();
            Dictionary<Nuclide, double> confidence = new Dictionary<Nuclide, double>();
            foreach (Nuclide nuc in library)
            {
                double expected = 0, seen = 0;
                foreach (Line line in nuc.Lines)
                {
                    if (line.Energy < AnalysisOptions.INIminimumPeakEnergy || line.Energy > eMax) continue;
                    if (AnalysisOptions.INIignoreAGBranch && IsAssociated(nuc, line)) continue;
                    expected += line.Yield;
                    if (Counts(nuc, line)) seen += line.Yield;
                }
                double ci = expected > 0 ? 100.0 * seen / expected : 0.0;
                confidence[nuc] = ci;
                if (seen > 0 && ci >= 100.0 * AnalysisOptions.INIconfidenceInterval)
                    found.Add(nuc);
            }

            // Activities of all identified nuclides at once; one by one if the joint system fails.
            double[] act = new double[found.Count], unc = new double[found.Count];
            if (haveEff && found.Count > 0)
            {
                if (!Activities(found, effPairs, liveTime, decayTime, decay, act, unc))
                    for (int k = 0; k < found.Count; k++)
                    {
                        double[] a1 = new double[1], u1 = new double[1];
                        Activities(new List<Nuclide> { found[k] }, effPairs, liveTime, decayTime, decay, a1, u1);
                        act[k] = a1[0];
                        unc[k] = u1[0];
                    }
            }

            rpt.Append(" Nuclide        Confidence             Activity        +/-  (1 sigma)   Peaks" + newLine);
            rpt.Append(" -----------------------------------------------------------------------------------------------" + newLine);
            if (found.Count == 0)
                rpt.Append(" No nuclides identified" + newLine);
            for (int k = 0; k < found.Count; k++)
            {
                Nuclide nuc = found[k];
                double ci = confidence[nuc];
                string level = ci > AnalysisOptions.INIhighConfidence ? "High" : ci > AnalysisOptions.INImediumConfidence ? "Medium" : "Low";
                StringBuilder pks = new StringBuilder();
                foreach (Line line in nuc.Lines)
                    if (Counts(nuc, line))
                    {
                        Peaks.ndxch[line.Peak] = k + 1;
                        pks.Append(" " + line.Peak);
                    }
                string a = haveEff ? string.Format("{0,12:0.000E+00} {1}", act[k], Zagauss.Spec_Param.ActivityUnits) : "          n/a   ";
                string u = haveEff && act[k] != 0 ? string.Format("{0,9:F1}%", 100.0 * unc[k] / Math.Abs(act[k])) : "          ";
                rpt.Append(string.Format(" {0,-12}{1,6:F0} % {2,-8}", nuc.Name, ci, level) + a + u + "    " + pks + newLine);
                if (AnalysisOptions.IniCI_Infomation)
                    foreach (Line line in nuc.Lines)
                        rpt.Append(string.Format("      {0,9:F2} keV  BR {1,8:0.0000}  ", line.Energy, line.Yield) +
                                   (line.Peak > 0 ? "peak " + line.Peak + (Counts(nuc, line) ? "" : " (AG missing)") : "not found") + newLine);

                if (k < Zagauss.Spec_Param.AnalysisResults.Length)
                {
                    Zagauss.Spec_Param.AnalysisResults[k].szNuclideName = nuc.Name;
                    Zagauss.Spec_Param.AnalysisResults[k].szNuclideType = nuc.Type;
                    Zagauss.Spec_Param.AnalysisResults[k].dNuclideActivity = act[k];
                    Zagauss.Spec_Param.AnalysisResults[k].dNuclideUncertainty = unc[k];
                    Zagauss.Spec_Param.AnalysisResults[k].dNuclideIDConfidence = ci;
                    Zagauss.Spec_Param.AnalysisResults[k].szNuclideIDDescription = level + " confidence";
                    Zagauss.Spec_Param.nAnalysisResults = k + 1;
                }
            }
            rpt.Append(" -----------------------------------------------------------------------------------------------" + newLine);

            // Library nuclides not identified: partial matches, and detection limits if asked.
            foreach (Nuclide nuc in library)
            {
                if (found.Contains(nuc)) continue;
                if (!AnalysisOptions.INIremoveUnidentifiedLibraryPeaks && confidence[nuc] > 0)
                    rpt.Append(string.Format(" {0,-12}{1,6:F0} %  not identified", nuc.Name, confidence[nuc]) + newLine);
                if (AnalysisOptions.INImdaLimits && haveEff)
                {
                    double mda = Mda(nuc, effPairs, liveTime, decayTime, decay);
                    if (mda > 0)
                        rpt.Append(string.Format(" {0,-12}  MDA {1,12:0.000E+00} {2}", nuc.Name, mda, Zagauss.Spec_Param.ActivityUnits) + newLine);
                }
            }

            // Peaks that no identified nuclide explains (all peaks when identified ones are kept).
            rpt.Append(newLine);
            for (int p = 1; p <= nPk; p++)
            {
                if (Peaks.ndxch[p] > 0 && AnalysisOptions.INIremoveIdentifiedPeaks) continue;
                rpt.Append(string.Format(" Peak {0,4} {1,9:F1} keV  ", p, peakE[p]) +
                           (Peaks.ndxch[p] > 0 ? found[Peaks.ndxch[p] - 1].Name : "unidentified") + newLine);
            }

            if (AnalysisOptions.INImakeSummaryFile)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(Output.AddResultsPath(Output.summaryFileName), true))
                        for (int k = 0; k < found.Count; k++)
                            sw.WriteLine(Output.stripPath(Zagauss.LastSpectrumFileOpened ?? string.Empty) + "\t" + found[k].Name + "\t" +
                                         act[k].ToString("0.000E+00") + "\t" + unc[k].ToString("0.000E+00") + "\t" + Zagauss.Spec_Param.ActivityUnits);
                }
                catch (Exception ex)
                {
                    rpt.Append(" Ancalc-W- Summary file: " + ex.Message + newLine);
                }
            }

            // The plot reads the peak regions in keV.
            for (int p = 1; p <= nPk; p++)
            {
                Peaks.Pos[p] = peakE[p];
                Peaks.pks[p] = Zagauss.ConvToEnergy(Peaks.pks[p]);
                Peaks.pke[p] = Zagauss.ConvToEnergy(Peaks.pke[p]);
            }
            Log(rpt.ToString());
        }

        static void Log(string message)
        {
            if (Output.OutputObject != null)
                Output.OutputObject.Log(message);
        }

        /// <summary>
        /// A matched line counts for its nuclide; with INIrequireRealAGs its associated gammas
        /// must have been matched too.
        /// </summary>
        static bool Counts(Nuclide nuc, Line line)
        {
            if (line.Peak == 0) return false;
            if (!AnalysisOptions.INIrequireRealAGs) return true;
            foreach (string ag in line.AgTags)
            {
                if (ag == "0") continue;
                Line other = nuc.Lines.Find(o => o.Tag == ag);
                if (other != null && other.Peak == 0) return false;
            }
            return true;
        }

        static bool IsAssociated(Nuclide nuc, Line line)
        {
            return line.Tag.Length > 0 && nuc.Lines.Exists(o => Array.IndexOf(o.AgTags, line.Tag) >= 0);
        }

        /// <summary>
        /// Counts expected per Bq of the nuclide at time zero in a line: live time x efficiency x
        /// yield x decay.
        /// </summary>
        static double Response(Nuclide nuc, Line line, List<double[]> eff, double liveTime, double decayTime, bool decay)
        {
            double r = liveTime * Efficiency(eff, line.Energy) * line.Yield;
            if (decay && nuc.HalfLife > 0)
                r *= Math.Exp(-Math.Log(2.0) * decayTime / nuc.HalfLife);
            return r;
        }

        /// <summary>
        /// Weighted least squares of the peak areas on the nuclides' responses (MLR); a peak
        /// matched by lines of several nuclides is shared among them. False if MLR fails.
        /// </summary>
        static bool Activities(List<Nuclide> nucs, List<double[]> eff, double liveTime, double decayTime, bool decay,
            double[] act, double[] unc)
        {
            List<int> rows = new List<int>();
            foreach (Nuclide nuc in nucs)
                foreach (Line line in nuc.Lines)
                    if (Counts(nuc, line) && !rows.Contains(line.Peak)) rows.Add(line.Peak);
            int m = rows.Count, n = nucs.Count;
            double[,] a = new double[m + 1, n + 1];
            double[,] b = new double[m + 1, n + 1];
            double[] y = new double[m + 1], r = new double[m + 1], v = new double[n + 1];
            float[] x = new float[n + 1], w = new float[n + 1];
            for (int i = 1; i <= m; i++)
            {
                int p = rows[i - 1];
                double sigma = Math.Max(Peaks.err[p] * Peaks.area[p], Math.Sqrt(Math.Abs(Peaks.area[p])));
                if (sigma <= 0) sigma = 1.0;
                y[i] = Peaks.area[p] / sigma;
                for (int k = 1; k <= n; k++)
                    foreach (Line line in nucs[k - 1].Lines)
                        if (line.Peak == p && Counts(nucs[k - 1], line))
                            a[i, k] += Response(nucs[k - 1], line, eff, liveTime, decayTime, decay) / sigma;
            }
            int jflag = 0;
            MLR.mlri = MLR.NORMALENTRY;
            MLR.RunMLR(m, m, n, a, y, x, b, r, w, v, ref jflag);
            if (jflag != MLR.OK) return false;
            MLR.mlri = MLR.MLRE;
            MLR.RunMLR(m, m, n, a, y, x, b, r, w, v, ref jflag);
            for (int k = 1; k <= n; k++)
            {
                act[k - 1] = x[k];
                unc[k - 1] = Math.Sqrt(Math.Abs(r[k]));
            }
            return true;
        }

        /// <summary>
        /// Currie detection limit from the nuclide's line with the largest response: 2.71 + 4.65
        /// sqrt(B), B the continuum counts over one FWHM at the line.
        /// </summary>
        static double Mda(Nuclide nuc, List<double[]> eff, double liveTime, double decayTime, bool decay)
        {
            double best = 0;
            Line pick = null;
            foreach (Line line in nuc.Lines)
            {
                if (line.Energy < AnalysisOptions.INIminimumPeakEnergy || line.Energy > Zagauss.ConvToEnergy(Zagauss.Spec_Param.nChan - 1)) continue;
                double resp = Response(nuc, line, eff, liveTime, decayTime, decay);
                if (resp > best) { best = resp; pick = line; }
            }
            if (pick == null) return 0;
            double ch = (pick.Energy - Zagauss.Spec_Param.EZero) / Zagauss.Spec_Param.EGain;
            double half = 0.5 * Zagauss.FwHm(pick.Energy) / Zagauss.Spec_Param.EGain;
            double bkg = 0;
            for (int i = (int)Math.Max(0, ch - half); i <= (int)Math.Min(Zagauss.continuumData.Count - 1, ch + half); i++)
                bkg += Math.Max(0, Zagauss.continuumData[i]);
            return (2.71 + 4.65 * Math.Sqrt(bkg)) / best;
        }

        /// <summary>
        /// Log-log interpolation of the efficiency pairs, extrapolated from the end pairs.
        /// </summary>
        static double Efficiency(List<double[]> eff, double energy)
        {
            int i = 1;
            while (i < eff.Count - 1 && eff[i][0] < energy) i++;
            double x0 = Math.Log(eff[i - 1][0]), x1 = Math.Log(eff[i][0]);
            double y0 = Math.Log(eff[i - 1][1]), y1 = Math.Log(eff[i][1]);
            if (x1 == x0) return eff[i][1];
            return Math.Exp(y0 + (Math.Log(energy) - x0) * (y1 - y0) / (x1 - x0));
        }

        /// <summary>
        /// Reads an ASCII gamma-ray library as the Library Manager writes it (read the same way as
        /// SpecAnal.read_peak_lib): lines whose first token is "#" are comments; the first other
        /// line starts with the nuclide count; then one line per nuclide "[n] Symbol A Parent
        /// Daughter Use HalfLife unit Efactor Unc Type"; then gamma lines "[tag] Energy NuclideNo
        /// Yield Ag1 Ag2", a tag present when the line does not start with a blank. A negative
        /// energy (a line that must be missing) is read as its magnitude, as in SpecAnal.
        /// </summary>
        static void ReadLibrary(string fileName, List<Nuclide> library)
        {
            char[] sep = new char[] { ' ', '\t', ',' };
            int first = library.Count;
            using (StreamReader sr = new StreamReader(fileName))
            {
                string[] t;
                do t = sr.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries);
                while (t.Length == 0 || t[0] == "#");
                int count = Convert.ToInt32(t[0]);
                for (int i = 0; i < count; i++)
                {
                    do t = sr.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    while (t.Length == 0 || t[0] == "#");
                    Nuclide nuc = new Nuclide();
                    // A above 1000 (or 300) carries the metastable state, as in the Library Manager.
                    int mass = Convert.ToInt32(t[2]);
                    int state = mass > 1000 ? mass / 1000 : mass / 300;
                    mass = mass > 1000 ? mass % 1000 : mass % 300;
                    nuc.Name = t[1] + "-" + mass + (state > 0 && state < 5 ? "mnop".Substring(state - 1, 1) : "");
                    if (t.Length > 6)
                    {
                        double hl = Convert.ToDouble(t[6]);
                        string unit = t.Length > 7 ? t[7] : "s";
                        double[] scale = { 1, 60, 3600, 86400, 365.25 * 86400 };
                        int u = "smhdy".IndexOf(unit);
                        nuc.HalfLife = (unit.Length == 1 && u >= 0) ? hl * scale[u] : hl;
                        int typeIndex = (unit.Length == 1 && u >= 0) ? 10 : 9;
                        nuc.Type = t.Length > typeIndex ? t[typeIndex] : string.Empty;
                    }
                    else
                        nuc.Type = string.Empty;
                    library.Add(nuc);
                }
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine().TrimEnd();
                    if (line.StartsWith("#") || line.Trim().Length == 0) continue;
                    t = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    Line g = new Line();
                    int j = 0;
                    g.Tag = (line.StartsWith("\t") || line.StartsWith(" ")) ? string.Empty : t[j++];
                    g.Energy = Math.Abs(Convert.ToDouble(t[j++]));
                    int nuclideNo = Convert.ToInt32(t[j++]);
                    g.Yield = Convert.ToDouble(t[j++]);
                    g.AgTags = new string[] { t.Length > j ? t[j] : "0", t.Length > j + 1 ? t[j + 1] : "0" };
                    library[first + nuclideNo - 1].Lines.Add(g);
                }
            }
        }
        #endregion
    }
}
