/*
 * Computes zero-area square-wave filter responses of a spectrum, giving one filtered value and one
 * standard deviation per channel, for use in peak searching. convolute_calc_SWF uses a fixed width
 * m and a kernel built from SWF_func. correlationValues uses a window that follows the FWHM at
 * each channel's energy, read from Frm_SpectrumViewer. Both write into caller-supplied arrays and
 * return an empty string on success.
 */
using System;
using SpectrumViewer;
using MCAIOx;

namespace SquareWaveFilter
{
    class CalcSWF
    {

        #region Internal's (Unexposed)

        /// <summary>
        /// Both output arrays need at least counts.Length entries. Channel j gets the kernel
        /// applied to counts[j-m..j+m], and channels past either end count as zero.
        /// </summary>
        internal static string convolute_calc_SWF(double[] counts, int m, double[] convolute_arr, double[] sig_convolute_arr)
        {

            string retStr = string.Empty;

            // m = width param for square-wave convolution

            const int M_MAX = 300;

            // Pad the counts with m empty bins on each side:
            int num_counts = counts.Length;
            double[] padded = new double[num_counts + 2 * m];
            for (int i = 0; i < num_counts; i++)
            {
                padded[i + m] = counts[i];
            }

            // Boxcar function:
            const int B_MAX = 300;

            double[] h = new double[2 * B_MAX + 1];

            // An m above 300 would reach past the 601 slots of h, so it is rejected.
            if (m > M_MAX)
            {
                return "ERROR in subroutine convolute_calc_SWF.\n M too big: " + m.ToString() + "\n M_MAX:     " + M_MAX.ToString();
            }

            // Do SW convolution

            double avg = 0;
            for (int i = -m; i <= m; i++)
            {
                avg = avg + SWF_func(m, i);
            }
            // Subtracting the mean makes the kernel sum to zero, so a flat background filters to
            // zero. For m=5, SWF_func gives +1 at i=-2..2 and -1 at the six other bins, a mean of
            // -1/11, so h is 12/11 in the centre and -10/11 outside.
            avg = avg / (2 * m + 1);

            for (int i = -m; i <= m; i++)
            {
                h[i + B_MAX] = SWF_func(m, i) - avg;
            }

            // Do convolution
            for (int j = 0; j < num_counts; j++)
            {
                MCAIOx.ST_DATA stData = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex];

                // zero out convolution sums:
                double convolsum = 0;
                double varsum = 0;

                // Calc avg convolution over boundary
                //   of this square wave
                for (int i = -m; i <= m; i++)
                {
                    convolsum = convolsum + (padded[j + m + i] * h[i + B_MAX]);
                    // Treats each bin's variance as equal to its count and weights it by the
                    // squared kernel value.
                    varsum = varsum + ((padded[j + m + i]) * Math.Pow(h[i + B_MAX], 2));
                }


                convolute_arr[j] = convolsum;
                sig_convolute_arr[j] = Math.Sqrt(varsum);

            }

            // Return blank string:
            return retStr;

        } // End Sub

        #endregion

        /// <summary>
        /// THIS IS A TABLE FUNCTION FOR A SQUARE-WAVE.
        /// storage bins are spacing apart by 1.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        internal static double SWF_func(int m, int i)
        {

            double retVal = 0.0;

            // Integer division truncates toward zero, so for m=5 or m=4 the +1 region is i=-2..2.
            if ((i < (-m / 2)) || (i > (m / 2)))
            {
                // Low side:
                retVal = -1.0;
            }
            else
            {
                // High side:
                retVal = 1.0;
            }

            return retVal;
        }

        internal static string correlationValues(double[] counts, double[] cm, double[] sig_convolute_arr)
        {
            string retStr = string.Empty;

            int N = counts.Length;

            for (int j = 0; j < N; j++)
            {
                double energyChannel = Frm_SpectrumViewer.currentEnergy(j);

                double fwhm_chan = Utils.FWHMe(Frm_SpectrumViewer.primaryData, energyChannel) / Frm_SpectrumViewer.primaryData.fEGain;

                // The width is 0.6 FWHM rounded, forced odd and held to 3..63. For an FWHM of 10
                // channels, 6.5 truncates to 6, which becomes 7.
                int s = Math.Max(3, (int)(0.6 * fwhm_chan + 0.5));
                if (s % 2 == 0) s++;
                s = s < 3 ? 3 : s;
                s = s > 63 ? 63 : s;

                // For odd s the window spans 3s channels: s centre channels weighted +2 and s on
                // each side weighted -1, so the weights sum to zero. With s=7 the window is
                // j-10..j+10 and the centre is j-3..j+3.
                int kLow = j - (s / 2) - s;
                int kHigh = j + (s / 2) + s;

                double sum1 = 0.0;
                double sum2 = 0.0;
                // Channels whose window runs off the spectrum keep both sums at zero.
                if (kLow >= 0 && kHigh <= (N - 1))
                {
                    for (int k = kLow; k <= kHigh; k++)
                    {
                        double fval = -1;
                        if (k >= kLow + s && k <= kHigh - s)
                            fval = 2;

                        sum1 = sum1 + counts[k] * fval;
                        sum2 = sum2 + counts[k] * fval * fval;
                    }
                }

                cm[j] = sum1;
                sig_convolute_arr[j] = Math.Sqrt(sum2);

            }

            return retStr;
        }

    }
}
