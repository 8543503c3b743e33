/*
 * Finds peaks in a spectrum with a square-wave filter in three stages. CalcSWF.convolute_calc_SWF
 * convolves the counts with a filter of width M derived from the FWHM in channels, and
 * RevScan.rev_scan picks peaks above peak_threshold from the convolution and its uncertainty.
 * refine then adjusts each peak's apex and borders against the raw counts. Peak arrays are
 * 1-based, with the number of peaks stored in peak_height_arr[0]. Each stage reports failure as a
 * non-empty string, and a later stage runs only when the previous one returned empty.
 */
using System;
using SpectrumViewer;

namespace SquareWaveFilter {
    internal class Driver {
        /// <summary>
        /// Off, so the console trace lines are skipped.
        /// </summary>
        private static bool DEBUG_PRINT = false;
        internal static string specAnal(double[] counts, float fwhmCh, double peak_threshold, int[] iPeak_pos_arr, double[] peak_height_arr) {
            if (DEBUG_PRINT) Console.WriteLine("specAnal(1)...");
            var sMessage = string.Empty;
            // Width is twice the FWHM times the form's multiplier, rounded. Multiplier 1 and FWHM
            // 4.2 give 8.4, so M is 8; Math.Round sends halves to even, so 8.5 would also give 8.
            var M = (int)Math.Round(Frm_SpectrumViewer.PeakFilterWidthMultiplyer * 2f * fwhmCh);
            int tWidth = M;
            // These arrays receive each peak's start and end channels from rev_scan, and refine
            // rewrites them. This overload does not return them to the caller.
            var tptr = new int[666];
            var bptr = new int[666];
            // The convolution and its uncertainty are local here, sized to the spectrum, and
            // discarded after the search.
            var convolute_arr = new double[counts.Length];
            var sig_convolute_arr = new double[counts.Length];
            var peak_sig_arr = new double[counts.Length];
            sMessage = CalcSWF.convolute_calc_SWF(counts, M, convolute_arr, sig_convolute_arr);
            if (sMessage.Length == 0) {
                sMessage = RevScan.rev_scan(counts.Length, peak_threshold, tWidth, convolute_arr, sig_convolute_arr, tptr, bptr, iPeak_pos_arr, peak_height_arr, peak_sig_arr);
                if (sMessage.Length == 0) {
                    // Results reach the caller only through iPeak_pos_arr and peak_height_arr,
                    // which refine updates in place.
                    sMessage = refine(counts, peak_height_arr, tptr, bptr, iPeak_pos_arr, M);
                }
            }
            return sMessage;
        }

        internal static string specAnal(double[] counts, float fwhmCh, double peak_threshold, double[] convolute_arr, double[] sig_convolute_arr, System.Collections.Generic.List<Peak> revScanPeaks) {
            if (DEBUG_PRINT) Console.WriteLine("specAnal(2)...");
            var sMessage = string.Empty;
            // This overload uses 1.42 times the FWHM instead of 2: FWHM 5 with multiplier 1 gives
            // M = round(7.1) = 7.
            var M = (int)Math.Round(1.42 * fwhmCh * Frm_SpectrumViewer.PeakFilterWidthMultiplyer);
            int tWidth = M;
            var tptr = new int[666];
            var bptr = new int[666];
            var iPeak_pos_arr = new int[666];
            var peak_height_arr = new double[666];
            var peak_sig_arr = new double[666];
            // The caller's convolution arrays are filled in place, so the caller keeps the
            // filtered spectrum.
            sMessage = CalcSWF.convolute_calc_SWF(counts, M, convolute_arr, sig_convolute_arr);
            if (sMessage.Length == 0) {
                sMessage = RevScan.rev_scan(counts.Length, peak_threshold, tWidth, convolute_arr, sig_convolute_arr, tptr, bptr, iPeak_pos_arr, peak_height_arr, peak_sig_arr);
                if (sMessage.Length == 0) {
                    sMessage = refine(counts, peak_height_arr, tptr, bptr, iPeak_pos_arr, M);
                }
                // Runs whenever rev_scan succeeded, even when refine returned an error; the
                // borders may then be only partly refined. Slot 0 holds the count, so peak i is
                // read from index i + 1.
                int numPeaks = (int)peak_height_arr[0];
                for (int i = 0; i < numPeaks; i++) {
                    Peak p = new Peak();
                    p.start = tptr[i + 1];
                    p.end = bptr[i + 1];
                    p.channel = iPeak_pos_arr[i + 1];
                    p.netCounts = peak_height_arr[i + 1];
                    // The uncertainty comes from rev_scan; refine does not change it.
                    p.fractionalError = peak_sig_arr[i + 1];
                    revScanPeaks.Add(p);
                }
            }
            return sMessage;
        }

