/*
 * Holds the form's menu and option handlers and the peak-analysis routines. The option handlers
 * keep the menu check marks, the plot grid and the zoom interactions in step. The registration
 * handler compares the CRC32 of an entered code with a value stored in the registration file. Peak
 * analysis starts at peakScan: findPeaks marks regions where primaryConvoluteData crosses a sigma
 * threshold, refinePeakBounderies moves their limits, and each region then gets a step continuum
 * from drawStepContinuum and a single-Gaussian fit from fitGaussian. Fits much narrower than the
 * expected FWHM are dropped, and much wider ones go to resolveDoublet for a two-Gaussian refit.
 * All of these share static state: primaryData, primaryConvoluteData, averageContinuumData,
 * correlationWidth and frm_PeakInformation.peaks, which peakScan clears and refills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using NPlot;
using NPlot.Windows;

using MCAIOx;
using SegreChart;

namespace SpectrumViewer
{
  public partial class Frm_SpectrumViewer : System.Windows.Forms.Form
  {

    /// <summary>
    /// Shows the release notes in a modal frm_Output built fresh on each click.
    /// </summary>
    private void menuItemWhatsNew_Click( object sender, System.EventArgs e )
    {

      /*
       *   Insert most recent history at TOP of what's new.
       *   This insures that the text scrolls to the top when this
       *   method is called.
       */

      // 1) Create on the fly
      frm_Output whatsNewDlg = new frm_Output();
      // Each release is a block made of a line starting with "o Version", its notes, and a blank
      // line; blocks are concatenated newest first.
      string lines = @"o Version 1.7.0 " + "\n"
      + "General: Program installation has been formalized to use Microsoft standard locations for user application data and common files, in this case data libraries, that may be used by more than one application from the same vendor." + "\n"
      + "Library: Due to ongoing compatibility problems with Microsoft \"data providers\" for Access (.mdb and .accdb) database files, the data libraries are now provided as platform independent SQLite (.db) database files." + "\n"+ "\n"
      + "o Version 1.6.5 " + "\n"
      + "MDA calculations on user selected regions of a spectrum.  Because the raw ROI data and calculated MDA results are stored as a \"Peak\" object, MDA regions are now listed in the \"Peak Report\" and can be viewed in the \"Peak Information\" window along with other \"real\" peaks. " + "\n"+ "\n"
      + "o Version 1.6.4 " + "\n"
      + "SpectrumViewer can now be opened directly from the \"Spectrum\" window of SuperSynth." + "\n"+ "\n"
      + "o Version 1.6.3 " + "\n"
      + "Refactored the NaI Non-Linearity module to MCAIOx." + "\n"+ "\n"
      + "o Version 1.6.2 " + "\n"
      + "Minor update to the plotting routine in the FWHM module." + "\n"+ "\n"
      + "o Version 1.6.1 " + "\n"
      + "Minor improvements to the \"refinePeakBoundaries\" routine." + "\n"+ "\n"
      + "o Version 1.6.0 " + "\n"
      + "The fixed-width digital filter used in \"Peak Scan\" has been replaced with a variable-width digital filter, where the width is proportional to the expected Full Width at Half Maximum. Resolved multiplets are identified and the process for setting peak bounderies has been simplified and works better than in previous versions." + "\n"+ "\n"
      + "o Version 1.5.13 " + "\n"
      + "UI and Code cleanup with additional bounds checks." + "\n"+ "\n"
      + "o Version 1.5.12 " + "\n"
      + "Added options to change the sensitivity and the width of the digital filter used in the Peak Scan.  Reduced the default width of the digital filter. " + "\n"
      + "" + "\n"
      + "o Version 1.5.11 " + "\n"
      + "Bug fix to Background subtraction \"By Energy\".  The Peak Scan Output page is now resizeable.  Cosmetic changes to the Energy and Shape Calibration pages." + "\n"
      + "" + "\n"
      + "o Version 1.5.10 " + "\n"
      + "Corrected an index error when calculating net counts on the Interactive Fit page." + "\n"
      + "" + "\n"
      + "o Version 1.5.9 " + "\n"
      + "Corrected the missing net counts data from the Interactive Fit page and also fitting the raw data rather than the displayed data." + "\n"
      + "" + "\n"
      + "o Version 1.5.8 " + "\n"
      + "Added Grid Line Color to the Graph Options Colors page." + "\n"
      + "" + "\n"
      + "o Version 1.5.7 " + "\n"
      + "Removed a dependance on an assembley that is not part of the standard .NET distribution." + "\n";
      StringBuilder toStringBuilder = new StringBuilder();
      toStringBuilder.Append( lines );
      // The text reaches frm_Output only through Tag, wrapped in a StringBuilder; no other
      // property of the dialog carries it.
      whatsNewDlg.Tag = toStringBuilder;
      whatsNewDlg.Text = "What's New in SpectrumViewer";
      // 2) Set dialog size and location explicitly
      ScreenUtils.SetScreen( whatsNewDlg );
      // ShowDialog blocks until the dialog is closed, and a form shown modally is not disposed on
      // close, so the Dispose call afterwards releases it.
      whatsNewDlg.ShowDialog();
      whatsNewDlg.Dispose();
  }

    private void RegistrationToolStripMenuItem_Click(object sender, System.EventArgs e)
    {

      long RC = 0;    //Assume any number other than 0 is an illegal RegistrationCode
      string msg =
      "\nEnter the Registration Code that you received from the \n\n" +
      "vendor in the text box at the bottom of this form \n\n" +
      "and then push the \"OK\" button";
      // The box opens with "0" already filled in. The result is read afterwards from the static
      // InputBoxResult, not from M.
      InputBox M = new InputBox(msg, "Software Registration", "0");
      // 2) Set dialog size and location explicitly
      ScreenUtils.SetScreen( M );
      M.ShowDialog();
      // On cancel RC stays 0. Text that is not a whole number is refused below as an incorrect code.
      int code = 0;
      // The || short-circuits, so a cancelled dialog never calls TryParse and code stays 0. With
      // OK, text such as "12ab" makes numeric false, and the else branch then runs whatever the
      // CRC gives.
      bool numeric = InputBoxResult.ReturnCode != DialogResult.OK || int.TryParse(InputBoxResult.Text, out code);
      // RC holds the parsed int widened to long, and the CRC below is taken over its decimal text.
      RC = code;
      M.Dispose();
      // Without the file there is nothing to compare against, so the method reports it and returns
      // without writing anything.
      if (!File.Exists(RegistrationPath))
      {
        MessageBox.Show("The registration file " + RegistrationPath + " was not found.", "Software Registration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
 
      string[] regFile = File.ReadAllLines(RegistrationPath);
      string reversed = StrUtils.Inverse(regFile[5]);
      // HexNumber parsing accepts hex digits only, with no 0x prefix, and throws FormatException
      // on anything else. The uint subtraction wraps around rather than throwing under the default
      // unchecked context.
      uint RegCode = uint.Parse(reversed, System.Globalization.NumberStyles.HexNumber) - 1332;
      uint CRC = uint.Parse(StrUtils.Inverse(regFile[5]), System.Globalization.NumberStyles.HexNumber) - 1332;
      // Registration becomes CRC when the CRC32 of RC's decimal string equals the stored value,
      // and 0 otherwise.
      Registration = (uint)((CRC32.CRC32String(RC.ToString()) == CRC) ? CRC : 0);
      // Both tests must pass. After a cancel, numeric is true, so the outcome then rests on the
      // CRC comparison alone.
      if (numeric && Registration == CRC)
      { //You get to unlock the software!
        EvaluationVersion = false;
        this.Text = Application.ProductName;
        regFile[8] = ((uint)(CRC + 1332)).ToString("X");
        regFile[8] = enableCrypto ? StrUtils.Crypto.EncryptStringAES(regFile[8], bs) : StrUtils.Inverse(regFile[8]);
        File.WriteAllLines(RegistrationPath, regFile);
        menuItem37.Visible = false;
        menuItem38.Visible = false;
        MessageBox.Show("The Software is now Registred", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      else
      {
        MessageBox.Show("The code entered is not correct!", "Invalid Registration Code", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Copies the header fields of primaryData into the status panels.
    /// </summary>
    private void UpdatePanelDisplay()
    {

      panelSampleID.Text = primaryData.szSampleTitle;
      string acqDate = primaryData.stAcqStartTime.ToShortDateString() + " @ " + primaryData.stAcqStartTime.ToLongTimeString();
      panelAcquisitionDate.Text = acqDate;
      float live = primaryData.fLiveTime;
      float real = primaryData.fRealTime;
      // For example, real 100 and live 90 give 0.1, which the "0.00 %" format shows as "10.00 %"
      // because the percent specifier multiplies by 100. A zero real time gives NaN or infinity in
      // float division, not an exception.
      float deadFraction = (real - live) / real;
      panelLiveTime.Text = live.ToString("0.00");
      panelRealTime.Text = real.ToString("0.00");
      panelDeadTime.Text = deadFraction.ToString("0.00 %");
      panelChannels.Text = primaryData.nChannels.ToString();
    }

    private void updateEnergyCalibrationDisplay()
    {
      // The text boxes parse their text back into primaryData, so the unrounded values are restored.
      float zero = primaryData.fEZero, gain = primaryData.fEGain, quad = primaryData.fEQuad;
      // Zero is shown with 2 decimals, gain with 4, and the quadratic term in scientific form; for
      // example, 0.000123 becomes "1.230E-4".
      textBoxZero.Text = primaryData.fEZero.ToString("0.00");
      textBoxGain.Text = primaryData.fEGain.ToString("0.0000"); 
      textBoxQuad.Text = primaryData.fEQuad.ToString("0.000E+0");
      primaryData.fEZero = zero; primaryData.fEGain = gain; primaryData.fEQuad = quad;
      // Refresh repaints the boxes at once rather than waiting for the next paint message.
      textBoxZero.Refresh();
      textBoxGain.Refresh();
      textBoxQuad.Refresh();
    }


    /// <summary>
    /// Smooths inp in place with a symmetric weighted kernel chosen by FWHMc, which must be 4, 8 or
    /// 16. output is scratch, and only the final loop writes back into the caller's array. Any
    /// other FWHMc shows a message and leaves output all zero, so inp is then set to zeros.
    /// </summary>
    private static void pseudoGaussianSmooth(int nChannels, float[] inp, int FWHMc)
    {
      float[] output = new float[nChannels];
      int i, j,
          edgel, edgeh;

      if (FWHMc == 4)
      {
        // The 7-point kernel needs 3 channels on each side, so only channels 3 to nChannels-4 get
        // it.
        for (i = 3; i < nChannels - 3; i++)
        {
          // The weights are 1,3,6,7,6,3,1, which sum to 27, so a flat spectrum keeps its level:
          // ten counts in every channel gives 270/27 = 10.
          output[i] = (inp[i - 3] + 3 * inp[i - 2] + 6 * inp[i - 1]
                    + 7 * inp[i]
                    + inp[i + 3] + 3 * inp[i + 2] + 6 * inp[i + 1]) / 27;
        }
        for (j = 0; j < 4; j++)
        {
          // Channels nearer an end than the kernel reach get a 1-2-1 average over 4 instead. edgel
          // and edgeh are clamped so a short spectrum does not index past either end.
          edgel = Math.Min(4, nChannels - 1);
          for (i = 1; i < edgel; i++)
          {
            output[i] = (inp[i - 1] + 2 * inp[i] + inp[i + 1]) / 4;
          }
          edgeh = Math.Max(nChannels - 4, 1);
          for (i = edgeh; i < nChannels - 1; i++)
          {
            output[i] = (inp[i - 1] + 2 * primaryData.specData[i] + inp[i + 1]) / 4;
          }
          // The two end channels have only one neighbour, so they use 3:1 weights; nChannels must
          // be at least 2.
          output[0] = (3 * inp[0] + inp[1]) / 4;
          output[nChannels - 1] = (inp[nChannels - 2] + 3 * inp[nChannels - 1]) / 4;
        }
      }

      else if (FWHMc == 8)
      {
        for (i = 8; i < nChannels - 8; i++)
        {
          // The weights are 1,2,4,6,8,12,14,16 on each side around 17, which sum to 2·63+17 = 143,
          // so the level of a flat spectrum is kept.
          output[i] = (inp[i - 8] + 2 * inp[i - 7] + 4 * inp[i - 6] + 6 * inp[i - 5]
                    + 8 * inp[i - 4] + 12 * inp[i - 3] + 14 * inp[i - 2] + 16 * inp[i - 1]
                    + 17 * inp[i]
                    + inp[i + 8] + 2 * inp[i + 7] + 4 * inp[i + 6] + 6
                    * inp[i + 5] + 8 * inp[i + 4] + 12 * inp[i + 3] +
                    14 * inp[i + 2] + 16 * inp[i + 1]) / 143;
        }

        for (j = 0; j < 8; j++)
        {
          edgel = Math.Min(8, nChannels - 1);
          for (i = 1; i < edgel; i++)
          {
            output[i] = (inp[i - 1] + 2 * inp[i] + inp[i + 1]) / 4;
          }
          edgeh = Math.Max(nChannels - 8, 1);
          for (i = edgeh; i < nChannels - 1; i++)
          {
            output[i] = (inp[i - 1] + 2 * primaryData.specData[i] + inp[i + 1]) / 4;
          }
          output[0] = (3 * inp[0] + inp[1]) / 4;
          output[nChannels - 1] = (inp[nChannels - 2] + 3 * inp[nChannels - 1]) / 4;
        }
      }

      else if (FWHMc == 16)
      {
        // This kernel reaches 17 channels to each side, so the loop starts at 17.
        for (i = 17; i < nChannels - 17; i++)
        {
          // The side weights run 1.4 to 32.6 and sum to 260.6 per side; 2·260.6+33 = 554.2, the
          // divisor, so a flat spectrum again keeps its level.
          output[i] = (float)((33 * inp[i] + 1.4 * inp[i - 17] + 2 * inp[i - 16] + 3 * inp[i - 15]
                    + 4 * inp[i - 14] + 5 * inp[i - 13] + 7 * inp[i - 12] + 9 * inp[i - 11]
                    + 11 * inp[i - 10] + 14 * inp[i - 9] +
                    1.4 * inp[i + 17] + 2 * inp[i + 16] + 3 * inp[i + 15] + 4 * inp[i + 14]
                    + 5 * inp[i + 13] + 7 * inp[i + 12] + 9 * inp[i + 11]
                    + 11 * inp[i + 10] + 14 * inp[i + 9] +
                    16 * inp[i - 8] + 19 * inp[i - 7] + 22 * inp[i - 6] + 25 * inp[i - 5]
                    + 28 * inp[i - 4] + 30 * inp[i - 3] + 31.6 * inp[i - 2]
                    + 32.6 * inp[i - 1] +
                    16 * inp[i + 8] + 19 * inp[i + 7] + 22 * inp[i + 6] + 25 * inp[i + 5]
                    + 28 * inp[i + 4] + 30 * inp[i + 3] + 31.6 * inp[i + 2]
                    + 32.6 * inp[i + 1]) / 554.2);
        }
        for (j = 0; j < 17; j++)
        {
          edgel = Math.Min(17, nChannels - 1);
          for (i = 1; i < edgel; i++)
          {
            output[i] = (inp[i - 1] + 2 * inp[i] + inp[i + 1]) / 4;
          }
          edgeh = Math.Max(nChannels - 17, 1);
          for (i = edgeh; i < nChannels - 1; i++)
          {
            output[i] = (inp[i - 1] + 2 * primaryData.specData[i] + inp[i + 1]) / 4;
          }
          output[0] = (3 * inp[0] + inp[1]) / 4;
          output[nChannels - 1] = (inp[nChannels - 2] + 3 * inp[nChannels - 1]) / 4;
        }
      }
      else
      {
        MessageBox.Show("Invalid value for the FWHM parameter", "Invalid Parameter", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      //Set pseudo-negative values to exactly 0.0;
      for (i = 0; i < nChannels; i++)
      {
        // Values of 0.1 or less, negatives included, become exactly 0 as they are copied back into
        // inp.
        inp[i] = output[i] > 0.1 ? output[i] : 0.0f;
      }
    }

    /// <summary>
    /// Runs the full peak search and returns how many peaks ended up in frm_PeakInformation.peaks,
    /// including those added by doublet splitting. If findPeaks finds nothing, it shows a message
    /// and returns -1, and the previous peak list is left as it was.
    /// </summary>
    internal static int peakScan()
    {
      if (DEBUG_PRINT) Console.WriteLine("peakScan...");

      // foundPeaks is a static field, so the raw regions stay available after this call.
      foundPeaks = findPeaks();
      int nFoundPeaks = foundPeaks.Count;

      if (nFoundPeaks > 0)
      {
        frm_PeakInformation.peaks.Clear();
        // Boundaries are refined for the whole list before any fitting, because overlapping
        // neighbours are adjusted in pairs.
        refinePeakBounderies(foundPeaks);

        for (int i = 0; i < nFoundPeaks; i++)
        {
          Peak p = foundPeaks[i];
          // Regions with a negative bound are skipped and never reach the peak list.
          if ( p.start < 0 || p.end < 0 ) continue;
          // Both bounds are inclusive: start 100 and end 110 give 11 channels.
          int nNetChannels = p.end - p.start + 1;
          double[] y = new double[nNetChannels];
          double[] x = new double[nNetChannels];

          for (int j = 0; j < nNetChannels; j++)
          {
            x[j] = j + p.start;
            y[j] = primaryData.specData[j + p.start];
          }

          int nBkgChannels = 0;
          double[] netCounts = new double[nNetChannels];
          double[] roiContinuum = new double[nNetChannels];
          // Fills roiContinuum and netCounts and sets nBkgChannels. The returned 5-parameter fit
          // is used here only in the debug output.
          double[] _drawStep = drawStepContinuum( p.start, p.end, out nBkgChannels, roiContinuum, netCounts );
          double grossCounts = 0.0;
          double continuum_Fraction = 0.0;
          double sum_FWHM_roiContinuum = 0.0;
          for (int j = 0; j < nNetChannels; j++)
          {
            grossCounts += primaryData.specData[j+p.start];
            // The continuum is floored at 0.1 after netCounts were computed, so netCounts keep the
            // unfloored continuum. continuum_Fraction accumulates the net counts.
            roiContinuum[j] = Math.Max(0.1, roiContinuum[j]);
            sum_FWHM_roiContinuum += roiContinuum[j];
            continuum_Fraction += netCounts[j];
          }  
          // With 11 channels and nBkgChannels 3, nBkgTotal is 11−4 = 7, and the continuum sum is
          // weighted by 7/6 in the variance below.
          double nBkgTotal = nNetChannels - 2 * (nBkgChannels - 1);
          double netAreaUncertainty = grossCounts + (nBkgTotal / (2 * nBkgChannels)) * sum_FWHM_roiContinuum;
          // The relative error of the net area is capped at 1.0.
          double fracErrNetArea = Math.Min(Math.Sqrt(netAreaUncertainty) / continuum_Fraction, 1.0);

          p.fit = false;
          double gaussianArea =0.0, gaussianAreaUncertainty = 0.0;
          // A 3-parameter fit gives A[0] as peak height, A[1] as centroid channel and A[2] as
          // sigma, fitted to the background-subtracted counts.
          int nParameters = 3;
          double[] A = new double[nParameters];
          double[,] sigA = new double[nParameters, nParameters];
          if (DEBUG_PRINT) Console.WriteLine(i.ToString("\n #0") + _drawStep[2].ToString("  Yo 0.0") + _drawStep[3].ToString("  Xo 0.0") + (_drawStep[4] * 2.3548).ToString("  FWc 0.0"));
          fitGaussian(A, x, netCounts, sigA);
          if (DEBUG_PRINT) Console.WriteLine(i.ToString(" #0") + A[0].ToString("  Yo 0.0") + A[1].ToString("  Xo 0.0") + (A[2] * 2.3548).ToString("  FWc 0.0"));
          double energy = currentEnergy((float)A[1]);
          // 2.3548 turns sigma into FWHM, and height·FWHM·1.065 is the Gaussian area. For example,
          // height 100 and FWHM 4 channels give 426.
          double FWch = Math.Abs(A[2] * 2.3548);
          gaussianArea = FWch * A[0] * 1.065f;

          //The gaussian uncertainty is a simple error propagation.
          //The gross uncertainty is the simple Poisson uncertainty

          gaussianAreaUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A[2], 2.0) * sigA[0, 0]
                                  + Math.Pow(A[0], 2.0) * sigA[2, 2] + 2.0 * sigA[0, 2] * A[0] * A[2]);
          // Dividing by the area makes the propagated uncertainty relative.
          gaussianAreaUncertainty /= gaussianArea;

          // This is the Poisson relative error 1/√N of the net counts; for example, N = 400 gives
          // 0.05. The fit error is never reported below it, and the result is capped at 1.0.
          double grossAreaUncertainty = Math.Sqrt(continuum_Fraction) / continuum_Fraction;
          gaussianAreaUncertainty = Math.Max(gaussianAreaUncertainty, grossAreaUncertainty);
          gaussianAreaUncertainty = Math.Min(gaussianAreaUncertainty, 1.0);
          p.channel = A[1];
          p.energy = currentEnergy((float)p.channel);
          p.FWch = FWch;
          p.grossCounts = grossCounts;
          p.netCounts = continuum_Fraction;
          p.fractionalError = fracErrNetArea;
          p.gaussianArea = gaussianArea;
          p.gaussianUncertainty = gaussianAreaUncertainty;
          p.continuumCounts = roiContinuum;
          p.A = A;
          p.fit = true;
          // The expected FWHM at this energy is converted to channels by dividing by the linear
          // gain. Its ratio to the fitted width decides what happens to the peak.
          double expectedFWch = MCAIOx.Utils.FWHMe(primaryData, p.energy) / primaryData.fEGain;
          double FWcRatio = FWch / expectedFWch;
          // A ratio of 0.2 or less drops the region; for example, 0.6 channels fitted against 4
          // expected gives 0.15.
          if ( FWcRatio > 0.2 )
          {
            frm_PeakInformation.peaks.Add(p);
            if (DEBUG_PRINT) Console.WriteLine(p.channel.ToString(" Channel 0.0") + p.energy.ToString("  Energy 0.0") + FWcRatio.ToString("  Ratio 0.00") + p.FWch.ToString("  Fit 0.0") + expectedFWch.ToString("  Expected 0.0"));
            // A ratio above 1.5, such as 7 against 4, is treated as two peaks.
            if (FWcRatio > 1.5)
            {
              // resolveDoublet works on the last entry of frm_PeakInformation.peaks, so it must
              // run right after p is added.
              resolveDoublet(nBkgChannels);
              Console.WriteLine("peakScan-I- Splitting peak at channel" + p.channel.ToString(" 0.0") + FWcRatio.ToString(" FWcalc/FWexpected: 0.00"));
            }
          }
          else {
            Console.WriteLine("peakScan-I- Dropping \"peak\" at channel" + p.channel.ToString(" 0.0") + FWcRatio.ToString(" FWcalc/FWexpected: 0.00"));
          }
        }
        return frm_PeakInformation.peaks.Count;
      }
      else
      {
        message = "No peaks found with Peak Scan Sigma " + PeakScanSigma.ToString("0.0") + ".";
        System.Windows.Forms.MessageBox.Show(message, "PeakScan-F-");
        return -1;
      }
    }


    /// <summary>
    /// Scans the convolved spectrum with a two-state machine. A region opens when
    /// primaryConvoluteData rises through the threshold and closes when it falls below it. Each
    /// closed region is then widened, and it is kept only if a rising point was seen inside it.
    /// </summary>
    static List<Peak> findPeaks()
    {
      if (DEBUG_PRINT) Console.WriteLine("findPeaks...");

      bool isPeak = false;
      Peak p = new Peak();
      List<Peak> peaks = new List<Peak>();

      int nChannels = primaryData.nChannels;
      // Starting at 2 and stopping before the last channel keeps the i−1 lookups and the boundary
      // walks inside the arrays.
      for (int i = 2; i < nChannels - 1; i++)
      {
        if (primaryData.specData[i] <= 0) continue;
        // For example, PeakScanSigma 3, correlationWidth 5 and an average continuum of 100 give
        // 1.2·3·5·10 = 180.
        double sigmaLimit = 1.2 * PeakScanSigma * correlationWidth[i] * Math.Sqrt(averageContinuumData[i]);
        // A region opens only on an upward crossing: the previous channel is below the limit and
        // this one is at or above it.
        if (!isPeak && primaryData.specData[i] > 0 && primaryConvoluteData[i - 1] < sigmaLimit && primaryConvoluteData[i] >= sigmaLimit)
        {
            p = new Peak();
            p.start = i;
            isPeak = true;
        }
        else if (isPeak && primaryConvoluteData[i] < sigmaLimit)
        {
          // The region closes at the first channel back below the limit, and the start and end are
          // then walked outward.
          p.end = i;
          isPeak = false;
          while (p.start > 2 && primaryData.specData[i-1] > 0 && (primaryConvoluteData[p.start] > 0 || primaryConvoluteData[p.start - 1] > 0)) p.start--;
          // The end moves outward while the convolution stays positive and then while it keeps
          // falling. i moves with it, so the scan resumes past the widened region.
          while (p.end < nChannels - 2 && (primaryConvoluteData[p.end] > 0 || primaryConvoluteData[p.end + 1] > 0)) { i++; p.end++; }
          while (p.start > 2 && primaryData.specData[i-1] > 0 && primaryConvoluteData[p.start] > primaryConvoluteData[p.start - 1]) p.start--;
          while (p.end < nChannels - 2 && primaryConvoluteData[p.end] > primaryConvoluteData[p.end + 1]) { i++; p.end++; }
          // A region with no rising step keeps channel 0 and is discarded.
          if ( p.channel > 0 )  peaks.Add(p);
        }
        else if (isPeak)
        {
            // channel ends up at the last channel where the convolution was still rising, which is
            // the top of a single hump.
            if (primaryConvoluteData[i - 1] < primaryConvoluteData[i])
            {
              p.channel = i;
              p.energy = currentEnergy(i);
            }
        }
      }
      return peaks;
    }

    /// <summary>
    /// Refits the last peak in frm_PeakInformation.peaks as two Gaussians. It splits the region
    /// midway between the two centroids, updates the original peak and appends the second. Any
    /// exception restores the original peak's fields and adds nothing.
    /// </summary>
    static void resolveDoublet(int nBkgChannels)
    {
      if (DEBUG_PRINT) Console.WriteLine("\nresolveDoublet...");
      Peak p = frm_PeakInformation.peaks[frm_PeakInformation.peaks.Count - 1];
      Peak save = new Peak();
      // This snapshot lets the catch block restore p. start is not saved because the try block
      // never changes p.start.
      save.channel = p.channel; save.end = p.end; save.energy = p.energy; save.FWch = p.FWch;
      save.gaussianArea = p.gaussianArea; save.netCounts = p.netCounts; save.grossCounts = p.grossCounts;
      save.continuumCounts = p.continuumCounts; save.A = p.A; save.fractionalError = p.fractionalError;
      save.gaussianUncertainty = p.gaussianUncertainty;
      // If the centroid is unset or lies outside the region, the peak is left unchanged.
      if ( p.channel == 0 || p.start > p.channel || p.channel > p.end ) return;
      int nParameters = 6;
      double[,] sigA = new double[nParameters, nParameters];
      double[] A_2 = new double[nParameters];
      double[] A1 = new double[3];
      double[] A2 = new double[3];
      try
      {
        double FWc = MCAIOx.Utils.FWHMe(primaryData, p.energy) / primaryData.fEGain;
        int nNetChannels = p.continuumCounts.Length;
        double[] x = new double[nNetChannels];
        double[] y = new double[nNetChannels];
        double[] roiContinuum = new double[nNetChannels];
        for (int i = 0; i < nNetChannels; i++)
        {
          x[i] = p.start + i;
          roiContinuum[i] = p.continuumCounts[i];
          y[i] = primaryData.specData[p.start + i] - roiContinuum[i];
        }


        // For example, an expected width of 7 channels gives 3 passes of 1-2-1 smoothing. The
        // passes rewrite primaryConvoluteData in place between start and end, and the catch block
        // does not undo them.
        int nHalfWidth = (int)Math.Max(1, (FWc - 1) / 2);
        for (int i = 0; i < nHalfWidth; i++)
        {
          float prior = primaryConvoluteData[p.start];
          for (int j = p.start; j < p.end; j++)
          {
            // prior holds the previous channel's value from before this pass, so each channel is
            // averaged with unsmoothed neighbours.
            float watermark = (prior + 2 * primaryConvoluteData[j] + primaryConvoluteData[j + 1]) / 4;
            prior = primaryConvoluteData[j];
            primaryConvoluteData[j] = watermark;
          }
          primaryConvoluteData[p.end] = (prior + 3 * primaryConvoluteData[p.end]) / 4;
        }
        int nL = 0;
        int nR = 0;
        // The body runs once because of the break. From start it walks down any falling slope and
        // then up to the first local maximum, nL.
        for (int i = p.start; i < p.end; i++)
        {
          while (primaryConvoluteData[i + 1] < primaryConvoluteData[i]) i++;
          while (primaryConvoluteData[i + 1] > primaryConvoluteData[i]) i++;
          nL = i;
          break;
        }
        // This mirrors the loop above from the end, finding the last local maximum, nR.
        for (int i = p.end; i > p.start; i--)
        {
          while (primaryConvoluteData[i - 1] < primaryConvoluteData[i]) i--;
          while (primaryConvoluteData[i - 1] > primaryConvoluteData[i]) i--;
          nR = i;
          break;
        }
        // The starting guesses are the net heights at nL and nR, their channels as centroids, and
        // one sigma from the expected width for both.
        A_2[0] = y[nL - p.start];
        A_2[1] = nL;
        A_2[2] = FWc / 2.3548;

        A_2[3] = y[nR - p.start];
        A_2[4] = nR;
        A_2[5] = A_2[2];

        // With 6 parameters, fitGaussian only picks a method and keeps these guesses, since it
        // overwrites guesses only for 3 or 5 parameters.
        fitGaussian(A_2, x, y, sigA);

        Peak p2 = new Peak();
        p.channel = A_2[1];
        p2.channel = A_2[4];
        p2.end = p.end;
        // For example, centroids 100.4 and 108.8 put the split at channel 104 after truncation.
        // That channel is shared as p.end and p2.start.
        p.end = p2.start = (int)(p.channel + (p2.channel - p.channel) / 2);

        //Process peak 1
        p.energy = currentEnergy((float)p.channel);
        p.FWch = Math.Abs(A_2[2] * 2.3548);
        p.gaussianArea = p.FWch * A_2[0] * 1.065f;
        p.netCounts = 0.0;
        p.grossCounts = 0.0;
        double sum_roiContinuum = 0.0;
        // y and roiContinuum are indexed from 0 at p.start, so peak 1 reads indices 0 to
        // nChannels1−1.
        int nChannels1 = p.end - p.start + 1;
        double[] peakContinuum = new double[nChannels1];
        for (int i = 0; i < nChannels1; i++)
        {
          p.grossCounts += primaryData.specData[p.start + i];
          p.netCounts += y[i];
          peakContinuum[i] = roiContinuum[i];
          sum_roiContinuum += peakContinuum[i];
        }
        p.continuumCounts = peakContinuum;
        for (int i = 0; i < 3; i++) A1[i] = A_2[i];
        p.A = A1;
        // This is the same variance formula as in peakScan, applied to this peak's channel count.
        double nBkgFraction = nChannels1 - 2 * (nBkgChannels - 1);
        double grossUncertainty = p.grossCounts + (nBkgFraction / (2 * nBkgChannels)) * sum_roiContinuum;
        p.fractionalError = Math.Min(Math.Sqrt(grossUncertainty) / p.netCounts, 1.0);
        double gaussianUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A_2[2], 2.0) * sigA[0, 0]
                                + Math.Pow(A_2[0], 2.0) * sigA[2, 2] + 2.0 * sigA[0, 2] * A_2[0] * A_2[2]);
        gaussianUncertainty /= p.gaussianArea;
        grossUncertainty = Math.Sqrt(p.netCounts) / p.netCounts;
        gaussianUncertainty = Math.Max(gaussianUncertainty, grossUncertainty);
        p.gaussianUncertainty = Math.Min(gaussianUncertainty, 1.0);

        //Process peak 2
        p2.energy = currentEnergy((float)p2.channel);
        p2.FWch = Math.Abs(A_2[5] * 2.3548);
        p2.gaussianArea = p2.FWch * A_2[3] * 1.065f;
        p2.netCounts = 0.0;
        p2.grossCounts = 0.0;
        sum_roiContinuum = 0.0;
        int nChannels2 = p2.end - p2.start + 1;
        peakContinuum = new double[nChannels2];
        for (int i = 0; i < nChannels2; i++)
        {
          p2.grossCounts += primaryData.specData[p2.start + i];
          // Peak 2 starts at index nChannels1−1, which is p2.start−p.start, because the boundary
          // channel belongs to both peaks.
          p2.netCounts += y[nChannels1 - 1 + i];
          peakContinuum[i] = roiContinuum[nChannels1 - 1 + i];
          sum_roiContinuum += peakContinuum[i];
        }
        p2.continuumCounts = peakContinuum;
        for (int i = 0; i < 3; i++) A2[i] = A_2[3 + i];
        p2.A = A2;
        nBkgFraction = nChannels2 - 2 * (nBkgChannels - 1);
        grossUncertainty = p2.grossCounts + (nBkgFraction / (2 * nBkgChannels)) * sum_roiContinuum;
        p2.fractionalError = Math.Min(Math.Sqrt(grossUncertainty) / p2.netCounts, 1.0);
        // Peak 2 uses the height and sigma of the second Gaussian, parameters 3 and 5, along with
        // their covariance.
        gaussianUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A_2[5], 2.0) * sigA[3, 3]
                                + Math.Pow(A_2[3], 2.0) * sigA[5, 5] + 2.0 * sigA[3, 5] * A_2[3] * A_2[5]);
        gaussianUncertainty /= p2.gaussianArea;
        grossUncertainty = Math.Sqrt(p2.netCounts) / p2.netCounts;
        gaussianUncertainty = Math.Max(gaussianUncertainty, grossUncertainty);
        p2.gaussianUncertainty = Math.Min(gaussianUncertainty, 1.0);
        // Peak 2 is appended after p, so the pair sits at the end of the list in channel order.
        frm_PeakInformation.peaks.Add(p2);
      }
      catch (Exception e)
      {
        // Index errors, for example from nL or nR walking out of the region, end up here; the
        // smoothing above stays applied.
        p.channel = save.channel; p.end = save.end; p.energy = save.energy; p.FWch = save.FWch;
        p.gaussianArea = save.gaussianArea; p.netCounts = save.netCounts; p.grossCounts = save.grossCounts;
        p.continuumCounts = save.continuumCounts; p.A = save.A; p.fractionalError = save.fractionalError;
        p.gaussianUncertainty = save.gaussianUncertainty;
        Console.WriteLine(e.Message);
      }
      return;
    }

    /// <summary>
    /// Adjusts each region's start and end in list order. Touching neighbours get a shared boundary
    /// at the lowest spectrum channel near their join. Other regions are widened until the data
    /// falls to the average continuum and until they span at least the expected FWHM on each side
    /// of the centroid.
    /// </summary>
    static void refinePeakBounderies(List<Peak> peaks)
    {
      if (DEBUG_PRINT) Console.WriteLine("refinePeakBounderies...");
      int nChannels = primaryData.nChannels;
      for (int index = 0; index < peaks.Count; index++)
      {
        Peak p = peaks[index];
        // The expected FWHM in channels is enlarged by 20%. This widening is what lets the walks
        // below cover the full peak.
        double FWc = 1.2 * MCAIOx.Utils.FWHMe(primaryData, p.energy) / primaryData.fEGain; //Assume uncertainties could shift the apparent width
        if (DEBUG_PRINT) Console.WriteLine(index.ToString("\n#0") + p.start.ToString("  ###0") + p.end.ToString("  ###0"));
        // When the previous region ends where this one starts, both move to the lowest channel
        // within ±correlationWidth of the join. That window must lie inside the spectrum.
        if (index > 0 && peaks[index - 1].end == p.start)
        {
          //Overlapping peaks so set boundaries at minimum value between 
          float yy = 1e9f;
          int y = 0;
          int correlationHalfWidth = correlationWidth[p.start];
          for (int i = p.start - correlationHalfWidth; i <= p.start + correlationHalfWidth; i++)
          {
            if (primaryData.specData[i] < yy)
            {
              yy = primaryData.specData[i];
              y = i;
            }
          }
          peaks[index - 1].end = p.start = y;
        }
        else
        {
          if (index == 0)
          {
            while (p.start > 2 && (primaryData.specData[p.start] > averageContinuumData[p.start] || p.start > p.channel - FWc)) p.start--;
          }
          else
          {
            while (p.start > peaks[index - 1].end && (primaryData.specData[p.start] > averageContinuumData[p.start] || p.start > p.channel - FWc)) p.start--;
          }
        }

        if (index < (peaks.Count - 1) && p.end == peaks[index + 1].start)
        {
          //Overlapping peaks so set boundaries at minimum value between
          float yy = 1e9f;
          int y = 0;
          int correlationHalfWidth = correlationWidth[p.end];
          for (int i = p.end - correlationHalfWidth; i <= p.end + correlationHalfWidth; i++)
          {
            if (primaryData.specData[i] < yy)
            {
              yy = primaryData.specData[i];
              y = i;
            }
          }
          // This sets the shared end of this region and the start of the next one to the same
          // minimum channel.
          peaks[index + 1].start = p.end = y;
        }
        else
        {
          if (index == (peaks.Count - 1))
          {
            while (p.end < nChannels - 2 && (primaryData.specData[p.end] > averageContinuumData[p.end] || p.end < p.channel + FWc)) p.end++;
          }
          else
          {
            while (p.end < peaks[index + 1].start && (primaryData.specData[p.end] > averageContinuumData[p.end] || p.end < p.channel + FWc)) p.end++;
          }
        }
        if (DEBUG_PRINT) Console.WriteLine(index.ToString("#0") + p.start.ToString("  ###0") + p.end.ToString("  ###0"));
      }
    }

    /// <summary>
    /// Fits a line plus a Gaussian to the raw counts of start..end. It then fills roiContinuum with
    /// a step background and netCounts with counts minus that background, both arrays owned by the
    /// caller. The number of averaged end channels is returned through nBkgChannels, and the fitted
    /// 5 parameters are the return value.
    /// </summary>
    internal static double[] drawStepContinuum(int start, int end, out int nBkgChannels, double[] roiContinuum, double[] netCounts)
    {
      int nNetChannels = end - start + 1;
      double[] x = new double[nNetChannels];
      double[] y = new double[nNetChannels];
      double grossCounts = 0;
      for ( int i = 0; i < nNetChannels; i++ )
      {
        x[i] = start + i;
        y[i] = primaryData.specData[start + i];
        grossCounts += y[i];
      }
      int nParameters = 5;
      double[] A = new double[nParameters];
      double[,] sigA = new double[nParameters, nParameters];
      fitGaussian(A, x, y, sigA);

      double FWHM = Math.Abs(A[4] * 2.3548);
      double gaussianArea = FWHM * A[0] * 1.065f;
      double gaussianUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A[4], 2.0) * sigA[2, 2]
                              + Math.Pow(A[2], 2.0) * sigA[4, 4] + 2.0 * sigA[2, 4] * A[2] * A[4]);
      gaussianUncertainty /= gaussianArea;
      gaussianUncertainty = Math.Min(gaussianUncertainty, 1.0);

      // For example, an FWHM of 7 gives Math.Round(3.5) = 4, while 5 gives 2.5, which rounds to
      // even 2. The result is then clamped to 2..5.
      nBkgChannels = (int)Math.Round(0.5 * FWHM);
      nBkgChannels = nBkgChannels > 5 ? 5 : nBkgChannels;
      nBkgChannels = nBkgChannels < 2 ? 2 : nBkgChannels;
      double lo = 0;
      try
      {
        // lo is the mean of the first nBkgChannels counts. If the region is shorter than that, the
        // index error falls back to y[0].
        for (int i = 0; i < nBkgChannels; i++)
        {
          lo += y[i];
        }
        lo /= nBkgChannels;
      }
      catch (Exception) { lo = y[0]; }

      double hi = 0;
      try
      {
        // hi is the mean of the last nBkgChannels counts; a region that is too short gives a
        // negative index and falls back to y[0].
        for (int i = nNetChannels - nBkgChannels; i < nNetChannels; i++)
        {
          hi += y[i];
        }
        hi /= nBkgChannels;
      }
      catch (Exception) { hi = y[0]; }

      double sum_kde = 0.0;
      for (int i = 0; i < nNetChannels; i++)
      {
        sum_kde = 0;
        // sum_kde is the total of counts before channel i, so the step rises in proportion to the
        // cumulative counts.
        for (int j = 0; j < i; j++)
        {
          sum_kde += y[j];
        }
        if (i < nBkgChannels)
        {
          roiContinuum[i] = (float)lo;
        }
        else if (i > nNetChannels - nBkgChannels)
        {
          roiContinuum[i] = (float)hi;
        }
        else
        {
          // For example, lo 10, hi 20 and half the gross counts before channel i give 15.
          roiContinuum[i] = (float)(lo + sum_kde / grossCounts * (hi - lo));
        }
        // Net counts can be negative where the data falls below the step.
        netCounts[i] = y[i] - roiContinuum[i];
      }

      // In order, A holds the intercept, slope, height, centroid channel and sigma, as set up by
      // fitGaussian.
      return A;
    }

    /// <summary>
    /// Seeds A for 3 or 5 parameters from the data and the expected width, picks a method by A's
    /// length, and lets LmDiff.LMDriver refine A in place and fill covar. Callers read the result
    /// from their own A, which is also the returned array.
    /// </summary>
    static double[] fitGaussian(double[] A, double[] channels, double[] counts, double[,] covar)
    {
      int method = 0;
      string status;

      int nChannels = channels.Length;

      //New estimations for in-line guesses...
      int pkApex = BrivaNix.Zagauss.MaxVal(0, nChannels - 1, counts);
      double energy = currentEnergy((float)(pkApex + channels[0]));
      double FWc = MCAIOx.Utils.FWHMe(primaryData, energy) / primaryData.fEGain;
      int nParameters = A.Length;
      if (nParameters == 3)
      {
        A[0] = counts[pkApex];
        A[1] = pkApex + channels[0];
        A[2] = FWc / 2.3548;
        method = 1;
      }
      else if (nParameters == 5)
      {
        // The background line runs from the first to the last count over the region; it is seeded
        // through the first point. For example, counts of 50 and 30 over 21 channels starting at
        // 100 give a slope of −0.952 and an intercept of 145.2.
        double Slope = counts[nChannels - 1] - counts[0];
        double totalChannels = nChannels;
        A[1] = Slope / totalChannels;
        A[0] = counts[0] - (double)(channels[0] * A[1]);  //B0
        A[2] = counts[pkApex];
        A[3] = pkApex + channels[0];
        A[4] = FWc / 2.3548;
        method = 2;
      }
      else if (nParameters > 5)
      {
        // 6 parameters use the same method as 3, and 8 the same as 5. The caller must already have
        // filled A. Any other length leaves method 0.
        switch (nParameters)
        {
          case 6:
            method = 1;
            break;
          case 8:
            method = 2;
            break;
        }
      }

      // The status text from the fit is not checked here.
      BrivaNix.LmDiff.LMDriver( nChannels, nParameters, A, channels, counts, method, covar, out status);

      double gaussianUncertainty = 0;
      double gaussianArea = 0;
      if (nParameters == 3)
      {
        FWc = Math.Abs(A[2] * 2.3548);
        gaussianArea = FWc * A[0] * 1.065f;
        gaussianUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A[2], 2.0) * covar[0, 0]
                        + Math.Pow(A[0], 2.0) * covar[2, 2] + 2.0 * covar[0, 2] * A[0] * A[2]);
      }
      else if (nParameters == 5)
      {
        FWc = Math.Abs(A[4] * 2.3548);
        gaussianArea = FWc * A[2] * 1.065f;
        gaussianUncertainty = 2.5066846 * Math.Sqrt(Math.Pow(A[4], 2.0) * covar[2, 2]
                        + Math.Pow(A[2], 2.0) * covar[4, 4] + 2.0 * covar[2, 4] * A[2] * A[4]);
      }
      gaussianUncertainty /= gaussianArea;
      gaussianUncertainty = Math.Min(gaussianUncertainty, 1.0);
      return A;
    }

    /// <summary>
    /// CheckedChanged fires on both the button losing its check and the one gaining it, so the
    /// Checked test lets only the newly selected option act.
    /// </summary>
    private void radioButtonSemiLog_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonSemiLog.Checked)
      {
        menuItemLinear.Checked = false;
        menuItemSemiLog.Checked = true;
        Plot_Spectrum();
      }
    }

    private void radioButtonLinear_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonLinear.Checked)
      {
        menuItemLinear.Checked = true;
        menuItemSemiLog.Checked = false;
        Plot_Spectrum();
      }
    }

    private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
    {
        if (radioButtonNone.Checked)
        {
            menuItemGridNone.Checked = true;
            menuItemGridCoarse.Checked = false;
            menuItemGridFine.Checked = false;
            // nGridType records which grid object is on plotSurface: 0 none, 1 coarse, 2 fine.
            // This lets each handler remove exactly what is there.
            switch (nGridType)
            {
                case 1:
                    plotSurface.Remove(myGridCoarse, false);
                    break;
                case 2:
                    plotSurface.Remove(myGridFine, false);
                    break;
            }
            nGridType = 0;
            plotSurface.Refresh();
        }
    }

    private void radioButtonCoarse_CheckedChanged(object sender, System.EventArgs e)
    {

        if (radioButtonCoarse.Checked)
        {
            menuItemGridNone.Checked = false;
            menuItemGridCoarse.Checked = true;
            menuItemGridFine.Checked = false;
            if (nGridType == 2)
            {
                plotSurface.Remove(myGridFine, false);
            }
            // Adding only when the coarse grid is not already present keeps a second copy off the
            // surface.
            if (nGridType != 1)
            {
                plotSurface.Add(myGridCoarse);
            }
            nGridType = 1;
            plotSurface.Refresh();
        }
    }

    private void radioButtonFine_CheckedChanged(object sender, System.EventArgs e)
    {

        if (radioButtonFine.Checked)
        {
            menuItemGridNone.Checked = false;
            menuItemGridCoarse.Checked = false;
            menuItemGridFine.Checked = true;
            if (nGridType == 1)
            {
                plotSurface.Remove(myGridCoarse, false);
            }
            // Adding only when the fine grid is not already present keeps a second copy off the
            // surface.
            if (nGridType != 2)
            {
                plotSurface.Add(myGridFine);
            }
            nGridType = 2;
            plotSurface.Refresh();
        }
    }

    private void radioButtonRubberBand_CheckedChanged(object sender, System.EventArgs e)
    {
      if (radioButtonRubberBand.Checked)
      {
        menuItemDragZoom.Checked = true;
        // Zooming and dragging are exclusive: the rubber-band zoom is added and both drag
        // interactions are removed before the redraw.
        plotSurface.AddInteraction(rubberBandZoom);
        menuItemDragVertical.Checked = false;
        plotSurface.RemoveInteraction(verticalDrag);
        plotSurface.RemoveInteraction(horizontalDrag);
        plotSurface.Refresh();
      }
    }

  }
}
