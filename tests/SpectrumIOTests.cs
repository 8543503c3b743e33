/*
 * Round-trips a synthetic ST_DATA through Spectrum_IO's write and read for each supported
 * extension. It also checks which st_DataArray slot background and reference reads land in, how an
 * unknown extension and an undated spectrum are handled, and that the polynomial fitters recover
 * known coefficients. Reads leave their results in Spectrum_IO statics such as st_DataArray, the
 * slot indexes and LastSpectrumFileOpened. For that reason the class shares an xUnit collection
 * with the viewer tests, which keeps the two classes from running in parallel.
 */
using System;
using System.IO;
using MCAIOx;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Spectrum files through MCAIOx.Spectrum_IO as the viewer's Open, Save As and Convert use it.
    /// </summary>
    [Collection("SpectrumViewer")]  // shares the Spectrum_IO statics with the viewer tests
    public class SpectrumIOTests
    {
        /// <summary>
        /// Created once per run; the GUID keeps runs from sharing files.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "siotests" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Channel i holds scale * (1 + (7*i) % 50), so every channel is between scale and
        /// 50*scale; channel 3 holds 22*scale. Different scales tell the spectra apart after
        /// reading.
        /// </summary>
        static ST_DATA MakeSpectrum(float scale)
        {
            ST_DATA s = new ST_DATA();
            s.nChannels = 256;
            for (int i = 0; i < s.nChannels; i++) s.specData[i] = scale * (1 + (i * 7) % 50);
            s.fLiveTime = 100.5f;
            s.fRealTime = 120.5f;
            s.fEZero = 2f;
            s.fEGain = 0.5f;
            s.szSampleTitle = "Test spectrum " + scale;
            s.lFWtype = 0;
            s.fFWZero = 0.5f;
            s.fFWSlope = 0.03f;
            // One fixed time in all four timestamps, checked after reading.
            C_Time t = C_Time.DateTimeToC_Time(new DateTime(2016, 5, 17, 14, 33, 10));
            s.stAcqStartTime = t; s.stSampleStartTime = t; s.stSampleStopTime = t; s.stEffCalTime = t;
            s.IMS2MessageID = "MSG_ID 42 TEST";
            return s;
        }

        /// <summary>
        /// WriteSpectrum returns "" on success and an error text otherwise, which the assertion
        /// then shows.
        /// </summary>
        static string Write(string name, ST_DATA s)
        {
            string f = Path.Combine(Dir, name);
            Assert.Equal("", Spectrum_IO.WriteSpectrum(f, ref s));
            return f;
        }

        [Theory]
        [InlineData(".std")]
        [InlineData(".amp")]
        [InlineData(".phd")]
        [InlineData(".txt")]
        public void WriteThenReadKeepsCountsTimesCalibrationAndTitle(string ext)
        {
            ST_DATA s = MakeSpectrum(1f);
            string f = Write("rt" + ext, s);
            // Set to a non-zero value so that the check below shows reading a primary resets it to
            // 0.
            Spectrum_IO.PrimarySpectrumIndex = 3;

            // "" also says that the calibration was found in the file.
            Assert.Equal("", Spectrum_IO.ReadSpectrum(f, Spectrum_IO.SpectrumType.spectrum));
            Assert.Equal(0, Spectrum_IO.PrimarySpectrumIndex);
            Assert.Equal(f, Spectrum_IO.LastSpectrumFileOpened);
            ST_DATA r = Spectrum_IO.st_DataArray[0];
            Assert.Equal(256, r.nChannels);
            Assert.Equal(s.specData, r.specData);
            Assert.Equal(100.5f, r.fLiveTime);
            Assert.Equal(120.5f, r.fRealTime);
            Assert.Equal(2.0, r.fEZero, 3);
            Assert.Equal(0.5, r.fEGain, 4);
            Assert.Equal(0.0, r.fEQuad, 6);
            // Titles are compared after trimming and ignoring case.
            Assert.Equal(s.szSampleTitle, r.szSampleTitle.Trim(), true);
            // The ASCII header has no time field, so only the other formats are checked for it.
            if (ext != ".txt")
                Assert.Equal(DateTime.Parse("2016-05-17 14:33:10"), C_Time.C_TimeToDateTime(r.stAcqStartTime));
            // Only .phd keeps the message ID.
            if (ext == ".phd")
                Assert.Equal(s.IMS2MessageID, r.IMS2MessageID);
        }

        [Fact]
        public void BackgroundAndReferenceGoToTheSlotsAfterThePrimary()
        {
            // Scales 1, 2 and 3 mark the primary, background and reference.
            string p = Write("p.txt", MakeSpectrum(1f)), b = Write("b.std", MakeSpectrum(2f)), r = Write("r.amp", MakeSpectrum(3f));

            // The reference is read before the background, yet the background takes slot 1 and the
            // reference slot 2.
            Spectrum_IO.ReadSpectrum(p, Spectrum_IO.SpectrumType.spectrum);
            Spectrum_IO.ReadSpectrum(r, Spectrum_IO.SpectrumType.reference);
            Spectrum_IO.ReadSpectrum(b, Spectrum_IO.SpectrumType.background);

            Assert.Equal(1, Spectrum_IO.BackgroundSpectrumIndex);
            Assert.Equal(2, Spectrum_IO.ReferenceSpectrumIndex);
            // Background and reference reads leave LastSpectrumFileOpened at the primary file.
            Assert.Equal(p, Spectrum_IO.LastSpectrumFileOpened);
            for (int i = 0; i < 3; i++)
                Assert.Equal(MakeSpectrum(i + 1).specData, Spectrum_IO.st_DataArray[i].specData);
        }

        [Fact]
        public void UnknownExtensionIsUnsupported()
        {
            ST_DATA s = MakeSpectrum(1f);
            // Both directions reject the extension, and the write creates no file.
            Assert.Contains("UNSUPPORTED", Spectrum_IO.ReadSpectrum(Path.Combine(Dir, "a.xyz"), Spectrum_IO.SpectrumType.spectrum));
            Assert.Contains("UNSUPPORTED", Spectrum_IO.WriteSpectrum(Path.Combine(Dir, "a.xyz"), ref s));
            Assert.False(File.Exists(Path.Combine(Dir, "a.xyz")));
        }

        [Fact]
        public void UndatedSpectrumConvertedToPhdOpensAgain()
        {
            ST_DATA s = MakeSpectrum(1f);
            // Default C_Time values in every timestamp; writing and reading .phd must still
            // succeed.
            s.stAcqStartTime = new C_Time(); s.stSampleStartTime = new C_Time(); s.stSampleStopTime = new C_Time(); s.stEffCalTime = new C_Time();
            string f = Write("undated.phd", s);
            Assert.Equal("", Spectrum_IO.ReadSpectrum(f, Spectrum_IO.SpectrumType.spectrum));
            Assert.Equal(s.specData, Spectrum_IO.st_DataArray[0].specData);
        }

        [Fact]
        public void PolyfitRecoversAKnownPolynomial()
        {
            // FWHM = 1 + 0.1*Sqrt(E) + 0.001*E, as FWHMCalibration fits it.
            FWHMCalibration fc = new FWHMCalibration { Energies = "100 400 900 1600 2500", FWHMs = "" };
            // FWHMs is built like Energies, as a space-separated string, here with a trailing
            // space.
            foreach (double e in new double[] { 100, 400, 900, 1600, 2500 })
                fc.FWHMs += (1 + 0.1 * Math.Sqrt(e) + 0.001 * e) + " ";
            // Fits Zero + Slope*sqrt(E) + Quad*E to the five points.
            fc.MakeCoefficients();
            Assert.Equal(1.0, fc.Zero, 6);
            Assert.Equal(0.1, fc.Slope, 6);
            Assert.Equal(0.001, fc.Quad, 8);

            // mode +1 weights by 1/w^2: a point with a huge sigma hardly moves the line y = 3 + 2x.
            double[] x = { 0, 1, 2, 3, 4 }, y = { 3, 5, 7, 9, 100 }, w = { 1, 1, 1, 1, 1e6 }, a = new double[2];
            // 5 points, 2 coefficients (a[0] + a[1]*x), mode 1. The outlier's weight of 1/1e12
            // adds only (100 - 11)^2 / 1e12 = 7.9e-9 to chisq.
            POLYFIT.FIT(x, y, w, 5, 2, 1, a, out double chisq);
            Assert.Equal(3.0, a[0], 4);
            Assert.Equal(2.0, a[1], 4);
            Assert.True(chisq < 1e-6);
        }
    }
}
