using System;
using System.Diagnostics;
using System.Text;
using System.IO;

using MCAIOx;
using BrivaNix;

namespace SpectrumViewer
{
    /// <summary>
    /// Whole-spectrum analysis: smooth with a zero-sum SWF kernel, find peaks above a significance
    /// threshold, then score every library isotope against those peaks. Arrays follow Fortran
    /// style, with element 0 unused and data starting at index 1.
    /// </summary>
    class SpecAnal
    {
        #region LIB_GLOBALS
        static string newLine = Environment.NewLine;
        /// <summary>
        /// Set by read_peak_lib and used as the upper loop bound for every isotope-indexed array.
        /// It must not exceed MAX_LIB_ISOTOPES - 1, because index 0 is skipped.
        /// </summary>
        static int num_lib_isotopes;

        const Int32 MAX_LIB_ISOTOPES = 64;
        /// <summary>
        /// Used in three places: the per-isotope library peak limit, the cap on peaks found by
        /// rev_scan, and the cap on the convolution half-width M.
        /// </summary>
        const Int32 MAX_LIB_PEAKS = 100;
        const Int32 NCHAR_LIB_ISOTOPE_LABEL = 7;    //  Maximum number of characters in isotope label

        /// <summary>
        /// Indexed by the library isotope number taken from each peak line, so that number must lie
        /// between 1 and MAX_LIB_ISOTOPES - 1.
        /// </summary>
        static int[] num_lib_peaks_arr = new Int32[MAX_LIB_ISOTOPES];

        //  Declare two-dimensional arrays for the library peak energies and
        //  intensities.  Also, a one-dimensional array for the isotope labels.
        static double[,] peak_lib_energy_2Darr = new double[MAX_LIB_ISOTOPES, MAX_LIB_PEAKS];
        static double[,] peak_lib_intensity_2Darr = new double[MAX_LIB_ISOTOPES, MAX_LIB_PEAKS];
        static string[] lib_isotope_label_arr = new string[MAX_LIB_ISOTOPES];
        #endregion

        /// <summary>
        /// Reads the primary spectrum, writes convolute.txt to the current directory, and shows the
        /// report in a new SegreChart.Frm_Output window. The local arrays hold the primary spectrum's
        /// channels, indexed from 1.
        /// </summary>
        internal static void Analyze()
        {
            // Calibration parameters
            const Int32 NUM_ECAL_PAR = 3;
            const Int32 NUM_FWHM_PAR = 3;
            int nChannels;
            double[] Ecal_arr = new double[NUM_ECAL_PAR];

            //  Convolution parameters
            //  Values for M (controls the width of the FWTM)
            const Int32 M = 6;  // Good for Ortec Ultra

            // Top-scan subroutine parameters
            double threshold = 3.0;
            Int32 resolution_window = 10;

            // Component parameters
            double Epeak_lo = 50.0;
            double objective_function_thresh = 3.0;

            double[] FWHM_par_arr = new double[NUM_FWHM_PAR];

            //  Declaration of arrays
            Int32[] peak_pos_arr = new Int32[200];

            //  Declaration of COMMON arrays
            Int32[] Ilib_arr = new Int32[MAX_LIB_ISOTOPES];
            double[] chi2_lib_arr = new double[MAX_LIB_ISOTOPES];

            double[] Ctemp_arr = new double[Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].nChannels + 1];

            double[] conv_arr = new double[Ctemp_arr.Length];
            double[] conv_sig_arr = new double[Ctemp_arr.Length];

            double[] peak_height_arr = new double[200];
            Int32[] peak_start_arr = new Int32[200];
            Int32[] peak_end_arr = new Int32[200];

            FWHM_par_arr[0] = 0.0;
            // FWHM_func works in MeV, so 0.057 * sqrt(E_MeV) gives a FWHM of 57 keV at 1 MeV once
            // it is converted back to keV.
            FWHM_par_arr[1] = 0.057;
            FWHM_par_arr[2] = 0.0;

            //  Initialize relevant parameters for ISOTOPE_ID.
            Epeak_lo = 50.0;
            objective_function_thresh = 3.0;

            // Initialize top-scan parameters
            threshold = 3.0;
            resolution_window = 10;

