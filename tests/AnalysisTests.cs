using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrivaNix;
using Xunit;

// The analysis keeps its state in statics (Zagauss, Ancalc.Peaks, AnalysisOptions) that the main
// window's INI.Read also sets, so test classes must not run side by side.

namespace Tests
{
    /// <summary>
    /// File > Spectrum Analysis (BrivaNix.Output) on a synthetic spectrum, and the Levenberg-Marquardt
    /// fit the peak scan uses.
    /// </summary>
    public class AnalysisTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "antests" + Guid.NewGuid().ToString("N"));

        static void OnSta(Action body)
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                // A message box would block the test: close it and fail with its text.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    {
                        error = error ?? new Exception("Dialog: " + d.Text + " " + string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text)));
                        d.Close();
                    }
                };
                timer.Start();
                try { body(); } catch (Exception ex) { error = error ?? ex; }
                timer.Stop();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.ToString());
        }

        /// <summary>
        /// 1024 channels at 0.5 keV, 100 counts a channel, Gaussians (FWHM 3 keV) at channels 300 and
        /// 700 with areas 16000 and 10000: 1000 Bq of a nuclide with lines at 150 keV (yield 0.8) and
        /// 350 keV (0.5), efficiency 0.02, live time 1000 s. Poisson-like noise, fixed seed.
        /// </summary>
        static string Setup()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "Results"));
            var rnd = new Random(7);
            double sig = 6 / 2.3548;
            var lines = new System.Collections.Generic.List<string> { "1024 1000 1000 0 0.5 0 synthetic" };
            for (int i = 0; i < 1024; i++)
            {
                double mu = 100 + 16000 * G(i, 300, sig) + 10000 * G(i, 700, sig);
                double g = Math.Sqrt(-2 * Math.Log(1 - rnd.NextDouble())) * Math.Cos(2 * Math.PI * rnd.NextDouble());
                lines.Add(Math.Max(0, Math.Round(mu + Math.Sqrt(mu) * g)).ToString());
            }
            File.WriteAllLines(Path.Combine(Dir, "synthetic.txt"), lines);
            // Library Manager ASCII library; Yy-88's line is absent from the spectrum.
            File.WriteAllText(Path.Combine(Dir, "lib.txt"),
                "#\n\t2\t\t1\t\t*\t\t2024-01-01\n#\tZ\tA\n1\tXx\t99\t0\t0\t0\t10 d\t\t0.1\t0\t\n2\tYy\t88\t0\t0\t0\t1 y\t\t0.1\t0\t\n\n" +
                "#\tXx-99\nXx1\t 150.00\t\t1\t0.8\t\t0\t\t0\nXx2\t 350.00\t\t1\t0.5\t\t0\t\t0\n#\tYy-88\nYy1\t 250.00\t\t2\t0.9\t\t0\t\t0\n");
            File.WriteAllText(Path.Combine(Dir, "eff.txt"), "# E eff\n100 0.02\n1000 0.02\n");
            SpectrumViewer.Frm_SpectrumViewer.AppDataPath = Dir;
            SpectrumViewer.Frm_SpectrumViewer.CommandLineArg = string.Empty;
            AnalysisOptions.INIfwDetectorType = 3;
            AnalysisOptions.INIfwZero = 3; AnalysisOptions.INIfwSlope = 0; AnalysisOptions.INIfwQuad = 0;
            AnalysisOptions.INIsensitivity = 3; AnalysisOptions.INIsearchWindow = 0.4f; AnalysisOptions.INIminimumPeakEnergy = 40;
            AnalysisOptions.INIsumSinglets = false; AnalysisOptions.INIautoCalibrate = false; AnalysisOptions.INImakeSystemBackground = false;
            AnalysisOptions.INIsubtractInternalBackground = false; AnalysisOptions.INIsystemBackground_File = string.Empty;
            AnalysisOptions.INIperformNuclideID = true; AnalysisOptions.INIconfidenceInterval = 0.6f;
            AnalysisOptions.INIlibrary_File = Path.Combine(Dir, "lib.txt");
            AnalysisOptions.INIefficiency_File = Path.Combine(Dir, "eff.txt");
            NPlotter.PlotForm.INIplotRawData = NPlotter.PlotForm.INIplotSmoothedData = NPlotter.PlotForm.INIplotIdentifiedPeaks = true;   // INI defaults
            return Path.Combine(Dir, "synthetic.txt");
        }

        static double G(double x, double c, double s) => Math.Exp(-0.5 * Math.Pow((x - c) / s, 2)) / (s * Math.Sqrt(2 * Math.PI));

        [Theory]
        [InlineData(true)]    // Levenberg-Marquardt (LmDiff)
        [InlineData(false)]   // linear fit of the heights (SvdFit)
        public void SpectrumAnalysis_FindsFitsAndIdentifies(bool nonLinear)
        {
            string file = Setup();
            AnalysisOptions.INInonLinearMultipletFits = nonLinear;
            OnSta(() =>
            {
                MCAIOx.Spectrum_IO.ReadSpectrum(file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                var output = new Output { Tag = "synthetic" };
                output.Show();          // Load runs the analysis
                Application.DoEvents();
                string report = ((TextBox)typeof(Output).GetField("txtResults", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(output)).Text;
                Assert.Contains("=>  2 Peaks", report);
                Assert.Equal(2, Ancalc.Peaks.nPeaks);
                double[] centroid = { 300, 700 }, area = { 16000, 10000 };
                for (int p = 1; p <= 2; p++)
                {
                    double a = Ancalc.Peaks.area[p], da = Ancalc.Peaks.err[p] * a;
                    Assert.InRange(Ancalc.Peaks.chn[p], centroid[p - 1] - 0.15, centroid[p - 1] + 0.15);
                    Assert.InRange(a, area[p - 1] - 3 * da, area[p - 1] + 3 * da);
                    Assert.Equal(1, Ancalc.Peaks.ndxch[p]);
                }
                // Xx-99 named with its activity; Yy-88 not.
                Assert.Equal(1, Zagauss.Spec_Param.nAnalysisResults);
                var r = Zagauss.Spec_Param.AnalysisResults[0];
                Assert.Equal("Xx-99", r.szNuclideName);
                Assert.InRange(r.dNuclideActivity, 1000 - 3 * r.dNuclideUncertainty, 1000 + 3 * r.dNuclideUncertainty);
                Assert.DoesNotContain("Yy-88", report.Split('\n').Where(l => l.Contains("%")));
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is NPlotter.PlotForm);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            });
        }

        [Fact]
        public void SpectrumAnalysis_InternalBackgroundTwice_LeavesTheLoadedSpectrumAsItWas()
        {
            string file = Setup(), background = Path.Combine(Dir, "background.txt");
            File.WriteAllLines(background, new[] { "1024 1000 1000 0 0.5 0 background" }.Concat(Enumerable.Repeat("40", 1024)));
            AnalysisOptions.INIsubtractInternalBackground = true;
            OnSta(() =>
            {
                MCAIOx.Spectrum_IO.ReadSpectrum(file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                MCAIOx.Spectrum_IO.ReadSpectrum(background, MCAIOx.Spectrum_IO.SpectrumType.background);
                float[] loaded = (float[])MCAIOx.Spectrum_IO.st_DataArray[0].specData.Clone();
                var areas = new System.Collections.Generic.List<double>();
                for (int run = 0; run < 2; run++)
                {
                    using (var output = new Output { Tag = "synthetic" }) { output.Show(); Application.DoEvents(); }
                    areas.Add(Ancalc.Peaks.area[1]);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                }
                Assert.Equal(loaded, MCAIOx.Spectrum_IO.st_DataArray[0].specData);
                Assert.Equal(areas[0], areas[1]);
            });
            AnalysisOptions.INIsubtractInternalBackground = false;
        }

        [Fact]
        public void SpectrumAnalysis_SystemBackground_RecountsAnAreaFromTheContinuumAtThePeak()
        {
            // A peak of area 16000 at channel 400 on an empty continuum, 1000 counts a channel
            // below channel 300: the fitted area is not below the gross counts, so the continuum at
            // the region's ends (empty) is taken off again. No background line is near the peak.
            string file = Setup(), systemBackground = Path.Combine(Dir, "systemBackground.txt");
            File.WriteAllLines(file, new[] { "1024 1000 1000 0 0.5 0 synthetic" }.Concat(Enumerable.Range(0, 1024)
                .Select(i => Math.Round((i < 300 ? 1000 : 0) + 16000 * G(i, 400, 6 / 2.3548)).ToString())));
            File.WriteAllLines(systemBackground, new[] { "1  1000", "2000.0  1.0" });
            AnalysisOptions.INIsystemBackground_File = systemBackground;
            OnSta(() =>
            {
                MCAIOx.Spectrum_IO.ReadSpectrum(file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                using (var output = new Output { Tag = "synthetic" }) { output.Show(); Application.DoEvents(); }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                int p = Enumerable.Range(1, Ancalc.Peaks.nPeaks).Single(k => Math.Abs(Ancalc.Peaks.chn[k] - 400) < 1);
                Assert.InRange(Ancalc.Peaks.area[p], 15500, 16500);
            });
            AnalysisOptions.INIsystemBackground_File = string.Empty;
        }

        [Fact]
        public void SpectrumAnalysis_EnergyZeroAtOrBelowZero_FindsTheSamePeaks()
        {
            // 4096 channels at 0.498 keV, four peaks of the default germanium width: channel 0
            // (1 keV for a non-positive energy) is wider than the channels after it.
            string file = Setup();
            AnalysisOptions.INIfwZero = 0.6484f; AnalysisOptions.INIfwSlope = 0.01268f; AnalysisOptions.INIfwQuad = 0.000724f;
            AnalysisOptions.INInonLinearMultipletFits = AnalysisOptions.INIconvoluteRawData = true;   // INI defaults
            var rnd = new Random(5);
            double[] counts = new double[4096];
            for (int i = 0; i < 4096; i++)
            {
                double mu = 100;
                foreach (double e in new[] { 150, 350, 661.66, 1332.49 })
                    mu += 10000 * G(i, e / 0.498, Zagauss.FwHm(e) / 0.498 / 2.3548);
                counts[i] = Math.Max(0, Math.Round(mu + Math.Sqrt(mu) * Math.Sqrt(-2 * Math.Log(1 - rnd.NextDouble())) * Math.Cos(2 * Math.PI * rnd.NextDouble())));
            }
            var found = new System.Collections.Generic.List<int>();
            foreach (string zero in new[] { "0.1", "0", "-0.1" })
            {
                File.WriteAllLines(file, new[] { "4096 1000 1000 " + zero + " 0.498 0 synthetic" }.Concat(counts.Select(c => c.ToString())));
                OnSta(() =>
                {
                    MCAIOx.Spectrum_IO.ReadSpectrum(file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                    using (var output = new Output { Tag = "synthetic" }) { output.Show(); Application.DoEvents(); }
                    found.Add(Ancalc.Peaks.nPeaks);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                });
            }
            Assert.InRange(found[0], 4, 6);
            Assert.Equal(new[] { found[0], found[0] }, found.Skip(1));
        }

        [Fact]
        public void SquareWaveAnalysis_OfAn8kSpectrum_MergesClosePeaksAndCapsTheEnergyError()
        {
            // 8192 channels at 0.5 keV, flat 100 counts, narrow peaks at channels 1000 and 1009
            // (within the resolution window, so the lower one is merged away) and 3000; the report
            // counts channels from 1. The library's lines (150, 250, 350 keV) lie far below the
            // nearest peak (500 keV); a blank line stands before its header.
            string file = Setup(), library = AnalysisOptions.INIlibrary_File;
            File.WriteAllText(library, "\n" + File.ReadAllText(library).Substring(2));
            var counts = Enumerable.Range(0, 8192).Select(i => 100 + 4000 * Math.Exp(-Math.Pow(i - 1000, 2) / 2)
                + 2000 * Math.Exp(-Math.Pow(i - 1009, 2) / 2) + 4000 * Math.Exp(-Math.Pow(i - 3000, 2) / 2));
            File.WriteAllLines(file, new[] { "8192 1000 1000 0 0.5 0 synthetic" }.Concat(counts.Select(c => c.ToString("0"))));
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Dir;
            SpectrumViewer.INI.Path = Path.Combine(Dir, "SpectrumViewer.ini");   // as the main window sets it
            OnSta(() =>
            {
                MCAIOx.Spectrum_IO.ReadSpectrum(file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                typeof(SpectrumViewer.Frm_SpectrumViewer).Assembly.GetType("SpectrumViewer.SpecAnal")
                    .GetMethod("Analyze", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                var report = Application.OpenForms.OfType<SegreChart.Frm_Output>().Single();
                string text = report.RichTextBox.Text;
                report.Close();
                Assert.Contains("2  Peaks found", text);
                // The second peak keeps its own region.
                var row = text.Split('\n').Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    .First(w => w.Length > 3 && w[0] == "2" && w[3] == "3001");
                Assert.InRange(int.Parse(row[1]), 2990, 3001);
                Assert.InRange(int.Parse(row[2]), 3001, 3012);
                // Each line's error counts at most 2 FWHM, so chi2 stays near 3, not 15 or more.
                foreach (string nuclide in new[] { "Xx-99", "Yy-88" })
                    Assert.InRange(double.Parse(text.Split('\n').Single(l => l.Contains(" " + nuclide + " ")).Split(' ').Last()), 2.5, 3.5);
            });
            Environment.CurrentDirectory = cwd;
        }

        [Fact]
        public void LMDriver_FitsGaussianOnLinearBackground_RejectsTooFewPoints()
        {
            int m = 41;
            double[] x = new double[m], y = new double[m];
            var rnd = new Random(3);
            for (int i = 0; i < m; i++)
            {
                x[i] = 100 + i;
                y[i] = 50 + 0.5 * i + 500 * Math.Exp(-0.5 * Math.Pow((x[i] - 120.3) / 3.1, 2)) + rnd.NextDouble() * 2 - 1;
            }
            // Method 2 (as the peak scan calls it): B0, B1, height, centroid, sigma.
            double[] A = { 40, 0.3, 400, 119, 2.5 };
            var covar = new double[5, 5];
            LmDiff.LMDriver(m, 5, A, x, y, 2, covar, out string status);
            Assert.Equal("", status);
            Assert.InRange(A[2], 495, 505);
            Assert.InRange(A[3], 120.25, 120.35);
            Assert.InRange(A[4], 3.05, 3.15);
            Assert.True(covar[2, 2] > 0 && covar[4, 4] > 0);

            // Fewer points than parameters: the fit is refused and A is left as it was.
            double[] B = { 400, 119, 2.5 };
            LmDiff.LMDriver(2, 3, B, x, y, 1, new double[3, 3], out status);
            Assert.Contains("improper input", status);
            Assert.Equal(new double[] { 400, 119, 2.5 }, B);
        }
    }
}
