#define DEBUG
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace BrivaNix
{
    /// <summary>
    /// Routines to perform ZA-Gauss algorithms
    /// </summary>
    static class Zagauss
    {
        static bool DEBUG_INFO = false;

        static string newLine = Environment.NewLine;

        internal const int MAX_CHANNELS = 32768;
        /// <summary>
        /// Offset of channel 0 inside every working array. The padding is DATA_SHIFT on each side,
        /// 2 * DATA_SHIFT in all.
        /// </summary>
        internal const int DATA_SHIFT = 128;  // Arrays for data are 256 elements larger than the channel count
        const bool SAVE_CONVOLUTES = true;
        const float FWHM_MULTIPLIER = 1.0f;

        /// <summary>
        /// Upper bound on the width of any smoothing or convolution filter, in channels. It is also
        /// the size of the coefficient buffers.
        /// </summary>
        const int MAX_CON_COEF = 257;
        static string m_LastSpectrumFileOpened = null;

        internal static int n_ROI;

        internal static double[] specData = new double[MAX_CHANNELS + 1];
        internal static List<double> smoothedData = new List<double>();
        internal static List<double> continuumData = new List<double>();
        internal static List<double> convoluteData = new List<double>();
        internal static List<double> fittedPeaksData = new List<double>();
        internal static List<double> identifiedPeaks = new List<double>();
        internal static bool internalBackgroundSubtracted = false;

        internal static string LastSpectrumFileOpened
        {
            get
            {
                return m_LastSpectrumFileOpened;
            }
            set
            {
                m_LastSpectrumFileOpened = value;
            }
        }
        /// <summary>
        /// Error messages returned if auto-calibration fails
        /// </summary>
        internal static string AutoCalibrateReturnString;

        /// <summary>
        /// Fill internal data structures with specData
        /// </summary>
        internal static void GetPeakData()
        {
            // The stages run in a fixed order. Smoothing feeds the convolute, the convolute feeds
            // peak search, the peak regions feed the step background, and the background feeds
            // integration and autocalibration. Each later stage has its own catch, so one failing
            // stage still lets the next run on whatever state is left.
            int maxChan = Spec_Param.nChan;
            double sense = AnalysisOptions.INIsensitivity;

            // Every working array carries DATA_SHIFT spare cells on each side, so channel c lives
            // at index c + DATA_SHIFT. Filters can then reach half their width past either end
            // without a bounds check. With 1024 channels each array holds 1280 cells, and channel
            // 0 sits at index 128.
            int maxIndex = maxChan + 2 * DATA_SHIFT;
            double[] yData = new double[maxIndex];
            double[] sData = new double[maxIndex];
            double[] cvtData = new double[maxIndex];
            double[] bkgData = new double[maxIndex];

            // Create working copy of spectral data
            try
            {
                // Only channels 0..nChan-1 are copied. The padding stays zero, so filters reaching
                // past either end read zero counts.
                for (int i = 0; i < maxChan; i++)
                    yData[i + DATA_SHIFT] = specData[i];

                // Smooth (and modify) initial data to reduce statistical fluctuations 
                SmoothData(maxChan, DATA_SHIFT, yData, sData);
            }
            catch (Exception ex)
            {
                // Without smoothed data none of the later stages has input, so this is the only
                // stage whose failure stops the analysis.
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "GetPeakData-F-");
                return;
            }
            //  Convolute the data to find peaks.

            try
            {
                if (AnalysisOptions.INIconvoluteRawData)
                {
                    // 1.8 is the convolute width in multiples of the local FWHM (see Convolute).
                    Convolute(1.8, 0, maxChan - 1, DATA_SHIFT, yData, cvtData);
                }
                else
                {  // Convolute smoothed data
                    Convolute(1.8, 0, maxChan - 1, DATA_SHIFT, sData, cvtData);
                }
                // The convolute is exported unshifted, with list index = channel, for display.
                convoluteData.Clear();
                for (int i = DATA_SHIFT; i < DATA_SHIFT + maxChan; i++)
                {
                    convoluteData.Add(cvtData[i]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "Convolute-F-");
            }
            // Locate peaks in the Convoluted data.
            try
            {
                // nPeaks is reset here because the peak finder only ever appends and reads the
                // previous peak's position.
                Ancalc.Peaks.nPeaks = 0;
                ModifiedFindPeaks(0, maxChan - 1, DATA_SHIFT, sense, sData, cvtData);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "FindPeaks-F-");
            }
            // Generate background continuum data
            try
            {
                // DrawSteps may shrink peak boundaries, so it must run before integration reads
                // pks/pke.
                DrawSteps(maxChan, DATA_SHIFT, sData, bkgData);
                continuumData.Clear();
                for (int i = DATA_SHIFT; i < DATA_SHIFT + maxChan; i++)
                {
                    continuumData.Add(bkgData[i]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "DrawSteps-F-");
            }
            // Integrate data to complete peak analysis 
            try
            {
                IntegratePeaks(yData, bkgData, cvtData, sData);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "Integrate-F-");
            }
            /// Autocalibrate if requested
            if (AnalysisOptions.INIautoCalibrate)
            {
                // This runs after integration, because it fits the net counts yData - bkgData
                // inside the final peak regions. It replaces EZero/EGain/EQuad for every later
                // energy conversion.
                AutoCalibrateReturnString = AutoCalibrate(yData, bkgData);
            }
            // Save background if requested
            if (AnalysisOptions.INImakeSystemBackground)
            {
                // Making a system background and subtracting one are exclusive. When a background
                // is being saved, nothing is subtracted from this spectrum.
                SaveSystemBackground();
            }
            else if (AnalysisOptions.INIsystemBackground_File != null && AnalysisOptions.INIsystemBackground_File != string.Empty)
                SubtractSystemBackground(AnalysisOptions.INIsystemBackground_File, bkgData);
        }

        #region Smooth Data

        /// <summary>
        /// Two Savitzky-Golay passes, each median FWHMs wide. After that, any channel whose
        /// smoothed value fell more than vari standard deviations below the raw count is put back
        /// to the raw count. This keeps narrow, strong peaks from being flattened.
        /// </summary>
        internal static void SmoothData(int maxChan, int yOffset, 
                                       double[] yData, double[] sData)
        {
            float median = 1.0f;
            float vari = 6.0f;
            double[] rawData = new double[yData.Length];

            /// Tweak the users settings for LaBr detectors at high gamma energies
            /// These algorithms are too sensitive for these spectra
            switch (AnalysisOptions.INIfwDetectorType)
            {
                // Per detector type: median is the smoothing width in FWHMs, and vari is the
                // number of Poisson sigmas allowed before a channel is restored. An unlisted type
                // keeps the defaults 1.0 and 6.0.
                case 0:    //Nai
                    median = 0.8f;
                    vari = 6.0f;
                    break;
                case 1:  // LaBr 
                    median = 0.8f;
                    vari = 6.0f;
                    break;
                case 2: // HPGe
                    median = 1.0f;
                    vari = 4.0f;
                    break;
                case 3: // CzT
                    median = 1.0f;
                    vari = 6.0f;
                    break;
            }
            // The first pass writes into a scratch array so that the second pass reads fully
            // smoothed input. The offsets are equal because both arrays share the padded layout.
            SgSmooth(maxChan, median, yData, yOffset, rawData, yOffset);
            SgSmooth(maxChan, median, rawData, yOffset, sData, yOffset);

            smoothedData.Clear();
            /// Second pass eliminates double peaks - for better or worse.
            for (int i = yOffset; i < yOffset + maxChan; i++)
            {
                float tempd = 0;
                // Zero or negative counts give a tolerance of 0, so any smoothed value below the
                // raw value is restored there.
                if (yData[i] > 0)
                    tempd = vari * Convert.ToSingle(Math.Sqrt(yData[i]));
                // Example: raw 100 and vari 6 give a tolerance of 6 * 10 = 60. A smoothed value
                // below 40 is replaced by 100.
                if (sData[i] < yData[i] - tempd)
                {
                    if (DEBUG_INFO) 
                        Debug.Print("Channel: " + (i - yOffset).ToString() +
                        " ,S[i]: " + sData[i].ToString() +
                        " ,Y[i]: " + yData[i].ToString() +
                        " ,sigma: " + ((yData[i] - sData[i]) / (tempd / vari)).ToString());

                    sData[i] = yData[i];
                }
                smoothedData.Add(sData[i]);
            }
        }
        /// <summary>
        /// Smoothing Filter for spectral data
        /// </summary>
        /// <param name="maxChan">Channel Range</param>
        /// <param name="width_Multiplier">Number of FWHMs for smoothing</param>
        /// <param name="rawData"></param>
        /// <param name="rawOffset"></param>
        /// <param name="yData"></param>
        /// <param name="yOffset"></param>
        internal static void SgSmooth(int maxChan, double width_Multiplier,
            double[] rawData, int rawOffset, double[] yData, int yOffset)
        {
            // The filter width follows the detector resolution channel by channel. Coefficients
            // are only recomputed when the rounded odd width changes.
            int nwidth = 0, init = 0, ld = 0;
            int i, j, m;
            double d;
            double[] a = new double[MAX_CON_COEF + 1];

            // Channels 0 and 1 are not written here, so they keep whatever the output array
            // already held.
            for (i = 2; i < maxChan; i++)
            {
                // Compute Width of smoothing filter at this channel
                if (width_Multiplier < 0)
                    d = -(width_Multiplier);
                else
                {  // Smooth N FWHMS
                    d = Cfwhm(i) * width_Multiplier;
                }
                // The width is clamped to 5..MAX_CON_COEF channels before it is made odd. Example:
                // an FWHM of 7.6 channels with multiplier 1 rounds to 8 and becomes 9 after the
                // odd step.
                nwidth = Math.Max(5, Convert.ToInt32(d));
                nwidth = Math.Min(nwidth, MAX_CON_COEF);

                // WIDTH should be an odd number
                if (i + nwidth / 2 > maxChan + rawOffset)
                    nwidth = (maxChan + rawOffset - i) * 2;
                // An odd width gives a window centred on channel i, with nwidth/2 points on each
                // side.
                if (nwidth % 2 == 0)
                    nwidth++;

                try
                {
                    if (nwidth != init)
                    {
                        init = nwidth;
                        if (DEBUG_INFO)
                            Debug.Print("sgSmooth-I- i = " + i + " nwidth = " + nwidth);
                        ld = 0;
                        m = 2;
                        // Quadratic (m = 2) smoothing coefficients (ld = 0, no derivative), with
                        // nwidth/2 points left and right of the centre.
                        SavitzkyGolay.Savgol(a, nwidth, nwidth / 2, nwidth / 2, ld, m);
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print("sgSmooth-F- " + ex.Message + " i = " + i);
                    return;
                }
                // Coefficient layout read here: a[1] is the centre, a[2..nwidth/2+1] are the
                // points 1, 2, ... to the left, and a[nwidth] downward are the points 1, 2, ... to
                // the right.
                yData[i + yOffset] = rawData[i + rawOffset] * Convert.ToSingle(a[1]);
                for (j = 1; j <= nwidth / 2; j++)
                    yData[i + yOffset] += rawData[i + rawOffset - j] * Convert.ToSingle(a[j + 1]);
                // j = nwidth maps to offset +1 and j = nwidth/2 + 2 maps to offset +nwidth/2, so
                // each right-hand coefficient lands on its mirror channel.
                for (j = nwidth; j > nwidth / 2 + 1; j--)
                {
                    int k = i + rawOffset + (nwidth + 1 - j);  // added
                    yData[i + yOffset] += rawData[k] * Convert.ToSingle(a[j]);
                }
            }
        }

        /// <summary>
        /// Same filter as SgSmooth, with a caller-chosen derivative order ld and polynomial order
        /// on float data. Left-hand reads are clamped at array index 0.
        /// </summary>
        internal static void SavitskyGolayDriver(int ld, int order, int maxChan,
            double width_Multiplier, float[] rawData, int rawOffset, float[] yData, int yOffset)
        {
            int nwidth = 0, init = 0, direction = 0;
            double d;

            double[] a = new double[MAX_CON_COEF + 1];

            for (int i = 2; i < maxChan; i++)
            {
                if (width_Multiplier < 0)
                    d = -(width_Multiplier);
                else
                {  // Smooth N FWHMS
                    d = Cfwhm(i) * width_Multiplier;
                }
                nwidth = Math.Max(5, Convert.ToInt32(d));
                nwidth = Math.Min(nwidth, MAX_CON_COEF);

                // WIDTH should be an odd number
                if (i + nwidth / 2 > maxChan + rawOffset)
                    nwidth = (maxChan + rawOffset - i) * 2;
                if (nwidth % 2 == 0)
                    nwidth++;

                try
                {
                    if (nwidth != init)
                    {
                        init = nwidth;
                        if (DEBUG_INFO)
                            Debug.Print("SGderivative-I- i = " + i + " nwidth = " + nwidth);
                        SavitzkyGolay.Savgol(a, nwidth, nwidth / 2, nwidth / 2, ld, order);
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print("sgSmooth-F- " + ex.Message + " i = " + i);
                    return;
                }
                yData[i + yOffset] = rawData[i + rawOffset] * Convert.ToSingle(a[1]);
                for (int j = 1; j <= nwidth / 2; j++)
                {
                    // Clamping to index 0 keeps a window near the start of the array from reading
                    // before the buffer.
                    direction = Math.Max(0, i + rawOffset - j);
                    yData[i + yOffset] += rawData[direction] * Convert.ToSingle(a[j + 1]);
                }
                for (int j = nwidth; j > nwidth / 2 + 1; j--)
                {
                    direction = i + rawOffset + (nwidth + 1 - j);  // added
                    yData[i + yOffset] += rawData[direction] * Convert.ToSingle(a[j]);
                }
            }
        }
        #endregion Smooth Data

        #region Convolute
        /// <summary>
        /// Performs convolution operations.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="startChan"></param>
        /// <param name="endChan"></param>
        /// <param name="offset"></param>
        /// <param name="yData"></param>
        /// <param name="convoluteData"></param>
        private static void Convolute(double width, int startChan, int endChan, int offset, 
            double[] yData, double[] convoluteData)
        {
            // Matched filter: a zero-sum Gaussian of FWHM width * Cfwhm is correlated with the
            // data. The result is divided by the Poisson noise of that sum, so convoluteData is a
            // signal-to-noise value. Positive values mark peaks and negative values mark the
            // flanks and the flat continuum.
            int oldV = 0, v = 0, s = 0;
            double d;
            double[] conv = new double[MAX_CON_COEF];

            //  Create a convolute

            for (int i = offset + startChan; i < offset + endChan; i++)
            {
                if (width < 0.0)
                    d = -(width);
                else
                    d = Cfwhm(i - offset) * width;

                // At least 3 channels, at most MAX_CON_COEF, then made odd so the kernel is
                // centred.
                v = Math.Max(3, Convert.ToInt32(d));
                if (v > MAX_CON_COEF)
                {
                    v = MAX_CON_COEF;
                    if (DEBUG_INFO)
                        Debug.Print("Convolute-W- MAX_CON_COEF limit at channel " + (i - offset));
                }

                if (v % 2 == 0) v += 1;

                // The kernel is rebuilt only when the width grows. Once a wider kernel exists,
                // narrower channels keep using it, and s stays its half-width.
                if (v > oldV)
                {  // Only compute convolute if new filter is bigger
                    oldV = v;
                    double avg = 0.0;
                    // -2.7726 is -4 ln 2, so exp(scale * x^2) falls to one half at x = d/2. The
                    // kernel is therefore a Gaussian whose FWHM is d channels.
                    double scale = -2.7726 / (d * d);
                    s = v / 2;

                    for (int j = 0; j < v; j++)
                    {
                        conv[j] = Math.Exp(scale * Math.Pow(j - s, 2.0));
                        avg += conv[j];  // Convolute is made to sum to zero 
                    }
                    avg = avg / v;
                    // Subtracting the mean makes the kernel sum to zero. A constant or linear
                    // background then gives no response, and only curvature such as a peak does.
                    for (int j = 0; j < v; j++) conv[j] -= avg;
                    if (DEBUG_INFO)
                    {
                        Debug.Print("Convolute-I- New Convolute (Value = " + v +
                        ") computed at channel= " + (i - offset) + " Energy = " +
                        ConvToEnergy(i - offset));
                    }
                }
                double sumY = 0.0, sumY2 = 0.0;
                for (int j = 0; j < oldV; j++)
                {
                    sumY += yData[i + j - s] * conv[j];
                    // For Poisson data the variance of the weighted sum is sum(y * w^2), so sumY /
                    // sqrt(sumY2) is the result in standard deviations.
                    sumY2 += yData[i + j - s] * Math.Pow(conv[j], 2.0);
                }
                // A zero sum or a non-positive variance (zero-count window) is stored as 0 rather
                // than divided.
                if (sumY != 0.0 && sumY2 > 0.0)
                    convoluteData[i] = Convert.ToSingle(sumY / Math.Sqrt(sumY2));
                else
                    convoluteData[i] = 0.0;
            }
            int length = convoluteData.Length;
            double[] smoothedArr = new double[length];
            // The significance trace is itself smoothed over half an FWHM, to suppress
            // single-channel maxima before peak search.
            SgSmooth(Spec_Param.nChan, 0.5, convoluteData, DATA_SHIFT,
                smoothedArr, DATA_SHIFT);
            for (int j = 0; j < length; j++)
                convoluteData[j] = smoothedArr[j];
        }
        #endregion Convolute

        #region Peak Finding
        /// <summary>
        /// Peak search on the convolute. A peak is a local maximum that then falls for two
        /// channels, at least half an FWHM past the previous accepted peak. It is kept only if its
        /// significance reaches sense and its energy exceeds the configured minimum. Boundaries are
        /// then walked outward from each peak and refined on the data.
        /// </summary>
        private static void ModifiedFindPeaks(int startChan, int endChan, int offset, double sense,
                                       double[] yData, double[] convoluteData)
        {
            int i, ib, ie, stat;
            StreamWriter os = null;

            // The start and end are moved back into a region where the convolute is negative, so
            // the scan begins and ends in continuum rather than inside a peak.
            ib = offset + startChan;
            while (convoluteData[ib] >= 0.0 && ib > offset)
                ib--;
            ie = offset + endChan;
            while (convoluteData[ie] >= 0.0 && ie > offset)
                ie--;
            if (DEBUG_INFO)
            {
                Debug.Print("FindPeaks-I-  Initial:  start = " + startChan +
                    "   Stop = " + endChan);
                Debug.Print("FindPeaks-I- Adjusted:  start = " + (ib - offset) +
                    "   Stop = " + (ie - offset));
            }

            while (ib < ie)
            {
                // The minimum separation from the previous peak is half the local FWHM in
                // channels.
                stat = Convert.ToInt32(Cfwhm(ib - offset)) / 2;

                while (ib < ie)
                {
                    // A maximum is accepted only when followed by two non-rising steps. The
                    // distance test reads Pos[nPeaks], which is the slot at index 0 before any
                    // peak is stored.
                    if (convoluteData[ib] >= convoluteData[ib + 1] &&
                        convoluteData[ib + 1] > convoluteData[ib + 2] &&
                        ib - Ancalc.Peaks.Pos[Ancalc.Peaks.nPeaks] > stat)
                    {
                        break;
                    }
                    ib++;
                }
                if (DEBUG_INFO)
                {
                    Debug.Print(newLine + "FindPeaks-I- Peak at " + (ib - offset));
                    for (i = ib - 2; i <= ib + 2; i++)
                        Debug.Print((i - offset) + "  " + yData[i] + "  "
                                        + convoluteData[i]);
                }
                // ConvToEnergy takes an unshifted channel, hence the subtraction of DATA_SHIFT.
                float tempPos = (float)ConvToEnergy(ib - DATA_SHIFT);
                if (convoluteData[ib] >= sense && 
                    tempPos > AnalysisOptions.INIminimumPeakEnergy &&
                    Ancalc.Peaks.nPeaks < 419)
                {
                    if (Ancalc.Peaks.nPeaks == 0)
                    {
                        Ancalc.Peaks.nPeaks++;
                        Ancalc.Peaks.Pos[Ancalc.Peaks.nPeaks] = ib;
                        Ancalc.Peaks.cvtht[Ancalc.Peaks.nPeaks] = convoluteData[ib];
                    }
                    else
                    {
                        if (ib - Ancalc.Peaks.Pos[Ancalc.Peaks.nPeaks] > stat)
                        {
                            Ancalc.Peaks.nPeaks++;
                            Ancalc.Peaks.Pos[Ancalc.Peaks.nPeaks] = ib;
                            Ancalc.Peaks.cvtht[Ancalc.Peaks.nPeaks] = convoluteData[ib];
                        }
                        else
                            if (DEBUG_INFO) 
                                Debug.Print("FindPeaks-W- iFwTest failure at " + (ib - offset));
                    }
                }
                // Walk on to the next valley (two non-falling steps) before looking for the next
                // maximum.
                while (ib < ie)
                {
                    if (convoluteData[ib] <= convoluteData[ib + 1] &&
                        convoluteData[ib + 1] <= convoluteData[ib + 2] &&
                        ib - Ancalc.Peaks.Pos[Ancalc.Peaks.nPeaks] > stat)
                    {
                        break;
                    }
                    ib++;
                }
                if (DEBUG_INFO)
                    Debug.Print("FindPeaks-I- Valley at " + (ib - offset));
            }

            if (DEBUG_INFO)
            {
                Debug.Print(" ");
                Debug.Print("FindPeaks-I- First guess peak boundaries");
            }

            if (Output.batchMode)
            {  // Save Peak Locations to file for subsequent analysis or reference.
                os = new StreamWriter(Output.AddResultsPath(Output.convolutePeakFileName), true);
                os.WriteLine("Spectrum File: " + Output.stripPath(LastSpectrumFileOpened));
                os.WriteLine(Ancalc.Peaks.nPeaks.ToString());
            }

            for (i = 1; i <= Ancalc.Peaks.nPeaks; i++)
            {
                // testLO/testHI stop the boundary walk once the convolute drops below -height *
                // endPoint. A non-positive setting leaves the threshold at -1e23, so only the
                // two-step minimum rule ends the walk.
                double testLO = -10E22f;
                if (AnalysisOptions.INIlowerEndPoint > 0.0)
                    testLO = -convoluteData[Convert.ToInt32(Ancalc.Peaks.Pos[i])] * AnalysisOptions.INIlowerEndPoint;
                double testHI = -10E22f;
                if (AnalysisOptions.INIupperEndPoint > 0.0)
                    testHI = -convoluteData[Convert.ToInt32(Ancalc.Peaks.Pos[i])] * AnalysisOptions.INIupperEndPoint;

                ib = Convert.ToInt32(Ancalc.Peaks.Pos[i]);
                while (true)
                {
                    // Walk left while the convolute keeps falling. Stop at the first point where
                    // it has been rising for two channels toward the left, or where it crosses the
                    // threshold.
                    if ((convoluteData[ib] < convoluteData[ib - 1] &&
                         convoluteData[ib - 1] < convoluteData[ib - 2]) ||
                         (convoluteData[ib] < testLO))
                    {
                        break;
                    }
                    if (ib > offset) ib--;
                    else
                        break;
                }

                Ancalc.Peaks.pks[i] = ib;
                ib = Convert.ToInt32(Ancalc.Peaks.Pos[i]);
                while (true)
                {
                    if ((convoluteData[ib] < convoluteData[ib + 1] &&
                         convoluteData[ib + 1] < convoluteData[ib + 2]) ||
                         (convoluteData[ib] < testHI))
                        break;

                    // The right-hand walk is bounded by endChan so it never runs past the last
                    // channel.
                    if (ib < endChan + offset) ib++;
                    else
                        break;
                }
                Ancalc.Peaks.pke[i] = ib;

                if (DEBUG_INFO)
                    Debug.Print("FindPeaks-I- "
                                 + i + " "
                                 + (Ancalc.Peaks.pks[i] - offset) + " "
                                 + (Ancalc.Peaks.Pos[i] - offset) + " "
                                 + (Ancalc.Peaks.pke[i] - offset));

                // The batch file is appended, not overwritten. Each spectrum adds its file name,
                // its peak count, then one line per peak: index, channel and significance.
                if (Output.batchMode)
                {   
                    os.WriteLine
                        (i
                        + " " + (Ancalc.Peaks.Pos[i] - offset).ToString()
                        + " " + convoluteData[Convert.ToInt32(Ancalc.Peaks.Pos[i])].ToString());
                }
            }
            if (os != null) 
                os.Close();

            if (DEBUG_INFO)
                Debug.Print("FindPeaks-I- Refining peak boundaries");

            for (i = 1; i <= Ancalc.Peaks.nPeaks; i++)
            {
                // pke[i] == pks[i+1] means two peaks share a boundary channel and form one
                // multiplet region. For the last peak this compares against pks[nPeaks+1].
                if (Ancalc.Peaks.pke[i] == Ancalc.Peaks.pks[i + 1])
                {   /// Adjacent regions
                    ib = Convert.ToInt32(Ancalc.Peaks.pks[i]);
                    // The start is pushed left down the raw data until the counts stop falling, so
                    // the region begins at the foot of the peak.
                    while (yData[ib] > yData[ib - 1])
                    {
                        ib--;
                        Ancalc.Peaks.pks[i]--;
                    }

                    // The shared boundary is moved only when it lies below both peak tops. It then
                    // moves to the local minimum of the raw data between them, and both
                    // neighbours' limits move together so they stay adjacent.
                    if (yData[Convert.ToInt32(Ancalc.Peaks.Pos[i])] >
                        yData[Convert.ToInt32(Ancalc.Peaks.pke[i])] &&
                        yData[Convert.ToInt32(Ancalc.Peaks.Pos[i + 1])] >
                        yData[Convert.ToInt32(Ancalc.Peaks.pke[i])])
                    {
                        ib = Convert.ToInt32(Ancalc.Peaks.pke[i]);
                        while (yData[ib] > yData[ib - 1])
                        {
                            ib--;
                            Ancalc.Peaks.pke[i]--;
                            Ancalc.Peaks.pks[i + 1]--;
                        }
                        while (yData[ib] > yData[ib + 1])
                        {
                            ib++;
                            Ancalc.Peaks.pke[i]++;
                            Ancalc.Peaks.pks[i + 1]++;
                        }
                    }
                }
                else
                {   /// Not adjacent so need to assign start/stop chan.
                    // stat is recomputed here as one full FWHM, but the boundary loops below do
                    // not read it.
                    stat = Convert.ToInt32(1.0 * Cfwhm(Convert.ToInt32(Ancalc.Peaks.Pos[i] - DATA_SHIFT)));

                    ib = Convert.ToInt32(Ancalc.Peaks.pke[i]);
                    // For isolated peaks the end grows while the convolute stays non-positive and
                    // the counts keep falling. The start grows left while the counts keep falling.
                    while (convoluteData[ib + 1] <= 0.0 && yData[ib + 1] <= yData[ib] && ib < offset + endChan)
                    {
                        ib++;
                    }
                    Ancalc.Peaks.pke[i] = ib;

                    ib = Convert.ToInt32(Ancalc.Peaks.pks[i]);
                    while (yData[ib - 1] <= yData[ib] && ib > offset)
                    {
                        ib--;
                    }
                    Ancalc.Peaks.pks[i] = ib;
                }
                if (DEBUG_INFO)
                    Debug.Print("FindPeaks-I- "
                                 + i + " "
                                 + (Ancalc.Peaks.pks[i] - offset) + " "
                                 + (Ancalc.Peaks.Pos[i] - offset) + " "
                                 + (Ancalc.Peaks.pke[i] - offset));

            }

            /// Prevent peak regions overlap
            for (i = 2; i <= Ancalc.Peaks.nPeaks; i++)
            {
                // After refinement a region may end past the start of the next one. Clipping to
                // the shared channel makes the two adjacent, and later stages then treat them as
                // one multiplet.
                if (Ancalc.Peaks.pke[i - 1] > Ancalc.Peaks.pks[i])
                {
                    Ancalc.Peaks.pke[i - 1] = Ancalc.Peaks.pks[i];
                }
            }
        }

        /// <summary>
        /// Step background under each peak group. Between the higher end value (left) and the lower
        /// one (right), the background changes in proportion to the running integral of counts
        /// above the lower end, so the step follows the peak's cumulative area. If the step ever
        /// rises above the smoothed data, that peak's boundary is pulled in by one channel and the
        /// whole background is redrawn.
        /// </summary>
        private static void DrawSteps(int maxChan, int offset, double[] sData, double[] bData)
        {
            // Work arrays are indexed from 1 and sized for the 419-peak cap plus spare slots.
            int[] pStart = new int[Ancalc.MAX_PEAKS];
            int[] pStop = new int[Ancalc.MAX_PEAKS];
            int[] flag = new int[Ancalc.MAX_PEAKS];
            int i, start, stop, j, ch, p, d;
            double left = 0, right = 0, c1;
            bool restart;

            do
            {
                restart = false;
                // Each pass starts from the smoothed data, so channels outside every peak group
                // keep the smoothed counts as their background.
                for (i = offset; i < offset + maxChan; i++)
                    bData[i] = sData[i];

                i = 0; j = 0;
                while (i < Ancalc.Peaks.nPeaks)
                {
                    i += 1;
                    j += 1;
                    pStart[j] = Convert.ToInt32(Ancalc.Peaks.pks[i]);
                    pStop[j] = Convert.ToInt32(Ancalc.Peaks.pke[i]);

                    // Peaks that share boundaries are merged into one group spanning from the
                    // first start to the last end.
                    while (pStop[j] == Ancalc.Peaks.pks[i + 1] && i < Ancalc.Peaks.nPeaks)
                    {
                        pStop[j] = Convert.ToInt32(Ancalc.Peaks.pke[i + 1]);
                        i++;
                    }
                }

                for (i = 1; i <= j; i++)
                {
                    // The scan always runs from the higher end toward the lower one, with d = +1
                    // or -1, so the step always descends.
                    double temp1 = sData[pStart[i]], temp2 = sData[pStop[i]];
                    if (temp1 > temp2)
                    {
                        left = temp1;
                        right = temp2;
                        start = pStart[i];
                        stop = pStop[i];
                        d = 1;
                    }
                    else
                    {
                        left = temp2;
                        right = temp1;
                        start = pStop[i];
                        stop = pStart[i];
                        d = -1;
                    }

                    // 040699 - Added Try/Catch routine to prevent crash
                    try
                    {
                        c1 = 0;
                        for (ch = start; ; ch += d)   // NOTE PECULIAR TERMINATION LOGIC
                        {
                            // c1 is first the total of |s - right| over the group, then becomes
                            // the scale that takes the step from left to right. Example: left 50,
                            // right 10 and counts 50, 110, 10 give a total of 140 and c1 =
                            // -40/140. The cumulative excess 40, 140, 140 then gives 38.6, 10, 10.
                            c1 = c1 + Math.Abs(sData[ch] - right);
                            if (ch == stop)
                                break;
                        }

                        // A flat group (all counts equal to right) would divide by zero, so c1
                        // becomes 1.0 instead.
                        if (c1 == 0)
                        {
                            c1 = 1.0;
                            if (DEBUG_INFO)
                                Debug.Print("DrawSteps-W- c1=0, i=" + i + ", start/stop=" + (pStart[i] - offset) + "/" +
                                            (pStop[i] - offset));
                        }
                        else
                            c1 = ((right - left) / c1);
                        double step = 0;

                        for (ch = start; ; ch += d)
                        {
                            step += (sData[ch] - right);
                            float newdata = Convert.ToSingle(left + c1 * step);

                            int ii = 0;
                            // ii is the first peak whose region contains ch. It stays 0 when no
                            // region does.
                            for (p = 0; p <= Ancalc.Peaks.nPeaks; p++)
                                if (ch >= Ancalc.Peaks.pks[p] && ch <= Ancalc.Peaks.pke[p])
                                {
                                    ii = p; break;
                                }

                            // Each peak can be trimmed only once (flag != 0). When the step
                            // overshoots, its end is pulled in if ch is right of the centroid,
                            // otherwise its start. The pass is then abandoned and redrawn with the
                            // new limits.
                            if (newdata > sData[ch] && flag[ii] == 0)
                            {
                                if (ch >= Ancalc.Peaks.Pos[ii])
                                {
                                    Ancalc.Peaks.pke[ii]--;
                                    flag[ii] = flag[ii] | 1;
                                    if (DEBUG_INFO)
                                        Debug.Print("DrawSteps-I- Peak " + ii + " end reduced to " +
                                            (Ancalc.Peaks.pke[ii] - offset));
                                }
                                else
                                {
                                    Ancalc.Peaks.pks[ii]++;
                                    flag[ii] = flag[ii] | 2;
                                    if (DEBUG_INFO)
                                        Debug.Print("DrawSteps-I- Peak " + ii + " start increased to " +
                                            (Ancalc.Peaks.pks[ii] - offset));
                                }
                                // 040699 - Fix infinite loop problem
                                restart = true;
                                break;
                            }

                            bData[ch] = newdata;
                            if (ch == stop)
                            {
                                if (DEBUG_INFO)
                                    Debug.Print("DrawSteps-I- Peak " + i + " / " + j + " Finished");
                                break;          // NOTE PECULIAR TERMINATION LOGIC
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Print("DrawSteps-W- " + ex.Message);
                    }
                    if (restart)
                        break;
                }
            } while (restart);
            // 040699 - Prevent data inversions
            for (i = offset; i < offset + maxChan; i++)
                if (bData[i] > sData[i])
                {
                    bData[i] = sData[i] - 1.0;
                    if (DEBUG_INFO)
                        Debug.Print("DrawSteps-W- Continuum Inversion at channel " + (i - offset));
                }
        }

        #endregion Peak Finding

        #region Peak Fitting
        /// <summary>
        /// Refine the centroids and widths from the convolute, then fit each single region or
        /// multiplet, drop peaks with a non-positive or non-finite area, and build the fitted curve
        /// for display.
        /// </summary>
        private static void IntegratePeaks(double[] yData, double[] bkgData,
                                           double[] cnvData, double[] smoData)
        {
            int p;
            double a1, b1, c1, denom, a, num;
            double[] fittedPeaks = new double[yData.Length];

            /// Refine centroid position to fractional weighted centroid
            for (p = 1; p <= Ancalc.Peaks.nPeaks; p++)
            {
                Ancalc.Peaks.bkg[p] = 0.0;
                int j = Convert.ToInt32(Ancalc.Peaks.Pos[p]);
                // Parabolic interpolation through the convolute at Pos-1, Pos and Pos+1. Example:
                // 4, 10, 8 give num 2 and denom -8, so a = -0.25 and the centroid moves 0.25
                // channel right.
                a1 = cnvData[j - 1];
                b1 = cnvData[j];
                c1 = cnvData[j + 1];
                num = 0.5 * (c1 - a1);
                denom = c1 - 2 * b1 + a1;
                // A flat triple (zero curvature) leaves the centroid on the integer channel.
                if (denom != 0.0)
                    a = num / denom;
                else
                    a = 0.0;

                Ancalc.Peaks.Pos[p] = Ancalc.Peaks.Pos[p] - a;
                // The full width at half maximum of the convolute, close to the peak's own. It
                // seeds both the linear and nonlinear fits.
                Ancalc.Peaks.fwhm[p] = FWxM(Convert.ToInt32(Ancalc.Peaks.pks[p]), Convert.ToInt32(Ancalc.Peaks.pke[p]), cnvData, 2);
            }
            /// Fit Peaks
            int i = 1;
            int j1 = 1;
            while (i <= Ancalc.Peaks.nPeaks)
            {
                // j1 advances across shared boundaries, so peaks i..j1 form one multiplet. i == j1
                // means an isolated peak.
                while (Ancalc.Peaks.pke[j1] == Ancalc.Peaks.pks[j1 + 1])
                    j1++;

                // Isolated peaks are summed instead of fitted when INIsumSinglets is set. Their
                // width then comes from the smoothed data.
                if (i == j1 && AnalysisOptions.INIsumSinglets)
                {   // Determine region parameters by summing 
                    IntegrateRegion(i, yData, bkgData);    // 'Raw data' AREA[i] = Area
                    int rgnStart = (int)Math.Floor(Ancalc.Peaks.pks[i]);
                    int rgnStop = (int)Math.Ceiling(Ancalc.Peaks.pke[i]);
                    Ancalc.Peaks.fwhm[i] = FWxM(rgnStart, rgnStop, smoData, 2);
                }
                else    // Call non-linear or linear gaussian regression routines
                    FitGaussians(i, j1, yData, bkgData, fittedPeaks);
                /// Next peak
                i = ++j1;
                j1 = i;
            }
            try
            {
                ///  One final check in case of a bad no chisq fit
                i = 1;
                while (i <= Ancalc.Peaks.nPeaks)
                {
                    // The area check also catches NaN and infinity, which comparisons alone would
                    // let through.
                    if (Ancalc.Peaks.area[i] <= 0.0 ||
                        double.IsNaN(Ancalc.Peaks.area[i]) ||
                        double.IsInfinity(Ancalc.Peaks.area[i]))
                    {
                        if (DEBUG_INFO)
                            Debug.Print("FitPeaks-I- Bad 'Peak' Number " + i + 
                                         " at pos= " + (Ancalc.Peaks.Pos[i] - 128) + " removed");
                        Ancalc.removePeak(i);
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "ZA_Gauss: FitPeaks-W- ");
            }
            // The fitted curve is exported unshifted. Channels outside any fitted multiplet stay
            // zero.
            fittedPeaksData.Clear();
            for (i = DATA_SHIFT; i < DATA_SHIFT + Spec_Param.nChan; i++)
            {
                fittedPeaksData.Add(fittedPeaks[i]);
            }
        }

        /// <summary>
        /// Sum raw data in a region
        /// </summary>
        private static void IntegrateRegion(int region, 
                                            double[] yData, double[] bkgData)
        {
            // Pos/pks/pke hold fractional values here, so the region is widened outward to whole
            // channels.
            int strt = (int)Math.Floor(Ancalc.Peaks.pks[region]);
            int stop = (int)Math.Ceiling(Ancalc.Peaks.pke[region]);
            double area = 0, BkgAvg = 0;
            for (int i = strt; i <= stop; i++)
            {
                area += yData[i] - bkgData[i];
                // This sums raw plus background, which is the variance of the net area under
                // Poisson statistics.
                BkgAvg += yData[i] + bkgData[i];
            }
            Ancalc.Peaks.area[region] = area;
            // Relative error, capped at 1. Example: raw total 500 and background total 300 give
            // area 200 and err sqrt(800)/200 = 0.14.
            if (area > 0)
                Ancalc.Peaks.err[region] = Math.Min(Convert.ToSingle(Math.Sqrt(BkgAvg) / area), 1.0f);
            else
                Ancalc.Peaks.err[region] = (double)1.0;
        }
        #endregion - Fit Peaks
        #region Save
        /// <summary>
        /// Text format: one header line (channels, real time, live time, EZero, EGain, EQuad), then
        /// one count per line starting at channel 0.
        /// </summary>
        private static void SaveSpectrum(string fileName, float[] yData)
        {
            try
            {
                int maxChan = Spec_Param.nChan;
                string header = maxChan.ToString() + "    " +
                                Spec_Param.RealTime.ToString() + "    " +
                                Spec_Param.LiveTime.ToString() + "    " +
                                Spec_Param.EZero.ToString() + "    " +
                                Spec_Param.EGain.ToString() + "    " +
                                Spec_Param.EQuad.ToString("0.00E+00");

                StreamWriter sw = new StreamWriter(fileName);
                sw.WriteLine(header);
                for (int i = 0; i < maxChan; i++)
                    sw.WriteLine(yData[i + DATA_SHIFT].ToString());
                sw.Close();
                sw.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "saveSpectrum-F-");
            }
        }

        /// <summary>
        /// File format read back by LoadBgArray: first line "peak count, live time", then "energy
        /// (keV, current calibration), counts per second" per peak. Energies use the calibration in
        /// force at save time, which includes any autocalibration just applied.
        /// </summary>
        private static void SaveSystemBackground()
        {
            try
            {
                StreamWriter sw = new StreamWriter(Output.AddAnalysisDataPath("SystemBackground.txt"));
                sw.WriteLine(Ancalc.Peaks.nPeaks.ToString() + "  " + Spec_Param.LiveTime.ToString());
                for (int i = 1; i <= Ancalc.Peaks.nPeaks; i++)
                {
                    double x = Ancalc.Peaks.Pos[i] - DATA_SHIFT;
                    double energy = Spec_Param.EZero
                                  + Spec_Param.EGain * x
                                  + Spec_Param.EQuad * x * x;
                    double CPS = Ancalc.Peaks.area[i] / Spec_Param.LiveTime;
                    sw.WriteLine(energy.ToString("0.0") + "  " + CPS.ToString("0.000E00"));
                }
                sw.Close();
                sw.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,
                                "saveSystemBackground-F-");
            }
        }
        #endregion Save

        #region Background
        /// <summary>
        /// Each peak is matched to the first system-background line whose energy is within
        /// INIsearchWindow FWHMs of its centroid. That line's rate times this spectrum's live time
        /// is subtracted from the peak area.
        /// </summary>
        static void SubtractSystemBackground(string fileName, double[] B)
        {
            float backgroundLiveTime = 0;
            const int arrayMax = 200;
            float[] enBg = new float[(int)arrayMax + 1];
            float[] cpsBg = new float[(int)arrayMax + 1];
            int ii;
            double fwhmMultiplier;
            double zeroPeakGross, Gcount;
            double pixelEnergy;
            double lowE, highE;

            /// Clear System background array
            for (ii = 1; ii <= Ancalc.Peaks.nPeaks; ii++)
                Ancalc.Peaks.bkg[ii] = 0.0;

            /// Load background Array
            int sbn = LoadBgArray(fileName, ref backgroundLiveTime, enBg, cpsBg);

            // A missing or empty background file leaves the areas unchanged.
            if (sbn == 0) return;

            for (ii = 1; ii <= Ancalc.Peaks.nPeaks; ii++)
            {
                double sp = Ancalc.Peaks.pks[ii] - DATA_SHIFT;
                double ep = Ancalc.Peaks.pke[ii] - DATA_SHIFT;
                double pos = Ancalc.Peaks.Pos[ii] - DATA_SHIFT;

                double int_Peak = Ancalc.Peaks.area[ii];
                double err_Peak = Ancalc.Peaks.err[ii];
                double int_Gross_Count = Gross(Convert.ToInt32(sp), Convert.ToInt32(ep), specData);
                double int_Width = ep - sp + 1;
                double stepCnt = (int_Gross_Count - int_Peak) / int_Width;

                // When the fit returned a net area at least as large as the gross counts, the
                // continuum is re-estimated from the background at the two boundary channels. This
                // applies only to a peak that does not share its start with the previous peak.
                if (int_Peak >= int_Gross_Count)  /// Net area not below gross count
                {
                    /// Special check bug in step routine.
                    if (Ancalc.Peaks.pks[ii] != Ancalc.Peaks.pke[ii - 1])
                    {
                        /// Recalc StepCount from actual channels (B is shifted by DATA_SHIFT)
                        stepCnt = (Gross(Convert.ToInt32(sp) + DATA_SHIFT, Convert.ToInt32(sp) + DATA_SHIFT, B) +
                                            Gross(Convert.ToInt32(ep) + DATA_SHIFT, Convert.ToInt32(ep) + DATA_SHIFT, B)) / 2.0;
                        int_Peak = int_Gross_Count - stepCnt * int_Width;

                        if (DEBUG_INFO)
                        {
                            Debug.Print("Zagauss-W- Peak No. " + ii + " area, err " +
                            Ancalc.Peaks.area[ii] + "  " + Ancalc.Peaks.err[ii] +
                            " set to " +
                            int_Peak + " 1");
                        }

                        Ancalc.Peaks.area[ii] = int_Peak;
                        Ancalc.Peaks.err[ii] = 1.0;
                    }
                }

                // Ratio of live times, scaled by 2.5. It weights the background term in the
                // propagated error below.
                double cps_Time = 2.5f * Spec_Param.LiveTime / backgroundLiveTime;
                double err_Step;
                // Detector types 0 and 1 use a 2.5 * sqrt(2 * step) continuum uncertainty, the
                // others sqrt(step). The step is floored at 1 count.
                if (AnalysisOptions.INIfwDetectorType < 2)
                    err_Step = 2.5f * Convert.ToSingle(Math.Sqrt(
                                    2.0 * Math.Max(stepCnt, 1.0)));
                else
                    err_Step = 1.0f * Convert.ToSingle(Math.Sqrt(
                                    Math.Max(stepCnt, 1.0)));

                double esev = Efwhm(Convert.ToInt32(pos)) / Spec_Param.EGain;

                // 1.0645 is the Gaussian area-to-(height*FWHM) ratio. errPeak is the smallest area
                // distinguishable from the continuum noise over one FWHM in channels.
                double errPeak = 1.0644999742507935 * err_Step * esev;

                fwhmMultiplier = AnalysisOptions.INIsearchWindow;

                pixelEnergy = Convert.ToSingle(ConvToEnergy(pos));

                lowE = pixelEnergy - fwhmMultiplier *
                    Convert.ToSingle(FwHm(pixelEnergy));
                highE = pixelEnergy + fwhmMultiplier *
                    Convert.ToSingle(FwHm(pixelEnergy));

                for (int i = 1; i <= sbn; i++)
                {
                    if (enBg[i] >= lowE && enBg[i] <= highE)
                    {   // A background peak at the right place 
                        Gcount = int_Peak * err_Peak;
                        // Example: a background rate of 0.5 cps and a live time of 600 s give 300
                        // counts to subtract.
                        zeroPeakGross = cpsBg[i] * Spec_Param.LiveTime;

                        // Matches worth less than one count are ignored, though the search still
                        // stops at this first match.
                        if (zeroPeakGross >= 1.0)
                        {
                            int_Peak = int_Peak - zeroPeakGross;
                            // If the remainder falls below errPeak it is reported as that
                            // detection limit (INIupperLimits) or as zero, with 100 % error.
                            if (int_Peak < errPeak)
                            {   // Avoid Negative Area error bars
                                if (AnalysisOptions.INIupperLimits)
                                    int_Peak = errPeak;
                                else
                                    int_Peak = 0.0;
                                err_Peak = 1.0;
                            }
                            else
                            {
                                // Combines the peak's own absolute error with the background
                                // counts weighted by cps_Time, relative to the new area and capped
                                // at 1.
                                err_Peak = Convert.ToSingle(Math.Sqrt(Gcount * Gcount
                                        + zeroPeakGross * zeroPeakGross * cps_Time)) / int_Peak;
                                if (err_Peak > 1.0)
                                    err_Peak = 1.0;
                            }

                            Ancalc.Peaks.area[ii] = int_Peak;
                            Ancalc.Peaks.bkg[ii] = zeroPeakGross;
                            Ancalc.Peaks.err[ii] = err_Peak;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of data lines read. Entries are stored from index 1, and 0 means
        /// nothing usable. Only the first two tokens of each line are read. A malformed line stops
        /// the read but keeps the lines already read.
        /// </summary>
        private static int LoadBgArray(string fName, ref float backgroundLiveTime, float[] enBg, float[] cpsBg)
        {
            int recordCount = 0;
            StreamReader sr;
            string name, s;
            Exception ex;

            try
            {
                name = Output.AddAnalysisDataPath(fName);
                sr = new StreamReader(name);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "loadBgArray-F-");
                return 0;
            }

            char[] sep = new char[] { ' ', '\t', ',' };
            string[] sa;

            try
            {
                s = sr.ReadLine().Trim();
                // The header's second token is the live time in seconds that the saved rates were
                // taken over.
                sa = s.Split(sep, 2, StringSplitOptions.RemoveEmptyEntries);
                backgroundLiveTime = Convert.ToSingle(sa[1]);

                while (!sr.EndOfStream)
                {
                    s = sr.ReadLine().Trim();
                    sa = s.Split(sep, 2, StringSplitOptions.RemoveEmptyEntries);
                    enBg[recordCount + 1] = Convert.ToSingle(sa[0]);
                    cpsBg[recordCount + 1] = Convert.ToSingle(sa[1]);
                    recordCount++;
                }
            }
            catch (Exception e2)
            {
                ex = e2;
                MessageBox.Show(ex.Message, "loadBgArray-F-");
            }
            sr.Close();
            sr.Dispose();
            return recordCount;
        }
        #endregion Background
        #region Additional Analysis Routines

        /// <summary>
        /// Index of the first maximum in nStart..nStop. Ties keep the earlier channel, and nStop is
        /// clamped to MAX_CHANNELS.
        /// </summary>
        internal static int MaxVal(int nStart, int nStop, double[] yData)
        {
            int val = nStart;
            double max = yData[nStart];

            nStop = Math.Min(nStop, MAX_CHANNELS);
            for (int i = nStart; i <= nStop; i++)
            {
                if (yData[i] > max)
                {
                    max = yData[i];
                    val = i;
                }
            }
            return val;
        }

        static internal void GaussFit(int nStart, int nEnd, double[] yData, double[] yFit,
                    out double xZero, out double fFWHM, out double fArea, double[] abc)
        {
            QuadFit(true, nStart, nEnd, yData, yFit, out xZero, out fFWHM, out fArea, abc);
        }

        /// <summary>
        /// Least-squares parabola through the points above half maximum around the highest point.
        /// With bGaussian the fit is done on ln(y), where a Gaussian becomes a parabola. abc
        /// receives A0, A1, A2 of y = A0 + A1*x + A2*x^2. The outputs stay -1 when fewer than 3
        /// points are given.
        /// </summary>
        static internal void QuadFit(bool bGaussian, int nStart, int nEnd, double[] yData, double[] yFit,
                           out double fCentroid, out double fFWHM, out double fArea, double[] abc)
        {
            int m = 0;
            int nMax = -1;
            int mStart = nStart;
            int mEnd = nEnd;

            double x, y;
            double s1 = 0, s2 = 0, s3 = 0, s4 = 0, t0 = 0, t1 = 0, t2 = 0;
            double r, s, u, v, d, A0, A1, A2;
            double yMax = -1;
            double sigmaSqr = 0;

            fFWHM = -1.0;
            fCentroid = -1.0;
            fArea = -1.0;

            if (nEnd - nStart + 1 < 3)
            {
                return;
            }

            try
            {
                /// Find max Y
                for (int i = nStart; i <= nEnd; i++)
                    if (yData[i] > yMax)
                    {
                        yMax = yData[i];
                        nMax = i;
                    }

                /// Find FWxM boundaries
                mStart = nMax;
                // Only the span above half of the maximum enters the fit, so tails and neighbours
                // do not bend the parabola.
                while (mStart > nStart && yData[mStart] > yMax / 2.0)
                    mStart--;

                mEnd = nMax;
                while (mEnd < nEnd && yData[mEnd] > yMax / 2.0)
                    mEnd++;

                /// Sum Data for least Squares fit
                for (int i = mStart; i <= mEnd; i++)
                {
                    x = Convert.ToDouble(i);
                    if (bGaussian)  /// Apply logs
                    {
                        // Non-positive counts cannot be logged and are entered as ln = 0.
                        if (yData[i] <= 0.0)
                            y = 0.0;
                        else
                            y = Math.Log(yData[i]);
                    }
                    else
                        y = yData[i];

                    s1 += x;
                    s2 += x * x;
                    s3 += Math.Pow(x, 3);
                    s4 += Math.Pow(x, 4);
                    t0 += y;
                    t1 += x * y;
                    t2 += x * x * y;
                    m++;
                }

                double n = Convert.ToDouble(m);
                // Normal equations of the quadratic fit, solved by Cramer's rule on the centred
                // sums. A singular span (d = 0) yields infinity or NaN, not an exception.
                r = n * s2 - s1 * s1;
                s = n * s3 - s1 * s2;
                u = n * t1 - s1 * t0;
                v = n * s4 - s2 * s2;

                double w = n * t2 - s2 * t0;

                d = r * v - s * s;

                A1 = (u * v - s * w) / d;
                A2 = (r * w - u * s) / d;
                A0 = (t0 - A1 * s1 - A2 * s2) / n;

                abc[1] = A1;
                abc[2] = A2;
                abc[0] = A0;

                y = A0;
                if (DEBUG_INFO)
                {
                    Debug.Print("QuadFit-I- " + m + " - point quadratic fit  Y = A + B*x + C*x^2 ");
                    Debug.Print("  mStart= " + mStart + "  mEnd= " + mEnd);
                    Debug.Print("        A= " + y + "  B= " + A1 + "  C= " + A2);
                    Debug.Print(string.Empty);
                }

                // The vertex of the parabola, x = -A1 / (2*A2), is the centroid.
                fCentroid = Convert.ToSingle(-A1 / (2.0 * A2));

                if (bGaussian)
                {
                    // The fitted log value at the vertex, exponentiated, is the fitted peak
                    // height.
                    x = y + A1 * fCentroid + A2 * fCentroid * fCentroid;
                    double yFitMax = Math.Exp(x);

                    for (int i = nStart; i <= nEnd; i++)
                        yFit[i] = Convert.ToSingle(Math.Exp(y + A1 * Convert.ToDouble(i)
                                                            + A2 * Convert.ToDouble(i * i)));

                    fFWHM = FWxM(mStart, mEnd, yFit, 2);

                    // Gaussian area = height * FWHM * 1.0645.
                    fArea = Convert.ToSingle(yFitMax * 1.0645 * fFWHM);

                    if (DEBUG_INFO)
                    {
                        Debug.Print("QuadFit-I-");
                        Debug.Print("Xmax " + nMax + "   fCentroid " + fCentroid);
                        Debug.Print("Ymax " + yMax + "   Yfit " + yFitMax);
                        Debug.Print("Peak Area " + fArea);
                        Debug.Print(string.Empty);
                    }
                }
                else
                {
                    sigmaSqr = -5.541316 / (2.0 * A2);

                    if (sigmaSqr > 0)
                        fFWHM = Convert.ToSingle(Math.Sqrt(sigmaSqr));

                    fArea = 0;

                    for (int i = nStart; i <= nEnd; i++)
                    {
                        yFit[i] = Convert.ToSingle(y + A1 * Convert.ToDouble(i)
                                               + A2 * Convert.ToDouble(i * i));
                        fArea = fArea + yFit[i];
                    }
                }

                return;
            }

            catch (Exception e)
            {
                string temp = "QuadFit-F- ErrorTrap:  " + nStart + "  " + nEnd;
                Debug.Print(temp, e.Message);
                return;
            }
        }

        /// <summary>
        /// Sum of yData[start..end] inclusive, with end clamped to MAX_CHANNELS.
        /// </summary>
        internal static double Gross(int start, int end, double[] yData)
        {
            double gross = 0;
            for (int i = start; i <= Math.Min(end, MAX_CHANNELS); i++)
                gross += yData[i];
            return gross;
        }

        /// <summary>
        /// Finds peaks within INIsearchWindow FWHMs of the known calibration energies, refits their
        /// centroids, and sets a new energy calibration. Two matches give a line through both,
        /// three give a least-squares line, four or more also fit a quadratic, and the better one
        /// by reduced chi-square is used. Returns a report string. Fewer than two matches returns
        /// an error text and leaves the calibration unchanged.
        /// </summary>
        internal static string AutoCalibrate(double[] Y, double[] B)
        {
            int i, j, k, ss, ss1, stat;
            double x, y, y1, y2, y3, bb, prec, d, e, f, g, h, det;
            double a = 0, b = 0, c = 0, c0 = 0, c1 = 0;
            double xsum = 0, xsqr = 0, aa = 0, output = 0, ysum = 0, xy = 0, x2y = 0;
            double a1 = 0, b1 = 0;
            double yBar;
            const int MAXPTS = 998;
            double[] xo = new double[Ancalc.Peaks.nPeaks * 2];
            double[] xi = new double[Ancalc.Peaks.nPeaks * 2];
            double[] yy = new double[Ancalc.Peaks.nPeaks * 2];
            double[] sub = new double[MAXPTS + 1];
            double[] xp, bkg;
            string tempString1 = string.Empty;
            string tempString;

            double caliber = AnalysisOptions.INIsearchWindow;

            try
            {
                /// Allow detector energy calibration check after user selected system calibration from file.
                if (AnalysisOptions.N_AutoCal_Peaks == 0)
                {
                    try
                    {
                        int r = 0;
                        string name = Output.AddAnalysisDataPath(AnalysisOptions.INIautoCalibration_File);
                        using (StreamReader sr = new StreamReader(name))
                        {
                            while (!sr.EndOfStream)
                            {
                                AnalysisOptions.enCalib[r + 1] = Convert.ToSingle(sr.ReadLine().Trim());
                                r++;
                            }
                            AnalysisOptions.N_AutoCal_Peaks = r;
                        }
                    }
                    catch (Exception )
                    {
                    }
                }
                int m = 0;
                // Every peak is tested against every known energy. A peak within two windows is
                // counted once for each.
                for (j = 1; j <= Ancalc.Peaks.nPeaks; j++)
                {
                    for (k = 1; k <= AnalysisOptions.N_AutoCal_Peaks; k++)
                    {
                        y1 = AnalysisOptions.enCalib[k];
                        y2 = y1 - caliber * FwHm(y1);
                        y3 = y1 + caliber * FwHm(y1);
                        bb = ConvToEnergy(Ancalc.Peaks.Pos[j] - DATA_SHIFT);
                        if (y2 <= bb &&
                            bb <= y3)
                        {
                            x = Ancalc.Peaks.Pos[j] - DATA_SHIFT;
                            y = Convert.ToDouble(y1);
                            // Sums for the regressions: x is the found channel and y the known
                            // energy. aa and output hold the sums of x^3 and x^4.
                            xsum += x;
                            xsqr += x * x;
                            aa += Math.Pow(x, 3);
                            output += Math.Pow(x, 4);
                            ysum += y;
                            xy += x * y;
                            x2y += (x * x) * y;
                            ss = Convert.ToInt32(Ancalc.Peaks.pks[j]);
                            ss1 = Convert.ToInt32(Ancalc.Peaks.pke[j]);
                            stat = 0;
                            // Net counts of the peak region are copied to sub[1..stat], so sub
                            // index 1 corresponds to channel ss.
                            for (i = ss; i <= ss1; i++)
                            {
                                stat = stat + 1;
                                sub[stat] = Y[i] - B[i];
                            }
                            xp = new double[MAXPTS + 1];
                            bkg = new double[3];
                            // On return yBar is the fitted centroid in sub indices and y3 the
                            // fitted FWHM. y2 receives the area and is not read afterwards.
                            GaussFit(1, stat, sub, xp, out yBar, out y3, out y2, bkg);

                            if (DEBUG_INFO)
                            {
                                Debug.Print("AutoCalibrate-I- ");
                                Debug.Print("Xi " + x.ToString("0.00") + "  Xo " +
                                    (yBar - DATA_SHIFT + ss - 1).ToString("0.00"));

                                Debug.Print("Channel  yData  yFit");
                                for (i = 1; i <= stat; i++)
                                {
                                    string[] outString = new string[5];
                                    outString[0] = (i - DATA_SHIFT + ss - 1).ToString();
                                    outString[1] = "  ";
                                    outString[2] = sub[i].ToString("0.0");
                                    outString[3] = "  ";
                                    outString[4] = xp[i].ToString("0.0");
                                    Debug.Print(outString[0] + outString[1] + outString[2] + outString[3] + outString[4]);
                                }
                                Debug.Print(" ");
                            }
                            m++;
                            xi[m] = y;
                            // Converts the sub index back to an unshifted channel: index 1 is ss,
                            // so the channel is yBar - 1 + ss - DATA_SHIFT.
                            xo[m] = yBar - DATA_SHIFT + ss - 1;
                            yy[m] = y3;

                            /// Prevent occasional isotopic errors.  y1 now holds the FWHM in channels.
                            y1 = Cfwhm(Convert.ToInt32(x));
                            // A refit more than one FWHM from the found peak is rejected, and the
                            // found channel is used instead, with a note in verbose mode.
                            if (Math.Abs(xo[m] - x) > y1)
                            {
                                if (AnalysisOptions.INIverboseOutput)
                                {
                                    string[] outString = new string[7];

                                    outString[0] = tempString1;
                                    outString[1] = "AutoCalibrate: Excessive deltaX at E= ";
                                    outString[2] = xi[m].ToString("0.0");
                                    outString[3] = " Delta X = ";
                                    outString[4] = (xo[m] - x).ToString("0.0");
                                    outString[5] = " channels";
                                    outString[6] = newLine;
                                    tempString1 = outString[0] + outString[1] + outString[2] +
                                                  outString[3] + outString[4] + outString[5] + outString[6];
                                }
                                xo[m] = x;
                            }

                        }   // end if within search window
                    }
                }

                /// Check for autocalibration failure
                if (m < 2)
                {
                    tempString1 = tempString1 +
                                "Auto Calibration-F- Not enough Points!" + Environment.NewLine +
                                Environment.NewLine;
                    return tempString1;
                }

                if (m == 2)
                {
                    // Two points: exact line through both, with slope in keV per channel.
                    b = (xi[2] - xi[1]) / (xo[2] - xo[1]);
                    a = xi[2] - xo[2] * b;
                    c = 0.0;
                    tempString1 = tempString1 +
                                    "Auto Calibration-I- 2-Point Linear Fit" + Environment.NewLine +
                                    Environment.NewLine;
                }
                else
                    if (m > 2)
                    {   // Linear Fit Regression
                        // Ordinary least-squares line from the accumulated sums. The xo values are
                        // used only in the quality check below.
                        d = Convert.ToDouble(m) * xsqr - xsum * xsum;
                        a = (xsqr * ysum - xsum * xy) / d;
                        b = (Convert.ToDouble(m) * xy - xsum * ysum) / d;
                        c = 0.0;
                        if (DEBUG_INFO)
                        {
                            Debug.Print("AutoCalibrate-I-");
                            Debug.Print(m + " - point linear fit  y = A + B*x");
                            Debug.Print("        A= " + a + "  B= " + b);
                            Debug.Print(" ");
                        }
                    }

                // The quadratic needs at least four points so that one degree of freedom is left.
                // With fewer, the "quadratic" terms copy the line so the report still has values.
                if (m > 3)
                {   // Quadratic Fit Regression
                    prec = Convert.ToDouble(m);
                    d = prec * xsqr - xsum * xsum;
                    e = prec * aa - xsum * xsqr;
                    f = prec * xy - xsum * ysum;
                    g = prec * output - xsqr * xsqr;
                    h = prec * x2y - xsqr * ysum;

                    det = d * g - e * e;
                    c0 = (f * g - e * h) / det;
                    c1 = (d * h - f * e) / det;
                    c = (ysum - c0 * xsum - c1 * xsqr) / prec;

                    if (DEBUG_INFO)
                    {
                        Debug.Print(m + " - point quadratic fit  y = A + B*x + C*x^2");
                        Debug.Print("        A= " + c + "  B= " + c0 + "  C= " +
                                     c1);
                        Debug.Print(" ");
                    }
                }
                else
                {
                    c = a;
                    c0 = b;
                    c1 = 0.0;
                }

                if (AnalysisOptions.INIverboseOutput)
                {
                    tempString = "     |-------------------- Automatic Energy Calibration -------------------|" +
                                        newLine +
                                        "     |                                                                     |" +
                                         newLine +
                                        "     | Calibration Peaks         LINEAR            QUADRATIC         FWHM  |" +
                                         newLine +
                                        "     | Channel    Energy     Fit       Dev       Fit       Dev       (ch)  |" +
                                         newLine +
                                        "     |--------- --------- --------- --------- --------- --------- ---------|";
                    if (DEBUG_INFO)
                    {
                        Debug.Print("AutoCalibrate-I- ");
                        Debug.Print(tempString);
                    }
                    tempString1 = tempString1 + tempString + newLine;
                }

                /// Check quality of fits
                for (i = 1; i <= m; i++)
                {
                    x = xo[i];
                    
                    // Both fits are evaluated at the refined channels xo and compared with the
                    // known energies xi.
                    y = a + b * x;

                    // Deviation from linear fit is [Sigma(Yi - Yo)^2]^1/2
                    double deltaY = y - xi[i];
                    a1 += deltaY * deltaY;

                    y2 = c + c0 * x + c1 * x * x;
                    double deltaY2 = y2 - xi[i];
                    b1 += deltaY2 * deltaY2;
                    
                    if (AnalysisOptions.INIverboseOutput)
                    {
                        string[] outString = new string[8];

                        outString[0] = "     | ";
                        outString[1] = x.ToString("0.0").PadLeft(7);
                        outString[2] = xi[i].ToString("0.00").PadLeft(10);
                        outString[3] = y.ToString("0.00").PadLeft(10);
                        outString[4] = deltaY.ToString("0.00").PadLeft(9);
                        outString[5] = y2.ToString("0.00").PadLeft(11);
                        outString[6] = deltaY2.ToString("0.00").PadLeft(9);
                        outString[7] = yy[i].ToString("0.00").PadLeft(10);
                        tempString = outString[0] + outString[1] + outString[2] +
                                     outString[3] + outString[4] + outString[5] +
                                     outString[6] + outString[7];
                        if (DEBUG_INFO)
                            Debug.Print(tempString);
                        tempString1 = tempString1 + tempString + "  |" + newLine;
                    }
                }
                // Reduced chi-square divides by points minus fitted parameters. -1 marks a fit
                // with no spare degree of freedom.
                if (m > 2)
                {
                    a1 = a1 / Convert.ToDouble(m - 2);   // Fits two variables
                }
                else
                    a1 = -1;

                if (m > 3)
                {
                    b1 = b1 / Convert.ToDouble(m - 3);  // Fits three variables
                }
                else
                    b1 = -1;

                if (AnalysisOptions.INIverboseOutput)
                {
                    string[] outString = new string[9];

                    outString[0] = "     |                                                                     |";
                    outString[1] = newLine;
                    outString[2] = "     |                      chi sqr= ";
                    outString[3] = a1.ToString("0.00");
                    outString[4] = "      chi sqr= ";
                    outString[5] = b1.ToString("0.00");
                    outString[6] = "               |";
                    outString[7] = newLine;
                    outString[8] = "     |---------------------------------------------------------------------|";
                    tempString = outString[0] + outString[1] + outString[2] + outString[3] +
                                 outString[4] + outString[5] + outString[6] + outString[7] +
                                 outString[8];
                    if (DEBUG_INFO)
                    {
                        Debug.Print(tempString);
                        Debug.Print(" ");
                    }
                    tempString1 = tempString1 + tempString + newLine + Environment.NewLine;
                }

                // Only a line is available when the quadratic has no degrees of freedom (b1 = -1).
                // Otherwise the quadratic is chosen when its reduced chi-square is no worse than
                // the line's.
                if (a1 < 0.0f && b1 < 0.0f)
                {
                    Spec_Param.EZero = Convert.ToSingle(a);
                    Spec_Param.EGain = Convert.ToSingle(b);
                    Spec_Param.EQuad = 0.0f;
                    return tempString1;
                }
                else
                    if (a1 > 0.0f && b1 < 0.0f)
                    {
                        Spec_Param.EZero = Convert.ToSingle(a);
                        Spec_Param.EGain = Convert.ToSingle(b);
                        Spec_Param.EQuad = 0.0f;
                        return tempString1;
                    }
                    else
                    {
                        if (b1 <= a1)
                        {
                            Spec_Param.EZero = Convert.ToSingle(c);
                            Spec_Param.EGain = Convert.ToSingle(c0);
                            Spec_Param.EQuad = Convert.ToSingle(c1);
                            return tempString1;
                        }
                        else
                        {
                            Spec_Param.EZero = Convert.ToSingle(a);
                            Spec_Param.EGain = Convert.ToSingle(b);
                            Spec_Param.EQuad = 0;
                            return tempString1;
                        }
                    }
            }
            catch (System.Exception ex)
            {
                tempString1 = "AutoCalibrate-F- " + newLine + ex.Message + newLine;
                return tempString1;

            }
        }


        /// <summary>
        /// Routine to compute the FWHM (keV) as a function of energy. 
        /// </summary>
        /// <param name="energy"></param>
        /// <returns></returns>
        internal static double FwHm(double energy)
        {
            // FWHM in keV from the detector resolution model: zero + slope*sqrt(E) + quad*E.
            // Example: zero 1, slope 0.5 and quad 0 give 6 keV at 100 keV. Non-positive energies
            // return 1.
            if (energy > 0.0)
                return AnalysisOptions.INIfwZero
                     + AnalysisOptions.INIfwSlope * Math.Sqrt(energy)
                     + AnalysisOptions.INIfwQuad * energy;
            else
                return 1.0;
        }

        /// <summary>
        /// FWHM in keV at a channel. A non-positive model value is replaced by 1 so that widths and
        /// divisions stay positive.
        /// </summary>
        static float Efwhm(int iChan)
        {
            double dE = ConvToEnergy(iChan);
            double y = FwHm(dE);
            if (y <= 0.0) return 1f;
            else return Convert.ToSingle(y);
        }

        /// <summary>
        /// FWHM in channels = keV width / keV per channel. Example: 6 keV at a gain of 2 keV per
        /// channel is 3 channels.
        /// </summary>
        internal static float Cfwhm(int iChan)
        {
            return Efwhm(iChan) / Spec_Param.EGain;
        }

        /// <summary>
        /// Full Width at X% maximum
        /// </summary>
        /// <param name="nStart"></param>
        /// <param name="nEnd"></param>
        /// <param name="yData"></param>
        /// <param name="nX"></param>
        /// <returns></returns>
        internal static double FWxM(int nStart, int nEnd, double[] yData, int nX)
        {
            // Width at 1/nX of the maximum, with linear interpolation between channels. Each walk
            // also stops where the data stop falling, so a neighbouring peak ends the width early.
            int k, n1, n2;
            double val, dS;
            double dp = 0, dq = 0;

            k = MaxVal(nStart, nEnd, yData);

            n1 = k;
            n2 = k;
            val = yData[k] / Convert.ToDouble(nX);

            while (yData[n1] > val && n1 > nStart && yData[n1] > yData[n1 - 1])
                n1--;

            while (yData[n2] > val && n2 < nEnd && yData[n2] > yData[n2 + 1])
                n2++;

            // Example: maximum 100 and nX 2 give val 50. If yData[n1] = 40 and yData[n1+1] = 80,
            // then dp = 10/40 = 0.25 and the left edge sits at n1 + 0.25.
            if (yData[n1] < val)
            {
                dS = yData[n1 + 1] - yData[n1];
                dp = (val - yData[n1]) / dS;
            }

            if (yData[n2] < val)
            {
                dS = yData[n2 - 1] - yData[n2];
                dq = (val - yData[n2]) / dS;
            }

            double fwxm = n2 - dq - (n1 - dp);
            return fwxm;
        }

        #region Conversion
        /// <summary>
        /// Convert the channel number to energy using the calibration coefficients
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        internal static double ConvToEnergy(double channel)
        {
            // Quadratic calibration E = EZero + EGain*ch + EQuad*ch^2. Callers pass unshifted
            // channels.
            return Spec_Param.EZero + Spec_Param.EGain * channel
                                    + Spec_Param.EQuad * channel * channel;
        }
        #endregion
        #region Regression Fitting
        /// <summary>
        /// Fits the peaks iStartRegion..iEndRegion as a sum of Gaussians over their combined
        /// region. The nonlinear Levenberg-Marquardt fit frees height, centroid and sigma of each
        /// peak. When it is not enabled or is rejected, a linear SVD fit with fixed centroids and
        /// widths solves for heights. If that throws, every peak in the range is summed instead.
        /// </summary>
        static void FitGaussians(
                int iStartRegion, int iEndRegion,
                double[] yData,
                double[] bkgData,
                double[] fittedPeaks)
        {
            //  PURPOSE:   General routine created to handle Non-Linear and Linear Least Squares fitting
            //             of multiple-overlapping peaks.
            bool bOK = false;

            int nStart = Convert.ToInt32(Ancalc.Peaks.pks[iStartRegion]);
            int nEnd = Convert.ToInt32(Ancalc.Peaks.pke[iEndRegion]);
            int nMultiplet = nEnd - nStart + 1;


            double[] mX = new double[nMultiplet];
            double[] mY = new double[nMultiplet];
            double[] mw = new double[nMultiplet];

            int nPeaks = iEndRegion - iStartRegion + 1;
            double[] cY = new double[nPeaks];
            double[] cCentroid = new double[nPeaks];
            double[] cFWHM = new double[nPeaks];

            double db;
            int k;
            int j = nStart;
            for (int i = 0; i < nMultiplet; i++)
            {
                mX[i] = i + j;
                // Net counts are floored at 0.0001 so the fitted data stay positive. The weights
                // use sqrt(raw + background), the Poisson error of the net counts.
                mY[i] = Math.Max(yData[i + j] - bkgData[i + j], 0.0001);
                db = yData[i + j] + bkgData[i + j];
                if (db > 0)
                    mw[i] = Math.Sqrt(db);
                else
                    mw[i] = 1;
            }

            k = iStartRegion - 1;
            double wSum = 0;

            for (int i = 0; i < nPeaks; i++)
            {
                cCentroid[i] = Ancalc.Peaks.Pos[i + 1 + k];
                cY[i] = yData[Convert.ToInt32(cCentroid[i])] - bkgData[Convert.ToInt32(cCentroid[i])];
                // Seeds are stored as sigma: FWHM / 2.3548, the Gaussian FWHM-to-sigma ratio.
                cFWHM[i] = Ancalc.Peaks.fwhm[i + 1 + k] / 2.35480;   // Convert FWHM to sigma
                wSum += cFWHM[i];
            }

            // The mean seed sigma is turned back into an FWHM for the square-wave filter.
            float sigma = Convert.ToSingle(2.3548 * (wSum / nPeaks));

            int[] position = new int[60];   // Peak positions returned from squarewave filter
            double[] width = new double[60];//  Peak(square) widths returned from filter

            string temp = SquareWaveFilter.Driver.specAnal(mY, sigma, 3.6, position, width);

            double[] outAmp = new double[60];
            double[] outMean = new double[60];

            // width[0] holds the number of peaks the filter found. Entries 1..n hold each one's
            // position (relative to nStart) and width.
            for (int i = 0; i < width[0]; i++)
            {
                outMean[i] = position[i + 1] + nStart;
                outAmp[i] = width[i + 1] * Math.Sqrt(0.5 * Math.PI) / (sigma * 1.0645);
            }

            //Free nonlinear regression variables
            int nA = nPeaks * 3;

            double[,] bs = new double[nA, nA];   // Parameter covariances returned by the fit
            // Parameters in triplets per peak: height, centroid (channel), sigma.
            double[] A = new double[nA]; // [0] Amplitude, [1] Mean, [2] Std.Dev.

            for (int i = 0; i < nPeaks; i++)
            {
                j = i * 3;
                A[j] = cY[i];
                A[j + 1] = cCentroid[i];
                A[j + 2] = cFWHM[i];
            }

            if (DEBUG_INFO)
            {
                Debug.Print(" ");
                Debug.Print(" Initial Peak Parameters");
                for (int i = 0; i < nA; i++)
                    Debug.Print(" A[" + i + "] = " + A[i]);
            }

            if (AnalysisOptions.INInonLinearMultipletFits)
            {
                try
                {
                    int iFlg = 1;

                    LmDiff.LMDriver(nMultiplet, nA, A, mX, mY, iFlg, bs, out temp);
                    bOK = true;
                    if (DEBUG_INFO)
                    {
                        Debug.Print(" ");
                        Debug.Print(" Final Peak Parameters");
                        for (int i = 0; i < nA; i++)
                            Debug.Print(" A[" + i + "] = " + A[i]);
                    }

                }
                catch (Exception ex)
                {
                    // This load failure is rethrown with an explanation of the 32/64-bit mismatch
                    // rather than falling back to the linear fit.
                    if (ex.Message.Contains("An attempt was made to load a program with an incorrect format"))
                    {
                        throw new ApplicationException("Call Win32API.LMDIF1() " +
                                        "failed. Once cause might be that LMdif1.dll is 32 bit and this system is 64 bit");
                    }
                    temp = "FitGaussians-F- " + ex.Message + ":  Peaks " + iStartRegion + " - " + iEndRegion;
                    Output.OutputObject.BeginInvoke(new Output.LogDelegate(Output.OutputObject.Log), new object[] { temp + newLine });
                    bOK = false;
                }

                //   Intensity Check
                if (bOK)
                {
                    int i1 = 0;
                    int j1 = 0;
                    for (int i = iStartRegion; i <= iEndRegion; i++)
                    {
                        // Results are rejected when a fitted sigma moves beyond a factor of 5
                        // either way from its seed, or when any area is not positive. One bad peak
                        // sends the whole multiplet to the linear fit, which puts back the widths
                        // of peaks written earlier in the loop.
                        float test = Convert.ToSingle(Math.Abs(A[i1 + 2]) / cFWHM[j1]);
                        if (DEBUG_INFO)
                            Debug.Print("FitGaussians-I- FWHM-Test = " + test);

                        if (test > 5.0f || test < 0.2)
                        {
                            if (DEBUG_INFO)
                            {
                                Debug.Print("FitGaussians-F- Big Change in FWHM for peak " +
                                            i.ToString() + "  " + cFWHM[j1].ToString("0.0") +
                                            " to " + (Math.Abs(A[i1 + 2])).ToString("0.0"));
                                Debug.Print(" ");
                            }
                            bOK = false;
                            break;
                        }

                        test = Convert.ToSingle(Math.Abs(A[i1 + 2]) * 2.35480) *
                               Convert.ToSingle(A[i1] * 1.0645);

                        if (test <= 0.0f)
                        {
                            if (DEBUG_INFO)
                            {
                                Debug.Print("FitGaussians-F- Bad area for peak " + i.ToString() +
                                            "  " + test.ToString("0.0"));
                                Debug.Print(" ");
                            }
                            bOK = false;
                            break;
                        }
                        Ancalc.Peaks.fwhm[i] = Convert.ToSingle(Math.Abs(A[i1 + 2]) * 2.35480);   // Convert back to FWHM
                        Ancalc.Peaks.area[i] = Ancalc.Peaks.fwhm[i] *
                                               Convert.ToSingle(A[i1] * 1.0645);

                        // Area = sqrt(2*pi) * height * sigma (2.5066846 = sqrt(2*pi)). Its
                        // variance is propagated from the height and sigma covariances in bs,
                        // including their cross term.
                        double indErr = 2.5066846 *
                                    Math.Sqrt(Math.Pow(A[i1 + 2], 2.0) * bs[i1, i1] +
                                    Math.Pow(A[i1], 2.0) * bs[i1 + 2, i1 + 2] +
                                    2.0 * bs[i1, i1 + 2] * A[i1] * A[i1 + 2]);

                        indErr = indErr / Ancalc.Peaks.area[i];
                        double altErr = Math.Sqrt(Ancalc.Peaks.area[i]) / Ancalc.Peaks.area[i];
                        // The error is never below the Poisson limit 1/sqrt(area) and is capped at
                        // 100 %.
                        indErr = Math.Max(indErr, altErr);
                        Ancalc.Peaks.err[i] = Convert.ToSingle(Math.Min(indErr, 1.0));

                        j1++;
                        i1 += 3;
                    }
                    if (DEBUG_INFO)
                    {
                        Debug.Print(" ");
                        Debug.Print(" Final");
                        for (int i = 0; i < nA; i++)
                            Debug.Print(" A[" + i + "] = " + A[i]);
                    }

                    /// ChiSqr calc
                    double chsqr = 0;
                    for (int i = nStart; i <= nEnd; i++)
                    {
                        j1 = i - nStart;
                        double y1 = Gx(i, A, nA);
                        fittedPeaks[i] = Convert.ToSingle(y1) + bkgData[i];
                        chsqr += Math.Pow(mY[j1] - y1, 2.0);
                    }
                    // Reduced chi-square: residual sum divided by points minus the 3 parameters
                    // per peak. It is only logged.
                    chsqr = chsqr / (Convert.ToDouble(nEnd - nStart + 1) - Convert.ToDouble(nA));
                    if (DEBUG_INFO)
                        Debug.Print("FitGaussians-I- Multiplet Peaks " + iStartRegion + " to " + iEndRegion + ": NonLinear-ChiSqr = " + chsqr.ToString("0.00"));
                    if (DEBUG_INFO)
                        Debug.Print(" ");
                }
            }

            if (AnalysisOptions.INInonLinearMultipletFits == false || bOK == false)
            {
                if (bOK == false)  // The non-linear fit failed for some reason
                {
                    if (DEBUG_INFO)
                    {
                        for (int i = 0; i < nMultiplet; i++)
                            Debug.Print(i + "  " + mY[i]);
                    }

                    // Messages are posted to the output window asynchronously and are suppressed
                    // in batch mode.
                    if (!Output.batchMode)
                    {   // Informing the user causes problems in batch mode
                        temp = "FitGaussians-W- Peaks: " + iStartRegion + " - " + iEndRegion + " will be fitted in Linear Mode";
                        Output.OutputObject.BeginInvoke(new Output.LogDelegate(Output.OutputObject.Log),
                                                    new object[] { temp + newLine });
                    }
                }
                try
                {
                    A = new double[nPeaks];
                    bs = new double[nPeaks, nPeaks];
                    double[] Yo = new double[nMultiplet];
                    string modelString = null;

                    SvdFit.FitGaussianLinear(mX, mY, mw, cCentroid, cFWHM,
                                             A, bs, Yo, modelString);

                    int j2;
                    for (int i = iStartRegion; i <= iEndRegion; i++)
                    {
                        j2 = i - iStartRegion;
                        // Widths go back to their seeds, which a rejected nonlinear fit may have
                        // overwritten, so area = FWHM * height * 1.0645 and the relative error is
                        // sigma(height)/height.
                        Ancalc.Peaks.fwhm[i] = cFWHM[j2] * 2.35480;
                        Ancalc.Peaks.area[i] = Ancalc.Peaks.fwhm[i] * Convert.ToSingle(A[j2] * 1.0645);
                        double bsi = Math.Sqrt(bs[j2, j2]);
                        Ancalc.Peaks.err[i] = Math.Min(Convert.ToSingle(bsi / A[j2]), 1.0f);
                    }
                    double chsqr = 0;
                    for (int i1 = nStart; i1 <= nEnd; i1++)
                    {
                        j = i1 - nStart;
                        double y1 = Yo[j];
                        fittedPeaks[i1] = Convert.ToSingle(y1) + bkgData[i1];
                        chsqr += Math.Pow(mY[j] - y1, 2.0);
                    }
                    chsqr = chsqr / (Convert.ToDouble(nEnd - nStart + 1) - Convert.ToDouble(nPeaks));
                    if (DEBUG_INFO)
                        Debug.Print("FitGaussians-I- Multiplet Peaks " + iStartRegion + " to " + iEndRegion + ": Linear-ChiSqr = " + chsqr.ToString("0.00"));
                }
                catch (Exception ex)
                {   //   SVD errors sometimes occur when the user puts fitting parameters out of bounds
                    // Summing is the last resort, so every peak in the range still gets an area.
                    for (int i = iStartRegion; i <= iEndRegion; i++)
                        IntegrateRegion(i, yData, bkgData);
                    System.Diagnostics.Debug.Print("FitGaussians-W- " + ex.Message + Environment.NewLine +
                        "Peaks: " + iStartRegion + " - " + iEndRegion + " had to be summed");
                    if (!Output.batchMode)
                    { // Informing the user causes problems in batch mode
                        temp = "FitGaussians-W- Peaks: " + iStartRegion + " - " + iEndRegion + " had to be summed";
                        Output.OutputObject.BeginInvoke(new Output.LogDelegate(Output.OutputObject.Log),
                                                    new object[] { temp + newLine });
                    }
                }
            }
        }

        /// <summary>
        /// The Gaussian(s) function
        /// </summary>
        /// <param name="Xi"></param>
        /// <param name="A"></param>
        /// <param name="nA"></param>
        /// <returns></returns>
        private static double Gx(double Xi, double[] A, int nA)
        {
            // Sum of Gaussians A[3k] * exp(-z^2/2). Terms with |z| of about 7.07 or more (z^2 >=
            // 50) are skipped because their contribution is negligible.
            double z, z2;
            double Gx = 0.0;
            int nPeaks = nA / 3;
            if (nPeaks > 0) // Multiplet otherwise SingletGx=0   
            {
                int i;
                for (int nt = 0; nt < nPeaks; nt++)
                {
                    i = nt * 3;
                    z = (Xi - A[i + 1]) / A[i + 2];
                    z2 = z * z;
                    if (z2 - 50 < 0) Gx = Gx + A[i] * Math.Exp(-z2 / 2);
                }
            }
            return Gx;
        }

        #endregion
        #endregion

        #region Spectrum Parameters
        internal static class Spec_Param
        {
            internal static int nChan;
            internal static string SampleDesc;
            internal static string DetDesc;
            internal static string ECalDesc;
            internal static string EffDesc;
            internal static float SampleWeight;
            internal static string SampleUnits;
            internal static float RealTime;
            internal static float LiveTime;
            internal static float EZero;
            internal static float EGain;
            internal static float EQuad;
            internal static float ECubic;
            internal static int FWType;
            internal static string FWEqn;
            internal static float FWZero;
            internal static float FWSlope;
            internal static float FWQuad;
            internal static int EnergyUnits;
            internal static string EFFLowEqn;
            internal static int EFFDegreeLow;
            internal static float EFFZeroLow;
            internal static float EFFSlopeLow;
            internal static float EFFQuadLow;
            internal static float EFFCubicLow;
            internal static float EFF4thLow;
            internal static float EFF5thLow;
            internal static float EFFknee;
            internal static string EFFHighEqn;
            internal static int EFFDegreeHigh;
            internal static float EFFZeroHigh;
            internal static float EFFSlopeHigh;
            internal static float EFFQuadHigh;
            internal static float EFFCubicHigh;
            internal static float EFF4thHigh;
            internal static float EFF5thHigh;
            internal static float EFF6thHigh;
            internal static float EFF7thHigh;
            internal static float EFF8thHigh;
            internal static float EFF9thHigh;
            internal static int nEffPairs;
            internal static int nFWpts;
            internal static DateTime AcqTime;
            internal static DateTime CreTime;
            internal static DateTime EffTime;
            internal static DateTime SmpStrtTime;
            internal static DateTime SmpStopTime;
            internal static int nAnalysisResults;
            internal static string ThreatDescription;
            internal static string ActivityUnits;
            internal static float[] EffEnergy = new float[97];
            internal static float[] Efficiency = new float[97];
            internal static float[] Centroid = new float[96];
            internal static float[] Energy = new float[96];
            internal static float[] FWHM = new float[96];
            /// <summary>
            /// Result slots for up to 129 entries.
            /// </summary>
            internal static AnalysisResult[] AnalysisResults = new AnalysisResult[129];
        }

        internal struct AnalysisResult
        {
            internal string szNuclideName;
            internal string szNuclideType;
            internal double dNuclideActivity;
            internal double dNuclideUncertainty;
            internal double dNuclideIDConfidence;
            internal string szNuclideIDDescription;
        }

        internal struct ROI
        {
            internal float StartC;
            internal float StopC;
            internal float StartE;
            internal float StopE;
            internal double Integral;
            internal double Net;
            internal float FWHM;
            internal bool Identified;
        }
        #endregion Spectrum Parameters

    }
}