            nChannels = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].nChannels;
            double LiveTime = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].fLiveTime;
            double RealTime = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].fRealTime;
            Ecal_arr[0] = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].fEZero;
            Ecal_arr[1] = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].fEGain;
            Ecal_arr[2] = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].fEQuad;
            string SpectrumLabel = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].szSampleTitle;

            // Copy the spectrum to a local array to avoid overwriting the acquired spectrum
            int ichan;
            // Shifts the zero-based acquired data up by one so that channel numbers match the
            // 1-based indices used by convolute_calc_SWF and rev_scan.
            for (ichan = 1; ichan <= nChannels; ichan++)
            {
                Ctemp_arr[ichan] = Spectrum_IO.st_DataArray[Spectrum_IO.PrimarySpectrumIndex].specData[ichan - 1];
            }

            //  Use the convolution SWF
            convolute_calc_SWF(nChannels, Ctemp_arr, M, conv_arr, conv_sig_arr);

            using (StreamWriter conv_file = new StreamWriter("convolute.txt",false))
            {
                // Header line: channel count, live time, real time, the three calibration
                // coefficients, then the sample title. One smoothed value per channel follows it.
                conv_file.WriteLine(nChannels.ToString() + " "
                    + LiveTime.ToString()  + " "
                    + RealTime.ToString() + " "
                    + Ecal_arr[0].ToString() + " "
                    + Ecal_arr[1].ToString() + " "
                    + Ecal_arr[2].ToString() + " " + SpectrumLabel);
                for (ichan = 0; ichan < nChannels; ichan++)
                {
                    conv_file.WriteLine(conv_arr[ichan + 1]);
                }
            }

            //  Run the "top-scan" routine to locate peak positions
            int num_peaks_found = 0;

            // On return, the peak arrays hold num_peaks_found entries starting at index 1, in
            // increasing channel order.
            rev_scan(nChannels, threshold, resolution_window, conv_arr, conv_sig_arr,
                ref num_peaks_found, peak_pos_arr, peak_height_arr, peak_start_arr, peak_end_arr);

            #region OUTPUT_SPEC_PEAK_ANAL
            // Generate a final output report
            StringBuilder output = new StringBuilder();
            output.Append(newLine);
            output.Append("--------------- SpecAnal version 16-Feb-2011 16:53 ---------------" + newLine);
            output.Append(newLine);
            output.Append("Spectrum ID: " + SpectrumLabel + newLine);
            output.Append(newLine);

            output.Append("Count Times: " + "Real Time: " + RealTime.ToString("0.0") + " seconds" + newLine);
            output.Append("             " + "Live Time: " + LiveTime.ToString("0.0") + " seconds" + newLine);

            output.Append(newLine);
            output.Append("Energy Calibration:" + newLine);
            output.Append("             " + "Zero: " + Ecal_arr[0].ToString("0.000")
                + " Gain: " + Ecal_arr[1].ToString("0.0000") + " Quad: " + Ecal_arr[2].ToString("0.0000000")
                + newLine);
            output.Append(newLine);
            output.Append("Sensitivity: " + threshold.ToString() + newLine);

            //  Write the number of peaks found by the rev_scan subroutine.
            output.Append(newLine);
            output.Append(num_peaks_found.ToString() + "  Peaks found" + newLine);
            output.Append(newLine);

            output.Append("        " + "Peak Region       " + "Peak   " + "                                        " + newLine);
            output.Append("  " + "#   " + "Start       " + "End    " + "Channel      " + "Energy      " + "Net Area    " + "Uncertainty" + newLine);
            output.Append("-------------------------------------------------------------------------" + newLine);
            for (Int32 i = 1; i <= num_peaks_found; i++)
            {
                int iPeak;

                string text_line;
                iPeak = peak_pos_arr[i];
                // Net Area is the peak height of the convolved curve at the top channel.
                // Uncertainty is sigma / height at that channel, printed as a percentage; for
                // example, sigma 5 and height 100 print as 5.0 %.
                text_line = i.ToString().PadLeft(3) + peak_start_arr[i].ToString().PadLeft(8)
                    + peak_end_arr[i].ToString().PadLeft(10) + iPeak.ToString().PadLeft(11)
                    + ConvToEnergy(iPeak, 3, Ecal_arr).ToString("0.0").PadLeft(12)
                    + peak_height_arr[i].ToString("0.0").PadLeft(15)
                    + (1.0 * conv_sig_arr[iPeak] / peak_height_arr[i]).ToString("0.0 %").PadLeft(13);
                output.Append(text_line + newLine);

            }
            output.Append("-------------------------------------------------------------------------" + newLine);
            output.Append(newLine);

            String strWorking = INI.Path;
            String strWorkingLower = strWorking.ToLower();
            int nPos = strWorkingLower.IndexOf("spectrumviewer.ini");

            String libraryFileRelativePath = AnalysisOptions.INIlibrary_File;
            string libraryFilePath = Output.AddAnalysisDataPath(libraryFileRelativePath); 

            output.Append("-------------------------------------------" + newLine);
            output.Append("Peak Library from file: " + libraryFilePath + newLine);
            output.Append(newLine);

            // Must run before component_ID and print_component_ID, because it sets
            // num_lib_isotopes and fills the library tables they read.
            read_peak_lib(libraryFilePath);

            //  Call the isotope component identification subroutine
            component_ID(Epeak_lo, num_peaks_found, peak_pos_arr, NUM_ECAL_PAR, Ecal_arr,
                NUM_FWHM_PAR, FWHM_par_arr, objective_function_thresh,
                Ilib_arr, chi2_lib_arr);

            output.Append(print_component_ID(Ilib_arr, chi2_lib_arr));
            output.Append("---------------------" + newLine);
            output.Append(newLine);

            SegreChart.Frm_Output OutPut1 = new SegreChart.Frm_Output();
            OutPut1.ClearTextBox();
            OutPut1.RichTextBox.AppendText(output.ToString()); 

            OutPut1.Show();
            #endregion
        }

        //---------------------------------------------------------
        //  This subroutine convolutes the spectrum with a square
        //  top-less triangular (SWF) filter function.  The c_arr array
        //  contains the spectrum (indexed 1 -> nchan).  The M value
        //  specifies a range +/- over which the top-less triangular
        //  function is convoluted.  The SWF function returns a value
        //  of -1 if the absolute value of i is greater than M/2.
        //
        //  The convoluted output is returned in convolute_arr, and its
        //  uncertainty in sig_convolute_arr, both indexed from 1 to nchan.
        static void convolute_calc_SWF(Int32 nchan, double[] c_arr, Int32 M,
            double[] convolute_arr, double[] sig_convolute_arr)
        {
            //  Report an error if M is too big (more than MAX_LIB_PEAKS)...

            Int32 lokey, hikey;

            double avg_swf;
            // Sized for the largest allowed M, which is 2*MAX_LIB_PEAKS+1 kernel taps.
            double[] Fprime_m = new double[2 * MAX_LIB_PEAKS + 1];

            // Only a diagnostic is printed; execution continues.
            if (M > MAX_LIB_PEAKS)
            {
                Debug.Print("ERROR in subroutine convolute_calc_SWF.");
                Debug.Print("M too big: " + M.ToString());
                Debug.Print("M_MAX:     " + MAX_LIB_PEAKS.ToString());
                Debug.Print("STOP   'Aborting.");
            }

            //  Now create the SWF "kernel" of ones and minus ones.  The kernel
            //  is zero-sum.

            avg_swf = 0.0;
            // With M=6 there are 7 taps at +1 and 6 at -1, so the mean is 1/13. Subtracting that
            // mean makes the kernel sum to zero, which cancels a flat background.
            for (Int32 m = 0; m < 2*M+1; m++)
            {
                Int32 i = m - M;
                avg_swf = avg_swf + SWF_func(M, i);
            }
            avg_swf = avg_swf /(double) (2*M + 1);

            for (Int32 m = 0; m < 2*M+1; m++)
            {
                Int32 i = m - M;
                Fprime_m[m] = SWF_func(M, i) - avg_swf;
            }

            //  Find the limits of the loop that does the convolution.  Set
            //  low key (index) = M+1 and hikey = nchan-M.
            lokey = M+1;
            // Channels within M of either end are left unwritten (zero) because the kernel would
            // reach outside the spectrum.
            hikey = nchan-M;

            for (Int32 j = lokey; j <= hikey; j++)
            {
                double conv_sum = 0.0;
                double conv_sig_sum = 0.0;

                for (Int32 m = 0; m < 2*M+1; m++)
                {
                    Int32 i = m - M;
                    conv_sum = conv_sum + c_arr[j+i]*Fprime_m[m];
                    // Poisson variance: each count's variance equals the count, so sigma^2 = sum
                    // of c * F^2. This assumes the counts are not negative.
                    conv_sig_sum = conv_sig_sum + c_arr[j+i]*Math.Pow(Fprime_m[m],2.0);
                }
                convolute_arr[j] = conv_sum;
                sig_convolute_arr[j] = Math.Sqrt(conv_sig_sum);
            }
        }
        // end of subroutine convolute_calc_SWF

        //--------------------------------------------------------------
        //  Square wave with no-top

        static double SWF_func(Int32 M, Int32 i)
        {
            double SWF_temp = 0.0;
            // Integer division: for M=6 the +1 band is |i| <= 3; for odd M=7 it is still |i| <= 3.
            if (i < -M / 2 || i > M / 2) SWF_temp = -1.0;
            else SWF_temp = 1.0;
            return SWF_temp;
        }
        // end of function SWF_func

        //--------------------------------------------------------------
        //  This subroutine runs a "top scan" to identify the indices
        //  of the peaks located in the spectrum above a sensitivity
        //  of THRESHOLD.  The peak start, end, top position and height
        //  are returned in the passed arrays.  The first element passed
        //  into rev_scan is element 1, not element 0.  Mimics
        //  Fortran behavior.

        static void rev_scan(Int32 num_entries, double threshold, Int32 resolution_window, double[] counts,
        double[] sig_counts, ref Int32 num_true_peaks, Int32[] peak_pos,
        double[] peak_height, Int32[] peak_start, Int32[] peak_end)
        {
            //  Create internal variables

            Int32 peak_counter, j;
            Int32 peak_sep;
            Boolean on_a_peak;
            double sig_level;

            peak_counter = 1;

            j = 1;

            //  Set a flag on_a_peak (true while we are not yet on a peak)
            //  until we detect one.

            on_a_peak = true;

            // A region runs from the first channel at or above threshold to the first channel
            // below it. peak_end is that first channel below, so it is included in the top search.
            do
            {
                //  Compute the significance of channel j to compare it with the threshold.
                if (counts[j] > 0.0)
                    sig_level = counts[j] / sig_counts[j];
                else
                    sig_level = -1.0;

                //  If we're not on a peak, then mark the start of the region
                //  above the threshold...
                if (sig_level >= threshold && on_a_peak)
                {
                    //  Make sure we haven't exceeded the maximum number of peaks...
                    //  If so, report an error message.
                    if (peak_counter <= MAX_LIB_PEAKS)
                        peak_start[peak_counter] = j;
                    else
                    {
                        Debug.Print("ERROR in subroutine " + "REV_SCAN.");
                        Debug.Print("Maximum peak storage exceeded.");
                        Debug.Print("MAX_PEAKS = " + MAX_LIB_PEAKS.ToString());
                        Debug.Print("STOP   'Aborting.");
                    }
                    on_a_peak = false;

                }
                else if (sig_level < threshold && !on_a_peak)
                {
                    //  Make sure we haven't exceeded the maximum number of peaks...
                    //  If so, report an error message.
                    if (peak_counter <= MAX_LIB_PEAKS)
                        peak_end[peak_counter] = j;
                    else
                    {
                        Debug.Print("ERROR in subroutine " + "REV_SCAN.");
                        Debug.Print("Maximum peak storage exceeded.");
                        Debug.Print("MAX_PEAKS = " + MAX_LIB_PEAKS.ToString());
                        Debug.Print("STOP   'Aborting.");
                    }
                    on_a_peak = true;
                    peak_counter = peak_counter + 1;
                }
                j = j + 1;
            } while (j <= num_entries && peak_counter < MAX_LIB_PEAKS);

            //  We've just found the true peaks (plus maybe some
            //  peakless 3-sigma statistical deviations).  The deviations
            //  will be considered in the next part.  Now save the number of
            //  peaks by decreasing peak_counter by one.

            Int32 num_peaks = peak_counter - 1;
            peak_counter = 1;

            //  Now find the peak's top and save it in peak_pos
            for (Int32 i = 1; i <= num_peaks; i++)
            {
                if (peak_end[i] != peak_start[i])
                {
                    peak_height[i] = counts[peak_start[i]];
                    peak_pos[i] = peak_start[i];

                    // A strict > keeps the earliest channel when two channels tie for the maximum
                    // height.
                    for (Int32 m = peak_start[i] + 1; m <= peak_end[i]; m++)
                    {
                        if (counts[m] > peak_height[i])
                        {
                            peak_height[i] = counts[m];
                            peak_pos[i] = m;
                        }
                    }
                }
                else
                {
                    peak_height[i] = counts[peak_start[i]];
                    peak_pos[i] = peak_start[i];
                }
            }
            num_true_peaks = num_peaks;

            //  Now go thru the peaks, rejecting peaks that are too close together
            //  as defined by the RESOLUTION_WINDOW parameter.  Of each pair
            //  that is too close, the lesser peak is eliminated.

            Int32 ipeak = 1;

            // Merging repeats at the same ipeak without advancing, so chains of close peaks
            // collapse one by one. Start, end, pos and height are shifted together.
            while (ipeak <= num_true_peaks - 1)
            {
                peak_sep = peak_pos[ipeak + 1] - peak_pos[ipeak];

                //  If peaks are close enough, compare heights...
                if (peak_sep <= resolution_window)
                {
                    //  If the first peak is higher than the second, eliminate the second peak.
                    //  Definition of REMOVE
                    if (peak_height[ipeak] >= peak_height[ipeak + 1])
                    {
                        //  Remove the peak that wasn't highest - usually higher
                        //  index number.
                        for (Int32 li = ipeak + 1; li <= num_peaks - 1; li++)
                        {
                            peak_start[li] = peak_start[li + 1];
                            peak_end[li] = peak_end[li + 1];
                            peak_pos[li] = peak_pos[li + 1];
                            peak_height[li] = peak_height[li + 1];
                        }
                    }
                    else if (peak_height[ipeak + 1] > peak_height[ipeak])
                    {
                        //  The second was bigger - remove the first.

                        //  Definition of REMOVE
                        for (Int32 li = ipeak; li <= num_peaks - 1; li++)
                        {
                            peak_start[li] = peak_start[li + 1];
                            peak_end[li] = peak_end[li + 1];
                            peak_pos[li] = peak_pos[li + 1];
                            peak_height[li] = peak_height[li + 1];
                        }
                    }
                    num_true_peaks = num_true_peaks - 1;
                }
                else ipeak += 1;
            }
        }
        //  End of subroutine rev_scan

        #region COMPONENT_ID

        static string print_component_ID(int[] component_flag_arr, double[] component_chi2_arr)
        {
            StringBuilder sb = new StringBuilder();

            for (int j = 1; j <= num_lib_isotopes; j++)
            {
                sb.Append(j.ToString() + " " + lib_isotope_label_arr[j] + " " + component_flag_arr[j].ToString() + "    " + component_chi2_arr[j].ToString("0.0") + newLine);
            }
            return sb.ToString();
        }

        //  Subroutine that assesses whether a particular isotope is in a given
        //  spectrum.  If chi2 is below objective_function_thresh, the component
        //  is flagged as present.
        static void component_ID(double Epeak_lo, int num_peaks, int[] iPeak_pos_arr,
            int NUM_ECAL_PAR, double[] Ecal_par_arr, int NUM_FWHM_PAR, double[] FWHM_par_arr,
            double objective_function_thresh, int[] component_flag_arr, double[] component_chi2_arr)
        {
            //  Initialize the component flag for absence of all isotopes...
            for (int j = 1; j <= num_lib_isotopes; j++)
            {
                component_flag_arr[j] = 0;
                // A sentinel for "not evaluated". It survives only if the loop below leaves that
                // entry unset.
                component_chi2_arr[j] = 1.0e30;
            }

            //  Go thru the list of library components, identifying each in turn by its
            //  test statistic, chi2 (which is never negative).
            for (int j = 1; j <= num_lib_isotopes; j++)
            {
                // Called once per isotope with a zero threshold and no peaks; this path fails
                // because find_nearest_spec_peak reads iPeak_pos_arr[1] regardless.
                double test_statistic = objective_func2(j, num_peaks, iPeak_pos_arr, Epeak_lo, NUM_ECAL_PAR,
                    Ecal_par_arr, NUM_FWHM_PAR, FWHM_par_arr);

                component_chi2_arr[j] = test_statistic;

                // Lower is a better match. A NaN score (for example, no library lines at or above
                // Epeak_lo gives 0/0) compares false and leaves the isotope flagged absent.
                if (test_statistic < objective_function_thresh)
                    component_flag_arr[j] = 1;

            } // end of for j=1 to num_libary_isotopes
        } // end of subroutine component_ID

        //  --------------------------------------------------------------
        //  This function returns the value of the objective function,
        //  returning the value of chi^2, which measures goodness-of-fit,
        //  adjusted somewhat to account for peak shifting due to a poorly
        //  established energy calibration.  If the energy cal has not
        //  been established, Epeak_lo should be set to zero.  Remember
        //  that the equal weighting will not occur if Epeak_lo <> 0.0!!

        //  The objective function is evaluated as follows.  First, the sum
        //  of squares of the intensities I is evaluated to be employed as
        //  the denominator of the goodness-of-fit measure:
        //            N_bar
        //            ---
        //      C  =  \     I_i^2
        //             /
        //            ---
        //            i=1

        //  The numerator of the objective function is computed as follows.
        //  For each of the lib_component's N peaks:

        //      1. Determine the library energy for a given peak, E_lib_peak
        //      2. Find the closest spectrum peak, E_spec_peak
        //      3. Determine the spectrum peak's FWHM (full width at half max)
        //      4. Compute the sigma of the spectrum peak's Gaussian from the FWHM (sigma = FWHM/2.35)
        //      5. Compute the "energy error", i.e. the difference between the
        //         library peak energy and the spec peak energy: E_error = E_lib_peak - E_spec_peak
        //      6. Select the minimum between the energy error and 2.0*FWHM.
        //      7. Normalize the result with the spectrum peak's sigma...
        //      8. Add the squares, weighted by I_i^2, together.

        //  On exit, return the value of the objective (goodness_of_fit) function.

        static double objective_func2(Int32 jComponent, Int32 num_peaks, Int32[] iPeak_pos_arr,
            double Epeak_lo, Int32 NUM_ECAL_PAR, double[] Ecal_par_arr,
            Int32 NUM_FWHM_PAR, double[] FWHM_par_arr)
        {
            // Local Declarations
            double numerator, denominator, objective_temp;
            double E_lib_peak, I_i, FWHM, E_error, E_spec_peak;
            Int32 n_bar;

            n_bar = num_lib_peaks_arr[jComponent];

            numerator = 0.0;
            denominator = 0.0;

            for (int n = 1; n <= n_bar; n++)
            {
                // Use the library component's energy and intensity arrays.
                E_lib_peak = peak_lib_energy_2Darr[jComponent, n];

                //  Compute the FWHM of the Gaussian peak that might be located at this energy
                FWHM = FWHM_func(E_lib_peak, NUM_FWHM_PAR, FWHM_par_arr);

                //  Now identify the spectrum peak that matches the library component best.
                //  Peaks below Epeak_lo do not count against the component.
                if (E_lib_peak >= Epeak_lo)
                {
                    //  Use the global intensity array...
                    I_i = peak_lib_intensity_2Darr[jComponent, n];

                    denominator = denominator + Math.Pow(I_i, 2.0);

                    //  Call a function to find the spectrum peak closest to this lib peak.
                    E_spec_peak = find_nearest_spec_peak(E_lib_peak, Epeak_lo, num_peaks, 
                        iPeak_pos_arr,
                        NUM_ECAL_PAR, Ecal_par_arr);

                    double spec_FWHM = FWHM_func(E_spec_peak, NUM_FWHM_PAR, FWHM_par_arr);

                    double spec_sigma = spec_FWHM / 2.35;

                    E_error = E_lib_peak - E_spec_peak;

                    // The size of the error is capped at 2*FWHM, whichever side the spectrum peak
                    // lies on; squaring later removes its sign.
                    double temp1 = Math.Min(Math.Abs(E_error), 2.0 * FWHM);

                    double temp2 = temp1 / spec_sigma;

                    // Each line is weighted by I^2, so strong lines dominate. Example: I=85 and an
                    // error of one sigma contribute 7225.
                    numerator = numerator + Math.Pow(I_i, 2.0)*Math.Pow(temp2, 2.0);
                }
            }

            // The objective function is the SQUARE ROOT of the value (numerator/denominator)

            objective_temp = Math.Sqrt(numerator / denominator);

            return objective_temp;

        }   // end of function objective_func2

        //  --------------------------------------------------------------
        //  This function finds the spectrum peak nearest in energy to the
        //  library isotope's peak at E_lib_peak.  Returns the energy of the
        //  closest spectrum peak.  The passed argument Epeak_lo limits the
        //  search only to those spec peaks (indices from iPeak_pos_arr) with
        //  energies above a certain minimum energy.

        static double find_nearest_spec_peak(double E_lib_peak, double Epeak_lo,
            Int32 num_peaks, Int32[] iPeak_pos_arr, Int32 NUM_ECAL_PAR, double[] Ecal_par_arr)
        {
            //  Set Peak_num corresponding to the minimum energy
            //  distance to -1.
            Int32 Peak_num_closest=-1;   // Initialize to some bogus negative value...

            //  Find the first peak above Epeak_lo.
            Int32 Peak_num = 1;
            bool found_peak = false;

            double E_peak;

            do
            {
                // Skips peaks below Epeak_lo. If every peak is below it, Peak_num ends at
                // num_peaks+1 and that slot is used anyway.
                E_peak = ConvToEnergy(iPeak_pos_arr[Peak_num], NUM_ECAL_PAR, Ecal_par_arr);
                if (E_peak >= Epeak_lo) found_peak = true;
                else Peak_num = Peak_num + 1;
            }
            while (!found_peak && Peak_num <= num_peaks);

            if (!found_peak)
            {
                Debug.Print("ERRROR in function FIND_NEAREST_SPEC_PEAK.");
                Debug.Print("No spectrum peaks above E_peak_lo.");
                Debug.Print("Epeak_lo: " + Epeak_lo.ToString());
            }
            
            double closest_peak_dist = Math.Abs(E_lib_peak - E_peak);

            Peak_num_closest = Peak_num;

            for (Int32 i = Peak_num; i <= num_peaks; i++)
            {
                E_peak = ConvToEnergy(iPeak_pos_arr[i], NUM_ECAL_PAR, Ecal_par_arr);
                double peak_dist = Math.Abs(E_lib_peak - E_peak);
                // A strict < means the lowest-numbered peak wins a tie in distance.
                if (peak_dist < closest_peak_dist)
                {
                    closest_peak_dist = peak_dist;
                    Peak_num_closest = i;
                }
            }
            return ConvToEnergy(iPeak_pos_arr[Peak_num_closest], NUM_ECAL_PAR, Ecal_par_arr);
        }

        //  subroutine that locates the library peak energy closest to
        //  a trial peak energy in the library component.
        static double find_nearest_lib_peak(Int32 jComponent, double E_peak)
        {
            Int32 num_peaks = num_lib_peaks_arr[jComponent];
            Int32 lib_key;

            // Assumes the isotope has at least one library line at index 1.
            double peak_dist = Math.Abs(E_peak - peak_lib_energy_2Darr[jComponent, 1]);

            lib_key = 1;
            for (Int32 i = 2; i <= num_peaks; i++)
            {
                double next_dist = Math.Abs(E_peak - peak_lib_energy_2Darr[jComponent, i]);
                if (next_dist < peak_dist)
                {
                    peak_dist = next_dist;
                    lib_key = i;
                }
            }
            return peak_lib_energy_2Darr[jComponent, lib_key];

        }   // end of subroutine find_nearest_lib_peak


        //  --------------------------------------------------------------
        //  This subroutine encapsulates the steps necessary to 
        //  read a peak library at peak_lib_file 
        //  into a 2-dimensional array of energies and a 2-d array
        //  of intensities.  The module also sets the isotope labels
        //  in a one-dimensional array.

        static void read_peak_lib(string peak_lib_file)
        {
            using (StreamReader inFile = new StreamReader(peak_lib_file))
            {

                //Read until the first non-comment line is reached

                int j = 0;
                String[] tokens;
                do
                {
                    // A line is a comment only when "#" stands alone as the first token; blank
                    // lines are passed over. The first other line must start with the isotope count.
                    tokens = ParseDelimitedString(inFile.ReadLine(), 0, false);
                } while (tokens.Length == 0 || tokens[j] == "#");

                num_lib_isotopes = Convert.ToInt32(tokens[j++]);

                const int NUM_COLUMN_HEADINGS = 11;
                for (Int32 i = 1; i <= num_lib_isotopes; i++)
                {
                    j = 0;
                    do
                    {
                        // One line per isotope in order: index, symbol, mass; the label becomes,
                        // for example, "Cs-137". Padding to 11 tokens keeps the reads in range on
                        // short lines.
                        tokens = ParseDelimitedString(inFile.ReadLine(), NUM_COLUMN_HEADINGS, false);
                    } while (tokens[j] == "#");

                    // Isotope index (must be an integer, otherwise unused)
                    Convert.ToInt32(tokens[j++]);
                    // Isotope symbol
                    String sym = tokens[j++];
                    // Isotope atomic mass
                    string massString = tokens[j++];

                    lib_isotope_label_arr[i] = sym + "-" + massString;
                }

                // Reset the number of peaks of each library isotope
                Array.Clear(num_lib_peaks_arr, 0, num_lib_peaks_arr.Length);

                //  Read source isotope and peak data
                while (!inFile.EndOfStream)
                {
                    j = 0;
                    string line = inFile.ReadLine().TrimEnd();

                    // Skip comment lines and empty lines
                    if (line.StartsWith("#") || line.Length == 0) continue;

                    tokens = ParseDelimitedString(line, 6, false);

                    // A line that does not start with a tab begins with the isotope name;
                    // shift the tokens to the left past it.
                    if (!line.StartsWith("\t"))
                    {
                        for (int k = 0; k < tokens.GetUpperBound(0); k++)
                            tokens[k] = tokens[k + 1];
                    }

                    //  The following is the energy of the associated gamma-ray.
                    float energy = Convert.ToSingle(tokens[j++]);

                    //  The library isotope index the peak belongs to.
                    int lib_key = Convert.ToInt32(tokens[j++]);

                    //  The gamma emission probability (per decay).
                    float intensity = Convert.ToSingle(tokens[j++]);

                    //   Update the library peak energy and intensity tables.
                    num_lib_peaks_arr[lib_key]++;
                    int num_peaks = num_lib_peaks_arr[lib_key];

                    peak_lib_energy_2Darr[lib_key, num_peaks] = Math.Abs(energy);
                    // Stored scaled by 100, so a probability of 0.851 is stored as 85.1. Only the
                    // ratios matter in objective_func2.
                    peak_lib_intensity_2Darr[lib_key, num_peaks] = Convert.ToDouble(intensity * (float)100.0);

                }

                //Close the library file
                inFile.Close();
                inFile.Dispose();
            }

        }   // end of function read_peak_lib

        //  --------------------------------------------------------------
        static double FWHM_func(double E_peak_keV, int NUM_FWHM_PAR,
            double[] FWHM_par_arr)
        {
            //  Calculate the FWHM (keV) at the given energy from the FWHM
            //  parameters, which are expressed in MeV.

            double E_peak_MeV = E_peak_keV * 1.0E-03;
            double FWHM_temp = FWHM_par_arr[0] + FWHM_par_arr[1] * Math.Sqrt(E_peak_MeV) + FWHM_par_arr[2] * E_peak_MeV;
            double FWHM_temp_keV = FWHM_temp * 1.0E+03;

            return FWHM_temp_keV;

        }   // end of function FWHM_func

        #endregion

        static double ConvToEnergy(int ichan, Int32 num_Ecal_par, double[] Ecal_arr)
        {
            double energy = 0.0;
            double channel_pow = 1.0;

            for (int k = 0; k < num_Ecal_par; k++)
            {
                energy = energy + Ecal_arr[k] * channel_pow;
                // Polynomial in the channel number: E = a0 + a1*ch + a2*ch^2. For example, a0=0,
                // a1=0.5, ch=100 gives 50 keV.
                channel_pow = channel_pow * ichan;
            }
            return energy;
        }

        /// <summary>
        /// Commas and tabs are treated as spaces and runs of spaces collapse, so the tokens contain
        /// no empty strings. The result is padded with nulls up to minArraySize.
        /// </summary>
        public static string[] ParseDelimitedString(string delString, int minArraySize, bool isCommaDelimited)
        {

            delString = delString.Trim();

            //  First load the delimited string into an array of substrings...
            string[] delArr;

            if (!isCommaDelimited)
            {
                // Process spaces (or tabs) delimited (chars:32, 9) string...
                delString = delString.Replace(',', ' ');
                delString = delString.Replace('\t', ' ');

                // now delimit is one space ' ' character...
                delArr = delString.Split(' ');

                //  Check if the split resulted in any empty elements (resulting from
                // 	additional spaces added between commands)...

                int lchar = 0;
                for (int ichar = 0; ichar < delArr.Length; ichar++)
                {
                    delArr[ichar] = delArr[ichar].Trim();
                    if (delArr[ichar] != "") delArr[lchar++] = delArr[ichar];
                }

                String[] delArr2;
                //  Now dimension the result array to its new size and copy
                //  the non-empty elements into it
                if (lchar < minArraySize)
                    delArr2 = new string[minArraySize];
                else
                    delArr2 = new string[lchar];

                // Only the lchar non-empty tokens are kept; any padding slots beyond them stay
                // null.
                Array.Copy(delArr, delArr2, lchar);

                return delArr2;
            }
            else
            {

                // Process comma delimit (char:44) string...

                // delimit is one comma ',' character...
                delArr = delString.Split(',');

                for (int ichar = 0; ichar < delArr.Length; ichar++) delArr[ichar] = delArr[ichar].Trim();

                //  Pad the result to at least minArraySize elements...
                if (delArr.Length < minArraySize)
                {
                    String[] delArr2 = new string[minArraySize];
                    Array.Copy(delArr, delArr2, delArr.Length);

                    return delArr2;
                }

                return delArr;
            }


        }


    }
}
