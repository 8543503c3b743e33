using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpectrumViewer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Peak tools of SpectrumViewer, run as the menus run them on a main window (not shown, so its
    /// settings are not touched). A timer hands each modal dialog to the test, then closes it.
    /// </summary>
    public class PeakToolsTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "peaktests" + Guid.NewGuid().ToString("N"));
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);

        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(o, args);

        static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

        static void Press(Form d, string button) => Get<Button>(d, button).PerformClick();

        /// <summary>
        /// Opens a 1024-channel ASCII spectrum, 1.5 keV a channel: a flat 100 counts (+/-10 on
        /// alternate channels) plus Gaussians of height 2000 at the energies, FWHM 1 + 0.01*ch.
        /// </summary>
        static Frm_SpectrumViewer Open(Frm_SpectrumViewer f, params double[] energies)
        {
            Directory.CreateDirectory(Dir);
            string file = Path.Combine(Dir, "test.txt");
            var lines = new List<string> { "1024 1000 1000 0 1.5 0 test" };
            for (int i = 0; i < 1024; i++)
            {
                double c = 100 + (i % 2 == 0 ? 10 : -10);
                foreach (double e in energies)
                {
                    double ch = e / 1.5, s = (1 + 0.01 * ch) / 2.3548;
                    c += 2000 * Math.Exp(-(i - ch) * (i - ch) / (2 * s * s));
                }
                lines.Add(c.ToString("0.000"));
            }
            File.WriteAllLines(file, lines);
            Call(f, "openFileNow", file, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
            return f;
        }

        static void OnUi(Action<Frm_SpectrumViewer> body, Action<Form> dialog = null)
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                var seen = new List<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Each dialog is handed to the test once, then closed.
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).Reverse().ToList())
                    {
                        if (!seen.Contains(d))
                        {
                            seen.Add(d);
                            try { dialog?.Invoke(d); } catch (Exception ex) { error = error ?? ex; }
                        }
                        if (!d.IsDisposed && d.Visible) d.Close();
                    }
                };
                timer.Start();
                try
                {
                    Frm_SpectrumViewer.AppDataPath = Data;
                    NuclideID.NID_LibraryName = Path.Combine(Data, "Nuclide ID Lib.txt");
                    NuclideID.SearchWindow = 2;
                    frm_PeakInformation.MDA_Method = "Lower Limit of Detection";
                    using (var f = new Frm_SpectrumViewer()) body(f);
                }
                catch (Exception ex) { error = error ?? ex; }
                timer.Stop();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw new Exception(error.ToString());
        }

        static readonly double[] Lines = { 661.66, 1173.23, 1332.49 };

        [Fact]
        public void PeakScan_FindsThePeaks_ReportNamesTheNuclides()
        {
            string report = null;
            bool info = false;
            OnUi(f =>
            {
                Click(Open(f, Lines), "menuItemPeakScanExecute_Click");
                var peaks = frm_PeakInformation.peaks.Where(p => !p.backgroundRegion).ToList();
                Assert.Equal(3, peaks.Count);
                for (int k = 0; k < 3; k++)
                    Assert.InRange(peaks[k].energy, Lines[k] - 0.5, Lines[k] + 0.5);
            }, d =>
            {
                if (d is frm_Output) report = d.Tag.ToString();
                info |= d is frm_PeakInformation;
            });
            Assert.True(info, "Peak Information opens after the scan");
            Assert.Contains("Cs-137", report);
            Assert.Matches(@"Co-60\s.*1332\.49", report);
        }

        [Fact]
        public void PeakScan_FindingNoPeaks_SaysWhy()
        {
            string title = null;
            OnUi(f =>
            {
                Frm_SpectrumViewer.PeakScanSigma = 5000;
                try { Assert.Equal(-1, Call(Open(f, Lines), "peakScan")); }
                finally { Frm_SpectrumViewer.PeakScanSigma = 5; }
                Assert.Contains("No peaks", Get<string>(f, "message"));
            }, d => title = d.Text);
            Assert.Equal("PeakScan-F-", title);
        }

        [Fact]
        public void EnergyCalibration_FromThreeKnownPeaks_IsQuadratic()
        {
            OnUi(f =>
            {
                Open(f, Lines);
                Click(f, "menuItemPeakScanExecute_Click");
                // The peaks are named with energies of E = 2 + 1.4*ch + 1e-5*ch^2, under a
                // comma-decimal locale.
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try { Click(f, "energyCalibration_Click"); }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
                var pk = frm_PeakInformation.peaks;
                Assert.InRange(Frm_SpectrumViewer.primaryData.fEGain, 1.399, 1.401);
                Assert.InRange(Frm_SpectrumViewer.primaryData.fEZero, 1.9, 2.1);
                double c = pk[1].channel;
                Assert.Equal(2 + 1.4 * c + 1e-5 * c * c, pk[1].energy, 1);
            }, d =>
            {
                var cal = d as frm_EnergyCal;
                if (cal == null) return;
                // The dot-decimal standard lines read the same.
                Assert.Contains(Get<ListBox>(cal, "listBoxStandardEnergies").Items.Cast<string>(), e => e.StartsWith("   661,66 "));
                cal.List1.Items.Clear();
                foreach (Peak p in frm_PeakInformation.peaks)
                    cal.List1.Items.Add(p.channel.ToString("0.000") + ", " + (2 + 1.4 * p.channel + 1e-5 * p.channel * p.channel).ToString("0.0000"));
                cal.cmd_Fit.PerformClick();
                cal.cmd_Return.PerformClick();
            });
        }

        [Fact]
        public void ShapeCalibration_FitsFwhmAgainstSqrtEnergy()
        {
            OnUi(f =>
            {
                Open(f, Lines);
                var pk = frm_PeakInformation.peaks;
                pk.Clear();
                foreach (double e in new[] { 100.0, 400, 900, 1600 })
                    pk.Add(new Peak { energy = e, channel = e / 1.5, fit = true, FWch = (1 + 0.05 * Math.Sqrt(e) + 1e-4 * e) / 1.5 });
                pk.Add(new Peak { energy = 500, channel = 333, backgroundRegion = true });
                Click(f, "shapeCalibration_Click");
                var sd = Frm_SpectrumViewer.primaryData;
                Assert.Equal(0, sd.lFWtype);
                Assert.InRange(sd.fFWZero, 0.99, 1.01);
                Assert.InRange(sd.fFWSlope, 0.0499, 0.0501);
                Assert.InRange(sd.fFWQuad, 0.99e-4, 1.01e-4);
            }, d =>
            {
                if (!(d is frm_FWHM)) return;
                // Four peaks, the MDA region left out.
                Assert.Equal(4, Get<ListBox>(d, "List1").Items.Count);
                Press(d, "cmd_Fit");
                Press(d, "cmd_Return");
            });
        }

        [Fact]
        public void NuclideID_MatchesInsideTheSearchWindowOnly()
        {
            Directory.CreateDirectory(Dir);
            string lib = Path.Combine(Dir, "lib.txt");
            File.WriteAllLines(lib, new[] {
                "# header", "\t2\t\t1\t\t*\t\t2024", "#", "1\tCs\t137\t0\t0\t0\t30.1 y\t\t0.1\t0\tF", "2\t27\t60\t0\t0\t0\t5.27 y\t\t0.1\t0\t",
                "#\tCs-137", "Cs1\t661.66\t\t1\t0.851\t\t0\t\t0", "#\tCo-60", "\t1332.49\t\t2\t0.9998\t\t0\t\t0", "\t-670.00\t\t2\t0.5\t\t0\t\t0" });
            string m = "";
            Assert.True(NuclideID.LoadLibrary(ref m, lib), m);
            NuclideID.NID_LibraryName = lib;
            NuclideID.SearchWindow = 1.0;
            var pk = frm_PeakInformation.peaks;
            pk.Clear();
            pk.Add(new Peak { energy = 662.5, channel = 441 });
            pk.Add(new Peak { energy = 1335.0, channel = 890 });
            string text = string.Concat(NuclideID.NuclidID());
            Assert.Matches(@"Cs-137\s+F\s+661\.66\s+85\.1%\s+1\s+662\.50", text);
            Assert.DoesNotContain("Co-60", text);
            Assert.Contains("Unidentified peaks: 2 (1335.0)", text);
            Assert.Equal(new[] { "Cs-137" }, frm_PeakInformation.simpleLibraryDrivenNuclideID(662.6));
            Assert.Empty(frm_PeakInformation.simpleLibraryDrivenNuclideID(662.7));
            // A must-be-missing line never names its nuclide, and a peak on it rejects the nuclide.
            Assert.Empty(frm_PeakInformation.simpleLibraryDrivenNuclideID(670));
            pk.Add(new Peak { energy = 1332.0, channel = 888 });
            Assert.Contains("Co-60", string.Concat(NuclideID.NuclidID()));
            pk.Add(new Peak { energy = 670.0, channel = 446 });
            Assert.DoesNotContain("Co-60", string.Concat(NuclideID.NuclidID()));
            Assert.False(NuclideID.LoadLibrary(ref m, Path.Combine(Dir, "none.txt")));
        }

        [Fact]
        public void MdaOfFlatRegion_FromPeakInformation_UsesTheIniMethod()
        {
            OnUi(f =>
            {
                Open(f);
                frm_PeakInformation.peaks.Clear();
                frm_PeakInformation.MDA_Method = "Critical Limit";
                var pi = new frm_PeakInformation();
                pi.Show();
                Get<TextBox>(pi, "textBoxStart").Text = "100";
                Get<TextBox>(pi, "textBoxEnd").Text = "139";
                Press(pi, "buttonMDA");
                pi.Close();
                // Counts 110, 90, ... : mean 100, sigma 10, critical limit 2.33 sigma.
                Peak p = frm_PeakInformation.peaks.Single();
                Assert.True(p.backgroundRegion);
                Assert.Equal(4000, p.grossCounts, 3);
                Assert.Equal(23.3, p.netCounts, 3);
                Assert.Equal("**", p.lessThanTypeFlag);
                Assert.Equal(100, p.start);
                Assert.Equal(139, p.end);
            });
        }

        [Fact]
        public void InteractiveFit_OnAPeakRegion_SavesTheFitIntoThePeakList()
        {
            OnUi(f =>
            {
                Click(Open(f, Lines), "menuItemPeakScanExecute_Click");
                Peak cs = frm_PeakInformation.peaks[0];
                var pi = new frm_PeakInformation();
                pi.Show();
                Get<ListBox>(pi, "listBoxPeaks").SelectedIndex = 0;
                Press(pi, "buttonFit");
                Assert.True(pi.IsDisposed, "a saved fit closes Peak Information");
                Peak fit = frm_PeakInformation.peaks[0];
                Assert.NotSame(cs, fit);
                Assert.InRange(fit.channel, 441.1 - 0.3, 441.1 + 0.3);
                Assert.InRange(fit.fractionalError, cs.fractionalError / 2, cs.fractionalError * 2);
                Assert.Contains("Cs-137", fit.NuclideID);
            }, d =>
            {
                if (!(d is frm_InteractiveFit)) return;
                Press(d, "buttonFit");
                Press(d, "buttonSaveData");
            });
        }

        [Fact]
        public void InteractiveFit_OnTypedRegions_NoPeakTooManyPeaksEmptyAndLastChannels()
        {
            var others = new List<string>();
            int opened = 0;
            OnUi(f =>
            {
                Open(f, 661.66);
                var pk = frm_PeakInformation.peaks;
                pk.Clear();
                for (int c = 302; c <= 350; c += 4) pk.Add(new Peak { channel = c, A = new double[] { 100, c, 1 } });
                pk.Add(new Peak { channel = 32765, A = new double[] { 100, 32765, 1 } });
                for (int c = 425; c <= 428; c++) Frm_SpectrumViewer.primaryData.specData[c] = 0;
                var pi = new frm_PeakInformation();
                pi.Show();
                foreach (string region in new[] { "420 462", "300 360", "32740 32767" })
                {
                    // The last region ends on the last channel of a 32768-channel spectrum.
                    if (region.StartsWith("32")) Frm_SpectrumViewer.primaryData.nChannels = 32768;
                    Get<TextBox>(pi, "textBoxStart").Text = region.Split(' ')[0];
                    Get<TextBox>(pi, "textBoxEnd").Text = region.Split(' ')[1];
                    Press(pi, "buttonFit");
                }
                Assert.Contains(frm_PeakInformation.peaks, p => p.fit && p.start >= 32740);
                pi.Close();
            }, d =>
            {
                if (!(d is frm_InteractiveFit)) { others.Add(d.Text); return; }
                var count = Get<DomainUpDown>(d, "peakCountUpDown");
                double[] roi = frm_PeakInformation.roiCounts;
                switch (opened++)
                {
                    case 0:
                        // No stored peak inside: one peak. Empty channels stay empty for the fit, and
                        // the residual takes off the step continuum when the continuum is not fitted.
                        Assert.Equal("1", count.Text);
                        Assert.Equal(0, roi[6]);
                        object plotted = Get<System.Collections.IList>(Get<NPlot.Windows.PlotSurface2D>(d, "residuals"), "drawables")[0];
                        var residual = (double[])Get<NPlot.LinePlot>(plotted, "Drawable").OrdinateData;
                        double[] gauss = Get<double[]>(d, "gaussian"), step = Get<double[]>(d, "roiContinuum");
                        for (int n = 0; n < roi.Length; n++) Assert.Equal(roi[n] - gauss[n] - step[n], residual[n], 6);
                        break;
                    case 1:
                        Assert.Equal("12", count.Text);   // thirteen stored peaks, twelve fit in
                        break;
                    case 2:
                        Press(d, "buttonSaveData");
                        break;
                }
            });
            Assert.Equal(3, opened);
            Assert.Empty(others);
        }

        [Fact]
        public void SmearResolution_WidensThePeaksAndKeepsTheCounts()
        {
            OnUi(f =>
            {
                Open(f, 661.66);
                var sd = Frm_SpectrumViewer.primaryData;
                double total = sd.specData.Skip(2).Take(1022).Sum(x => (double)x);
                float height = sd.specData[441] - 100;
                float slope = sd.fFWSlope;
                Click(f, "menuItemSmearResolution_Click");
                Assert.Equal(total, sd.specData.Skip(2).Take(1022).Sum(x => (double)x), 0);
                Assert.InRange(sd.specData[441] - 100, 0.45 * height, 0.55 * height);
                Assert.Equal(2 * slope, sd.fFWSlope, 5);
            }, d =>
            {
                if (!(d is frm_SmearResolution)) return;
                double now = MCAIOx.Utils.FWHMe(Frm_SpectrumViewer.primaryData, 661.66);
                Get<TextBox>(d, "textBoxNewFWHM").Text = (2 * now).ToString();
                Press(d, "cmd_OK");
            });
        }

        [Fact]
        public void NaINonLinearity_IsOneAt662_HigherBelow_LowerAbove()
        {
            Assert.Equal(1.0, MCAIOx.NonLinearity.NaIPulseHeightRatio(662), 3);
            Assert.InRange(MCAIOx.NonLinearity.NaIPulseHeightRatio(100), 1.05, 1.2);
            Assert.InRange(MCAIOx.NonLinearity.NaIPulseHeightRatio(1332), 0.97, 0.999);
            Assert.Equal(1.0, MCAIOx.NonLinearity.NaIPulseHeightRatio(-5));
        }

        [Fact]
        public void SelectFileFormat_ReturnsTheExtension_EmptyOnCancel()
        {
            OnUi(f =>
            {
                // The format of the 1-based OutputFileFilterIndex is preselected.
                MCAIOx.Spectrum_IO.OutputFileFilterIndex = 2;
                var ff = new frm_SelectFileFormat();
                ff.Show();
                Press(ff, "cmd_OK");
                string second = MCAIOx.Spectrum_IO.OutputFileFilter().Split('|')[3];
                Assert.Equal(second.Substring(second.LastIndexOf('.')), frm_SelectFileFormat.Extension);
                ff = new frm_SelectFileFormat();
                ff.Show();
                Press(ff, "cmd_Cancel");
                Assert.Equal("", frm_SelectFileFormat.Extension);
            });
        }

        [Fact]
        public void About_OpensTheAcknowledgements()
        {
            string ack = null;
            OnUi(f =>
            {
                var about = new frm_AboutBox();
                about.Show();
                Assert.Matches(@"^Version [0-9.]+$", Get<Label>(about, "labelVersion").Text);
                Press(about, "buttonAcknowledgements");
                about.Close();
            }, d => ack = Get<TextBox>(d, "textBoxDescription").Text);
            Assert.Contains("NPlot", ack);
        }
    }
}
