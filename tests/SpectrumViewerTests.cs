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
    /// SpectrumViewer's main window as Main builds it, with its settings folder in a temp dir.
    /// Each test runs on its own STA thread; a timer answers InputBoxes (null: Cancel) and file
    /// dialogs (a file name) from Answers and closes any other dialog, so the handlers run as from
    /// the menus.
    /// </summary>
    [Collection("SpectrumViewer")]
    public class SpectrumViewerTests
    {
        static readonly Queue<string> Answers = new Queue<string>();
        static readonly List<string> Closed = new List<string>();
        static readonly string Home = Path.Combine(Path.GetTempPath(), "svtests" + Guid.NewGuid().ToString("N"));
        static readonly string Spectra = Path.Combine(Home, "spectra");
        static readonly string AppData = Path.Combine(Home, "Example Nuclear Software", "SpectrumViewer", "SpectrumViewer");

        static SpectrumViewerTests()
        {
            // Mono's ApplicationData folder is XDG_CONFIG_HOME; the data files go where the README puts them.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Directory.CreateDirectory(Spectra);
            Directory.CreateDirectory(AppData);
            foreach (string d in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
                File.Copy(d, Path.Combine(AppData, Path.GetFileName(d)));
        }

        static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);

        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(o, args);

        static void Click(Frm_SpectrumViewer f, string handler, object sender = null) => Call(f, handler, sender, EventArgs.Empty);

        static void Open(Frm_SpectrumViewer f, string file, MCAIOx.Spectrum_IO.SpectrumType t) => Call(f, "openFileNow", file, t);

        static void Drop(Frm_SpectrumViewer f, string handler, string file) =>
            Call(f, handler, null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

        /// <summary>
        /// An ASCII spectrum: header "channels live real zero gain quad title", then one count a line.
        /// </summary>
        static string WriteSpectrum(string name, float live, float zero, float gain, Func<int, float> counts, int channels = 256)
        {
            string file = Path.Combine(Spectra, name + ".txt");
            var lines = new List<string> { channels + " " + live + " " + live + " " + zero + " " + gain + " 0 " + name };
            for (int i = 0; i < channels; i++) lines.Add(counts(i).ToString());
            File.WriteAllLines(file, lines);
            return file;
        }

        static void OnUi(Action<Frm_SpectrumViewer> body)
        {
            Exception error = null;
            Closed.Clear();
            var t = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    {
                        Button open = d.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                        if (d is InputBox && Answers.Count > 0)
                        {
                            string answer = Answers.Dequeue();
                            if (answer == null) Get<Button>(d, "buttonCancel").PerformClick();
                            else
                            {
                                Get<TextBox>(d, "textBoxInput").Text = answer;
                                Get<Button>(d, "buttonOK").PerformClick();
                            }
                        }
                        else if (open != null && Answers.Count > 0)
                        {
                            d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Answers.Dequeue();
                            open.PerformClick();
                        }
                        else { Closed.Add(d.Text); d.Close(); }
                    }
                };
                timer.Start();
                var f = new Frm_SpectrumViewer();
                try
                {
                    f.Show();
                    Application.DoEvents();
                    body(f);
                }
                catch (Exception ex) { error = ex; }
                timer.Stop();
                f.Dispose();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            Answers.Clear();
            if (error != null) throw new Exception(error.ToString());
        }

        [Fact]
        public void Start_ReadsDataAndSettings_ExitKeepsThem()
        {
            OnUi(f =>
            {
                Assert.Equal(AppData, Frm_SpectrumViewer.AppDataPath);
                Frm_SpectrumViewer.ChannelByChannel = false;
                Frm_SpectrumViewer.PeakScanSigma = 3.5f;
                frm_ColorPicker.PrimaryLineWidth = 3;
                f.Close();
            });
            Frm_SpectrumViewer.ChannelByChannel = true;
            Frm_SpectrumViewer.PeakScanSigma = 5f;
            OnUi(f =>
            {
                Assert.Equal(3.5f, Frm_SpectrumViewer.PeakScanSigma);
                Assert.Equal(3, frm_ColorPicker.PrimaryLineWidth);
                Assert.True(Get<MenuItem>(f, "menuItemEnergy").Checked);
                var combo = Get<ComboBox>(f, "comboBoxCalibrationSources");
                Assert.Contains("Co-60", combo.Items.Cast<object>().Select(o => o.ToString()));
                // The isotope combo maps items to line lists across the separators; the dot-decimal
                // lines read the same under a comma-decimal locale.
                var iso = Get<ComboBox>(f, "comboBoxIsotopeSources");
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                iso.SelectedIndex = iso.Items.IndexOf("Cs-137");
                Thread.CurrentThread.CurrentCulture = culture;
                Assert.Equal(new[] { 661.66f }, Get<List<float>>(f, "isotopePeakList"));
                Frm_SpectrumViewer.ChannelByChannel = true;
                f.Close();
            });
        }

        [Fact]
        public void OpenPrimaryBackgroundReference_SubtractByChannelAndByEnergy()
        {
            string p = WriteSpectrum("p", 100, 0, 1, i => 100);
            string b1 = WriteSpectrum("b1", 200, 0, 1, i => i);
            string b2 = WriteSpectrum("b2", 100, 0, 2, i => 10 * i);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Open(f, b1, MCAIOx.Spectrum_IO.SpectrumType.background);
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.reference);
                Assert.Equal(100f, Frm_SpectrumViewer.referenceData.specData[7]);
                Click(f, "menuItemChannel_Click");
                Answers.Enqueue("0.5");
                Click(f, "menuItemSubtractBackgroundSpectrum_Click");
                var net = Get<float[]>(f, "primaryNetdata");
                Assert.Equal(100 - 0.5f * 50, net[50]);
                Assert.Equal(0f, net[250]);
                // By energy: primary channel 20 (20-21 keV) is half of background channel 10 (20-22 keV).
                Open(f, b2, MCAIOx.Spectrum_IO.SpectrumType.background);
                Click(f, "menuItemEnergy_Click");
                Answers.Enqueue("1");
                Click(f, "menuItemSubtractBackgroundSpectrum_Click");
                net = Get<float[]>(f, "primaryNetdata");
                Assert.Equal(100 - 0.5f * 100, net[20]);
                Assert.Equal(100 - 0.5f * 150, net[31]);
                Click(f, "menuItemSubtractBackgroundSpectrum_Click");
                Answers.Enqueue(null);
                Click(f, "menuItemSubtractBackgroundSpectrum_Click");
                Assert.False(Get<MenuItem>(f, "menuItemSubtractBackgroundSpectrum").Checked);
                Click(f, "menuItemChannel_Click");
            });
        }

        [Fact]
        public void CopyPrimaryToBackgroundAndReference_CopiesTheCounts()
        {
            string p = WriteSpectrum("c", 100, 0, 1, i => i + 1);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Click(f, "menuItemCopyPrimaryToBackground_Click");
                Click(f, "menuItemCopyPrimaryToReference_Click");
                Assert.Equal(43f, Frm_SpectrumViewer.backgroundData.specData[42]);
                Assert.Equal(43f, Frm_SpectrumViewer.referenceData.specData[42]);
            });
        }

        [Fact]
        public void SpectrumComponent_AddsTheScaledFile_CancelAddsNothing()
        {
            string p = WriteSpectrum("sc", 100, 0, 1, i => 100);
            string c = WriteSpectrum("sc2", 100, 0, 1, i => i);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                foreach (string a in new[] { c, "2" }) Answers.Enqueue(a);
                Click(f, "menuItemSpectrumComponent_Click");
                Assert.Equal(100f + 2 * 40, Frm_SpectrumViewer.primaryData.specData[40]);
                foreach (string a in new[] { c, null }) Answers.Enqueue(a);
                Click(f, "menuItemSpectrumComponent_Click");
                Assert.Equal(100f + 2 * 40, Frm_SpectrumViewer.primaryData.specData[40]);
                Assert.Empty(Closed);
            });
        }

        [Fact]
        public void Registration_WithoutRegistrationFile_IsRefusedAndTheProgramRuns()
        {
            OnUi(f =>
            {
                Answers.Enqueue("1.5");
                Click(f, "RegistrationToolStripMenuItem_Click");
                Assert.Equal(new[] { "Software Registration" }, Closed);
                Assert.True(Frm_SpectrumViewer.EvaluationVersion);
            });
        }

        [Fact]
        public void GainShift_RebinsByOverlapAndStoresTheCalibration()
        {
            string p = WriteSpectrum("g", 100, 0, 1, i => i);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                foreach (string a in new[] { "0", "2", "0" }) Answers.Enqueue(a);
                Click(f, "menuItemGainShift_Click");
                var d = Frm_SpectrumViewer.primaryData;
                Assert.Equal(2f, d.fEGain);
                Assert.Equal(20f + 21f, d.specData[10]);   // new channel 10 = 20-22 keV = old 20 and 21
                Assert.Equal(0f, d.specData[200]);          // beyond the old range
            });
        }

        [Fact]
        public void Smoothing_BinomialAndPseudoGaussianKernels()
        {
            string p = WriteSpectrum("s", 100, 0, 1, i => i == 100 ? 2700 : 0);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Call(f, "nPointSmooth_Click", new MenuItem { Tag = "1" }, EventArgs.Empty);
                var d = Frm_SpectrumViewer.primaryData.specData;
                Assert.Equal(new[] { 675f, 1350f, 675f }, d.Skip(99).Take(3));
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Call(f, "PG_nPointSmooth", new MenuItem { Tag = "4" }, EventArgs.Empty);
                d = Frm_SpectrumViewer.primaryData.specData;
                Assert.Equal(new[] { 0f, 100f, 300f, 600f, 700f, 600f, 300f, 100f, 0f }, d.Skip(96).Take(9));
            });
        }

        [Fact]
        public void Edit_MultiplyAndAddNoise_CalibrationPanel()
        {
            string p = WriteSpectrum("m", 100, 0, 1, i => i < 2 ? 7 : 10000, 2048);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                var d = Frm_SpectrumViewer.primaryData;
                Answers.Enqueue("0");
                Click(f, "menuItemMultiplyData_Click");
                Assert.Equal(0.1f, d.specData[5]);
                Assert.Equal(7f, d.specData[1]);
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                d = Frm_SpectrumViewer.primaryData;
                Click(f, "menuItemAddNoise_Click");
                Assert.InRange(d.specData.Skip(2).Take(2046).Average(), 9950, 10050);
                Assert.True(d.specData.Skip(2).Take(2046).Distinct().Count() > 50);
                Call(f, "hScrollBarZero_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 250));
                Assert.Equal(25f, d.fEZero);
                // Auto-cal on Co-60: peaks at channels 1163 and 1322 give 1173.23 and 1332.49 keV.
                Open(f, WriteSpectrum("co", 100, 0, 1, i => i == 1163 || i == 1322 ? 500 : 10, 2048), MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                var combo = Get<ComboBox>(f, "comboBoxCalibrationSources");
                combo.SelectedIndex = combo.Items.IndexOf("Co-60");
                Click(f, "buttonAutoCal_Click");
                d = Frm_SpectrumViewer.primaryData;
                Assert.Equal((1332.49f - 1173.23f) / 159f, d.fEGain, 4);
                Assert.Equal(1173.23f, d.fEZero + 1163 * d.fEGain, 2);
                // One click on either bar starts from the fitted values.
                float zero = d.fEZero, gain = d.fEGain;
                Call(f, "hScrollBarGain_Scroll", null, new ScrollEventArgs(ScrollEventType.SmallIncrement, Get<HScrollBar>(f, "hScrollBarGain").Value + 1));
                Assert.Equal(gain * 1.001f, d.fEGain, 5);
                Call(f, "hScrollBarZero_Scroll", null, new ScrollEventArgs(ScrollEventType.SmallIncrement, Get<HScrollBar>(f, "hScrollBarZero").Value + 1));
                Assert.InRange(d.fEZero, zero, zero + 0.2f);
            });
        }

        [Fact]
        public void SaveAs_StaysOffInTheEvaluationVersion_NewClearsTheWindow()
        {
            string p = WriteSpectrum("e", 100, 0, 1, i => 5);
            OnUi(f =>
            {
                Assert.True(Frm_SpectrumViewer.EvaluationVersion);
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Assert.False(Get<MenuItem>(f, "menuItemSaveAs").Enabled);
                Assert.Contains("(Evaluation Version)", f.Text);
                Assert.True(Get<MenuItem>(f, "menuItemEdit").Enabled);
                Click(f, "menuItemNew_Click");
                Assert.False(Get<MenuItem>(f, "menuItemEdit").Enabled);
                Assert.Equal(0, Frm_SpectrumViewer.primaryData.nChannels);
            });
        }

        [Fact]
        public void OpenEachFormatByDrop_StepThroughPrimaries()
        {
            string p = WriteSpectrum("f", 100, 0, 1, i => i % 50);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                var d = Frm_SpectrumViewer.primaryData;
                d.stAcqStartTime = d.stSampleStartTime = d.stSampleStopTime = d.stEffCalTime = d.stEnergyCalTime
                    = MCAIOx.C_Time.DateTimeToC_Time(new DateTime(2020, 1, 2));
                string[] files = new[] { ".std", ".amp" }.Select(x => Path.Combine(Spectra, "f" + x)).ToArray();
                foreach (string file in files)
                    Assert.Equal("", MCAIOx.Spectrum_IO.WriteSpectrum(file, ref d));
                foreach (string file in files)
                {
                    Drop(f, "panelSpectrum_DragDrop", file);
                    Assert.Equal(Path.GetFileName(file), Get<TextBox>(f, "textBoxSpectrum").Text);
                    Assert.Equal(49f, Frm_SpectrumViewer.primaryData.specData[49]);
                }
                Closed.Clear();
                Drop(f, "panelBackground_DragDrop", p);
                Drop(f, "panelReference_DragDrop", p);
                Assert.Equal(49f, Frm_SpectrumViewer.backgroundData.specData[99]);
                Assert.Equal(49f, Frm_SpectrumViewer.referenceData.specData[99]);
                // Two primaries in the store: > steps to the second and wraps to the first.
                var a = MCAIOx.Spectrum_IO.st_DataArray;
                var second = new MCAIOx.ST_DATA { nChannels = 256, fEGain = 1 };
                second.specData[5] = 9;
                MCAIOx.Spectrum_IO.st_DataArray = new[] { a[0], second, a[1], a[2] };
                MCAIOx.Spectrum_IO.nPrimarySpectra = 2;
                Click(f, "buttonPrimaryUp_Click");
                Assert.Equal(9f, Frm_SpectrumViewer.primaryData.specData[5]);
                Assert.Equal("2 of 2", Get<TextBox>(f, "textBoxPrimarySpectrum").Text);
                Click(f, "buttonPrimaryUp_Click");
                Assert.Equal(5f, Frm_SpectrumViewer.primaryData.specData[5]);
                MCAIOx.Spectrum_IO.nPrimarySpectra = 1;
                Assert.Empty(Closed);
            });
        }

        [Fact]
        public void GraphOptions_Print_HelpAndParameterWindows()
        {
            string p = WriteSpectrum("o", 100, 0, 1, i => 100 + i);
            OnUi(f =>
            {
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                Open(f, p, MCAIOx.Spectrum_IO.SpectrumType.reference);
                Click(f, "menuItemLinear_Click");
                Assert.True(Get<MenuItem>(f, "menuItemLinear").Checked);
                Click(f, "menuItemGridFine_Click");
                Assert.Equal(2, Get<int>(f, "nGridType"));
                Click(f, "menuItemGridNone_Click");
                Assert.Equal(0, Get<int>(f, "nGridType"));
                foreach (string h in new[] { "menuItemGuideVertical_Click", "menuItemGuideHorizontal_Click", "menuItemDragVertical_Click", "menuItemDragAxis_Click", "menuItemDragZoom_Click" })
                    Click(f, h);
                Click(f, "menuItemXaxisChannels_Click");
                Assert.True(Get<bool>(f, "X_Axis_Channels"));
                Click(f, "menuItemXaxisEnergy_Click");
                Call(f, "vScrollBarGlobalMax_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 100));
                Assert.Equal(Math.E, Get<double>(f, "globalMaxMultiplier"), 5);
                Call(f, "vScrollBarOffset_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 100));
                Assert.Equal(1 / Math.E, Get<double>(f, "referenceOffsetMultiplier"), 5);
                // No printer here: the page handler draws the plot onto a bitmap page. Show Lines
                // adds the calibration lines (59.54 keV, opaque green, and faint window bounds).
                var combo = Get<ComboBox>(f, "comboBoxCalibrationSources");
                combo.SelectedIndex = combo.Items.IndexOf("Am-241, Cs-137");
                Click(f, "buttonShowCalibrationLines_Click");
                using (var page = new System.Drawing.Bitmap(400, 300))
                using (var g = System.Drawing.Graphics.FromImage(page))
                {
                    var r = new System.Drawing.Rectangle(0, 0, 400, 300);
                    Call(f, "pd_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g, r, r, null));
                    Assert.Equal(frm_ColorPicker.PlotBackgroundColor.ToArgb(), page.GetPixel(200, 150).ToArgb());
                    int green = System.Drawing.Color.Lime.ToArgb();
                    Assert.True(Enumerable.Range(0, 400 * 300).Count(i => page.GetPixel(i % 400, i / 400).ToArgb() == green) > 100);
                }
                Click(f, "buttonShowCalibrationLines_Click");
                Click(f, "menuItemWhatsNew_Click");
                Click(f, "menuItemSpectrumParameters_Click");
                Click(f, "menuItemGraphColors_Click");
                Assert.Equal(3, Closed.Count);
                Assert.Equal("What's New in SpectrumViewer", Closed[0]);
                // An emptied gain box gets a warning from Update Plot instead of an exception.
                using (var sp = new frm_SpectrumParameters())
                {
                    sp.Show();
                    Get<TextBox>(sp, "txt_Egain").Text = "";
                    Call(sp, "buttonUpdateChannelEnergyPlot_Click", null, EventArgs.Empty);
                }
                Assert.Equal("Spectrum Parameters", Closed[3]);
            });
        }
    }
}
