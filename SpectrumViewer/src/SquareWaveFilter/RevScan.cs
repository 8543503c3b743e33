/*
 * Turns a filtered spectrum and its sigma into a peak list. A first pass marks runs of channels
 * whose significance (value over sigma) reaches the threshold. A second pass takes each run's
 * maximum as the peak's position, height and significance. A third pass merges peaks within
 * resolution_window of each other and keeps the taller one. Peaks are stored at indices 1..count,
 * the count goes in index 0, and an empty string means success.
 */
using System;

namespace SquareWaveFilter
{
    class RevScan
    {
        internal static string rev_scan(int num_entries, double threshold, int resolution_window,
                            double[] convolute, double[] sig_convolute,
                            int[] peak_start, int[] peak_end, int[] peak_pos, double[] peak_height, double[] peak_sig)
        {

            string retStr = string.Empty;

            int num_peaks;
            int peak_spacing;
            int num_found;  
            int n;

            Exception myException;

            // MAX PEAKS
            const int MAX_PEAKS = 666;

            // Numbering from 1 leaves slot 0 free for the final count.
            num_found = 1;

            /*
            
             Do a revision scan searching for positive peaks that
               are part of more than one entry that is above
               some threshold - these are part of a larger peak.

            */

            n = 1;

            try
            {

                // True while no run is open; it turns false when a run starts and true again when
                // the run ends.
                bool found_start = true;
                // Scanning starts at channel 1 and stops once 665 runs have been closed.
                while ((n < num_entries) && (num_found < MAX_PEAKS))
                {

                    double sigmasAbove;

                    // Values of zero or below, which include empty regions where sigma is zero,
                    // get -1 and so start no peak for any threshold above -1. A value of 12 with
                    // sigma 3 gives 4.
                    if (convolute[n] > 0)
                    {
                        sigmasAbove = (convolute[n]) / (sig_convolute[n]);
                    }
                    else
                    {
                        sigmasAbove = -1;
                    }

                    if ((sigmasAbove >= threshold) && (found_start))
                    {

                        if (num_found <= MAX_PEAKS)
                        {
                            peak_start[num_found] = n;
                        }
                        else
                        {
                            string errMesg = "ERROR in subroutine REV_SCAN.\n Maximum peak storage exceeded.\n MAX_PEAKS = ";
                            return errMesg + MAX_PEAKS.ToString();
                        }

                        found_start = false;

                    }
                    else if ((sigmasAbove < threshold) && (!found_start))
                    {

                        if (num_found <= MAX_PEAKS)
                        {
                            // The end is the first channel back below the threshold, one past the
                            // run's last significant channel.
                            peak_end[num_found] = n;
                        }
                        else
                        {
                            string errMesg = "ERROR in subroutine REV_SCAN.\n Maximum peak storage exceeded.\n MAX_PEAKS = ";
                            return errMesg + MAX_PEAKS.ToString();
                        }

                        found_start = true;
                        // Only closed runs are counted, so a run still open at the last channel is
                        // dropped.
                        num_found = num_found + 1;

                    } // End If

                    n = n + 1;

                } // End while

            }
            catch (Exception exc)
            {
                // Any exception in the scan, for example output arrays too short for the number of
                // peaks, is returned as an error message.
                myException = exc;
                retStr = "ERROR in subroutine REV_SCAN.\n" + myException.Message;
                return retStr;
            }

            num_peaks = num_found - 1;

            try
            {

                // Now find the peak position
                //   and peak height:

                for (num_found = 1; num_found <= num_peaks; num_found++)
                {

                    if ((peak_end[num_found] != peak_start[num_found]))
                    {

                        peak_pos[num_found] = peak_start[num_found];
                        peak_height[num_found] = convolute[peak_start[num_found]];
                        peak_sig[num_found] = (convolute[peak_start[num_found]]) / (sig_convolute[peak_start[num_found]]);
                        // The search includes the end channel. The strict comparison keeps the
                        // earliest channel when heights tie.
                        for (n = peak_start[num_found] + 1; n <= peak_end[num_found]; n++)
                        {
                            if (convolute[n] > peak_height[num_found])
                            {
                                peak_pos[num_found] = n;
                                peak_height[num_found] = convolute[n];
                                peak_sig[num_found] = (convolute[n]) / (sig_convolute[n]);
                            }
                        }

                    }
                    else
                    {
                        // Only a one-bin peak - position
                        // is simply at start:

                        peak_pos[num_found] = peak_start[num_found];

                        peak_height[num_found] = convolute[peak_start[num_found]];
                        peak_sig[num_found] = (convolute[peak_pos[num_found]]) / (sig_convolute[peak_pos[num_found]]);

                    } // End If

                }

            }
            catch (Exception exc)
            {
                myException = exc;
                retStr = "ERROR in subroutine REV_SCAN.\n" + myException.Message;
                return retStr;
            }

            // Check for peaks that are too close
            //   together based on the resolution
            //   specified by the user:

            num_found = 1;

            // num_found advances only when a pair is far enough apart, so after a removal the same
            // index is compared with its new neighbour. Take window 3 and positions 10, 13, 30
            // with heights 5, 8, 4: the lower peak at 10 is dropped, then 13 and 30 are 17 apart,
            // which leaves two peaks.
            while (true)
            {
                if (!(num_found <= (num_peaks - 1)))
                {
                    break;
                }
                peak_spacing = peak_pos[num_found + 1] - peak_pos[num_found];

                if ((peak_spacing <= resolution_window))
                {

                    // When heights are equal this branch keeps the lower-channel peak.
                    if ((peak_height[num_found] >= peak_height[num_found + 1]))
                    {

                        // Remove this peak - remove
                        //   the larger channel peak
                        //   (num_found + 1) from the
                        //   list:

                        for (n = num_found + 1; n <= (num_peaks - 1); n++)
                        {
                            // Shifting each later entry down one slot deletes entry num_found+1
                            // and keeps the order. The old last slot is left unchanged but now
                            // lies past the count.
                            peak_start[n] = peak_start[n + 1];
                            peak_end[n] = peak_end[n + 1];
                            peak_pos[n] = peak_pos[n + 1];
                            peak_height[n] = peak_height[n + 1];
                            peak_sig[n] = peak_sig[n + 1];
                        }

                    }
                    else if ((peak_height[num_found + 1] > peak_height[num_found]))
                    {

                        // Remove this peak - remove
                        //   the smaller channel peak
                        //   (num_found) from the
                        //   list:

                        for (n = num_found; n <= (num_peaks - 1); n++)
                        {
                            // The same shift starting at num_found deletes the lower peak.
                            peak_start[n] = peak_start[n + 1];
                            peak_end[n] = peak_end[n + 1];
                            peak_pos[n] = peak_pos[n + 1];
                            peak_height[n] = peak_height[n + 1];
                            peak_sig[n] = peak_sig[n + 1];
                        }



                    }

                    // We should now have num_peaks -
                    //   1 (revised) peaks in our list:

                    num_peaks = num_peaks - 1;

                }
                else
                {
                    num_found = num_found + 1;
                }

            }

            // The chained assignment writes the final peak count into slot 0 of all three arrays.
            peak_height[0] = peak_sig[0] = peak_pos[0] = num_peaks;

            return retStr;
        }
    }
}