        /// <summary>
        /// The caller owns all peak result arrays, including start and end borders, while the
        /// convolution arrays stay local.
        /// </summary>
        internal static string specAnal(double[] counts, float fwhmCh, double peak_threshold, int[] iPeak_start_arr, int[] iPeak_end_arr, int[] iPeak_pos_arr, double[] peak_height_arr, double[] peak_sig_arr) {
            if (DEBUG_PRINT) Console.WriteLine("specAnal(3)...");
            var sMessage = string.Empty;
            var M = (int)Math.Round(1.42 * fwhmCh * Frm_SpectrumViewer.PeakFilterWidthMultiplyer);
            int tWidth = M;
            int c = counts.Length;
            var convolute_arr = new double[c];
            var sig_convolute_arr = new double[c];
            sMessage = CalcSWF.convolute_calc_SWF(counts, M, convolute_arr, sig_convolute_arr);
            if (sMessage.Length == 0) {
                sMessage = RevScan.rev_scan(c, peak_threshold, tWidth, convolute_arr, sig_convolute_arr, iPeak_start_arr, iPeak_end_arr,
                   iPeak_pos_arr, peak_height_arr, peak_sig_arr);
                if (sMessage.Length == 0) {
                    // tWidth equals M, so refine uses the same width as the filter.
                    sMessage = refine(counts, peak_height_arr, iPeak_start_arr, iPeak_end_arr, iPeak_pos_arr, tWidth);
                }
            }
            return sMessage;
        }

        /// <summary>
        /// Refine peaks.  Peak priority:
        /// 1. No peak top completely inside another peak
        /// 2. No weaker peak where two adjacent peaks have the same right/left border
        /// 3. No weaker peak where two adjacent peaks have the same peak channel 
        /// </summary>
        /// <param name="counts"></param>
        /// <param name="peak_height_arr"></param>
        /// <param name="iPeak_start_arr"></param>
        /// <param name="iPeak_end_arr"></param>
        /// <param name="iPeak_pos_arr"></param>
        /// <param name="M"></param>
        private static string refine(double[] counts, double[] peak_height_arr, int[] iPeak_start_arr, int[] iPeak_end_arr, int[] iPeak_pos_arr, int M) {
            if (DEBUG_PRINT) Console.WriteLine("refine...");
            int i = -1;
            try {
                var numPeaks = (int)peak_height_arr[0];
                for (i = 1; i <= numPeaks; i++) {
                    //adjust peak pos
                    //position with highest counts should be the apex of the peak
                    iPeak_pos_arr[i] = maxCounts(iPeak_start_arr[i], iPeak_end_arr[i], counts);
                    //left border
                    //move to the left until the counts rise for the left border channel
                    for (int ix = iPeak_start_arr[i]; ix > 0; ix--) {
                        if (counts[ix - 1] > counts[ix]) {
                            iPeak_start_arr[i] = ix;
                            break;
                        }
                    }
                    // The left border may lie no farther than 1.5 M from the apex: apex 100 with M
                    // 8 gives 88, so a start of 80 becomes 88. With odd M the limit is fractional
                    // and the cast truncates it, so 89.5 becomes 89.
                    iPeak_start_arr[i] = (int)Math.Max((double)iPeak_start_arr[i], (iPeak_pos_arr[i] - 1.5 * (double)M));
                    if ((i > 1) && (iPeak_start_arr[i] > iPeak_end_arr[i - 1])) {
                        // When there is a gap after the previous peak, the start moves left by up
                        // to M but stops one channel past the previous end. With previous end 80,
                        // start 88 and M 8, it moves by min(8, 7) to 81.
                        iPeak_start_arr[i] = iPeak_start_arr[i] - Math.Min(M, (iPeak_start_arr[i] - iPeak_end_arr[i - 1] - 1));
                    } else if (i > 1) {
                        // Touching or overlapping borders are merged at their integer midpoint:
                        // start 78 and previous end 82 both become 80.
                        iPeak_start_arr[i] = iPeak_end_arr[i - 1] = (iPeak_start_arr[i] + iPeak_end_arr[i - 1]) / 2;
                    }
                    //right boarder
                    //move to the right until the counts rise for the right border channel
                    for (int ix = iPeak_end_arr[i]; ix < counts.Length - 1; ix++) {
                        if (counts[ix + 1] > counts[ix]) {
                            iPeak_end_arr[i] = ix;
                            break;
                        }
                    }
                    iPeak_end_arr[i] = (int)Math.Min(iPeak_end_arr[i], (iPeak_pos_arr[i] + 1.5 * (double)M));
                    // The next peak's start is still rev_scan's value at this point; it is refined
                    // again when that peak's turn comes.
                    if ((i < numPeaks) && (iPeak_end_arr[i] < iPeak_start_arr[i + 1])) {
                        iPeak_end_arr[i] = iPeak_end_arr[i] + Math.Min(M, (iPeak_start_arr[i + 1] - iPeak_end_arr[i] - 1));
                    } else if (i < numPeaks) {
                        iPeak_start_arr[i + 1] = iPeak_end_arr[i] = (iPeak_start_arr[i + 1] + iPeak_end_arr[i]) / 2;
                    }
                    //borders conflict
                    if ((i > 1) && (iPeak_start_arr[i] - iPeak_end_arr[i - 1] < M)) {
                        var position = -1;
                        var c = counts[iPeak_pos_arr[i - 1]];
                        for (int ix = iPeak_pos_arr[i - 1]; ix <= iPeak_pos_arr[i]; ix++) {
                            if (counts[ix] < c) {
                                c = counts[ix];
                                position = ix;
                            }
                        }
                        if (position >= 0) iPeak_end_arr[i - 1] = iPeak_start_arr[i] = position;
                    }
                }
                for (i = 1; i <= numPeaks; i++) {
                    // An end before the start is fixed by mirroring the start about the apex: apex
                    // 50 and start 46 give end 54.
                    if (iPeak_end_arr[i] < iPeak_start_arr[i]) {
                        iPeak_end_arr[i] = iPeak_pos_arr[i] + (iPeak_pos_arr[i] - iPeak_start_arr[i]);
                    }
                    // After the first check this fires only when the start lies right of the apex;
                    // the start is then mirrored from the end about the apex.
                    if (iPeak_start_arr[i] > iPeak_end_arr[i]) {
                        iPeak_start_arr[i] = iPeak_pos_arr[i] - (iPeak_end_arr[i] - iPeak_pos_arr[i]);
                    }
                }
            } catch (Exception ex) {
                // The index is the 1-based peak being handled; -1 means the failure came before
                // the first peak was reached.
                return ex.Message + " i = " + i.ToString();
            }
            return string.Empty;
        }
        //find the channel number with maximum counts
        private static int maxCounts(int start, int end, double[] counts) {
            // Scans start to end inclusive and keeps the first channel with the highest count. It
            // returns -1 when start is greater than end. Because the maximum starts at -1, any
            // count of zero or more qualifies.
            int maxChannel = -1;
            var cMax = -1d;
            for (int i = start; i <= end; i++) {
                if (counts[i] > cMax) {
                    cMax = counts[i];
                    maxChannel = i;
                }
            }
            return maxChannel;
        }
    }
}
