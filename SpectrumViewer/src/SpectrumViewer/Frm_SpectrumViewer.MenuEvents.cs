/*
 * Menu handlers for the spectrum viewer form that read and change the shared spectra (primaryData,
 * backgroundData, referenceData, primaryNetdata) and the peak list in frm_PeakInformation.peaks,
 * then redraw through Plot_Spectrum or Draw_Plot. The heavier handlers re-bin counts between
 * channel grids: one maps the primary spectrum through an NaI pulse-height ratio, and one
 * subtracts a scaled background whose calibration may differ. Numeric settings are asked for with
 * InputBox, and each handler reads the answer from the static InputBoxResult after ShowDialog
 * returns. Some menus depend on earlier steps: a peak scan enables the report and calibration
 * menus, and copying a spectrum enables its normalize item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NPlot;
using System.Reflection;
using MCAIOx;
using IO = MCAIOx.Spectrum_IO;
using SegreChart;
namespace SpectrumViewer {
  public partial class Frm_SpectrumViewer : Form {

    #region ControlEvents
    /// <summary>
    /// Rebuilds channels 2 and up. For output channel k, the energies of edges k and k+1 are
    /// divided by NonLinearity.NaIPulseHeightRatio and turned back into fractional positions cL and
    /// cH on the current calibration. The source counts between those positions go into
    /// tempData[k], and edge channels count only in part. Channels 0 and 1 stay as they were.
    /// startSum and endSum are filled but nothing here reads them.
    /// </summary>
    private void menuItemNaINonLin_Click(object sender, EventArgs e) {
      int numCh = primaryData.nChannels;
      float[] tempData = new float[numCh];
      double cL, cH, e1, e2, eC;
      float startSum=0, endSum = 0;
      for (int k = 2; k < numCh; k++)
        startSum += primaryData.specData[k];
      for(int k=2; k < numCh; k++) {
        e1 = Energy(k, primaryData.fEZero, primaryData.fEGain, primaryData.fEQuad);
        e2 = Energy(k+1,primaryData.fEZero,primaryData.fEGain,primaryData.fEQuad);
        e1 = e1 / NonLinearity.NaIPulseHeightRatio(e1);
        e2 = e2 / NonLinearity.NaIPulseHeightRatio(e2);
        cL = currentChannel((float)e1);
        cH = currentChannel((float)e2);
        // Output channels whose lower edge maps below channel 2 are skipped and keep their 0 from
        // the new array. Once an upper edge maps past numCh, the loop stops, so every later
        // channel also ends at 0.
        if (cL < 2) continue;
        if (cH > numCh) break;
        int ch = (int)cL,
          chp = (int)cH;
        // Both edges fall in one source channel, so only the covered fraction is taken. For
        // example, cL = 10.2 and cH = 10.7 give 0.5 * specData[10].
        if (ch == chp) {
          eC = cH- cL;
          tempData[k] = (float)(primaryData.specData[ch]*eC);
          continue;
        }
        // When the span crosses channels, it takes the part of the first channel above cL, every
        // whole channel between, and the part of the last channel below cH. For example, cL = 10.3
        // and cH = 12.6 give 0.7*s[10] + s[11] + 0.6*s[12].
        eC = 1.0 - (cL - (int)cL);
        tempData[k] = (float)(primaryData.specData[ch]*eC);
        for (int j = ch + 1; j < chp; j++)
          tempData[k] += primaryData.specData[j];
        eC = cH - (int)cH;
        tempData[k] += (float)(primaryData.specData[chp] * eC);
      }
      // The results are written back only after the whole pass. Writing them during the loop would
      // let later channels read counts that were already moved. Negative sums are clamped to 0.
      for (int k = 2; k < numCh; k++) {
        primaryData.specData[k] = Math.Max(tempData[k], 0);
        endSum += tempData[k];
      }
      Plot_Spectrum();
    }

    /// <summary>
    /// ChannelByChannel chooses how background subtraction lines up channels. When true, it pairs
    /// the same channel index. When false, it maps through energy.
    /// </summary>
    private void menuItemChannel_Click(object sender, EventArgs e) {
      ChannelByChannel = true;
      menuItemChannel.Checked = true;
      menuItemEnergy.Checked = false;
    }

    private void menuItemEnergy_Click(object sender, EventArgs e) {
      ChannelByChannel = false;
      menuItemChannel.Checked = false;
      menuItemEnergy.Checked = true;
    }

    /// <summary>
    /// The background becomes a field-by-field copy of the primary spectrum. That makes the
    /// normalize and subtract menus usable, and PrepareData is called with an empty file name.
    /// </summary>
    private void menuItemCopyPrimaryToBackground_Click(object sender, EventArgs e) {
      backgroundData = NewCopyOfPrimarySpectrum();

      menuItemNormalizeBackgroundSpectrum.Enabled = true;
      menuItemSubtractBackgroundSpectrum.Enabled  = true;

      PrepareData(string.Empty, IO.SpectrumType.background);

      textBoxBackground.Text = "Copied from Primary Spectrum";
    }

    /// <summary>
    /// -1 marks a multiplier that has not been set yet. The first use defaults it to the live-time
    /// ratio, so a 600 s primary and a 300 s background give 2.
    /// </summary>
    private void menuItemNormalizeBackgroundSpectrum_Click(object sender, EventArgs e) {
      if (backgroundMultiplier == -1)
        backgroundMultiplier = (primaryData.fLiveTime / backgroundData.fLiveTime);
      try {
        var ib = new InputBox("The recomended value (default) is the ratio of the" + newLine +
                      "live times in the primary and background spectra." + newLine + newLine +
                      "Enter a new value if you do not wish to use the default.", "Normalization Factor", backgroundMultiplier.ToString());
        ScreenUtils.SetScreen(ib);
        ib.ShowDialog();
        // A cancel or an unparsable entry returns without replotting and leaves the multiplier as
        // it was. Only a parsed float replaces it and replots.
        if (InputBoxResult.ReturnCode == DialogResult.OK) {
          float temp;
          if (float.TryParse(InputBoxResult.Text, out temp)) {
            backgroundMultiplier = temp;
          } else {
            MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
            return;
          }
        } else return;
      } catch (Exception er) {
        MessageBox.Show(er.Message, "Error parsing input");
        return;
      }
      Plot_Spectrum();
    }

    /// <summary>
    /// Acts as a toggle. If subtraction is already checked, it is only unchecked and primaryNetdata
    /// is left as it is. Otherwise a fresh net array is computed.
    /// </summary>
    private void menuItemSubtractBackgroundSpectrum_Click(object sender, EventArgs e) {
      if (menuItemSubtractBackgroundSpectrum.Checked)
        menuItemSubtractBackgroundSpectrum.Checked = false;
      else {
        primaryNetdata = new float[primaryData.nChannels];
        double normalize = (primaryData.fLiveTime / backgroundData.fLiveTime);
        // The factor is asked for only when CommandLineArg is empty. With command-line arguments,
        // the live-time ratio is used without a prompt.
        if (CommandLineArg.Length == 0) {
          var sb = new InputBox("The recomended value (default) is the ratio of the" + newLine +
                        "live times in the primary and background spectra.\n" + newLine +
                        "Enter a new value if you do not wish to use the default.", "Normalization Factor", normalize.ToString());
          ScreenUtils.SetScreen(sb);
          sb.ShowDialog();
          if (InputBoxResult.ReturnCode == DialogResult.OK) {
            float temp;
            if (float.TryParse(InputBoxResult.Text, out temp)) {
              normalize = temp;
            } else {
              MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
              return;
            }
          } else return;
        }
        menuItemSubtractBackgroundSpectrum.Checked = true;
        // The loop stops one channel short so that k+1 is a valid edge for the energy mapping. The
        // last net channel stays 0.
        for (int k = 0; k < primaryData.nChannels - 1; k++) {
          double net, scaled;
          // Same-index subtraction. The result is rounded away from zero and clamped at 0. For
          // example, primary 100 minus background 30 * 2.5 = 75 gives 25, and a difference of 12.5
          // rounds to 13.
          if (ChannelByChannel) {
            scaled = backgroundData.specData[k] * normalize;
            net = Math.Round(primaryData.specData[k] - scaled, 0, MidpointRounding.AwayFromZero);
            primaryNetdata[k] = (float)Math.Max(net, 0);
            continue;
          }
          // Energy mode. The edges of primary channel k become energies on the current
          // calibration, and those energies become fractional channels cC and nC on the
          // background's own calibration. This lets spectra with different gains be subtracted.
          double cE = currentEnergy(k), nE = currentEnergy(k+1);
          double cC = MCAIOx.Utils.EnergyToChannel(backgroundData, cE);
          double nC = MCAIOx.Utils.EnergyToChannel(backgroundData, nE);
          double bkd = 0;
          int numCh = backgroundData.nChannels;
          int iC = (int)cC, iN = (int)nC;
          // A channel whose lower edge maps below background channel 0 keeps a net of 0. The loop
          // stops once the upper edge passes the last background channel.
          if (iC < 0) continue;
          if (iN > numCh - 1) break;
          if (iC == iN) {
            double ec = (nC - cC);
            bkd = ec * (backgroundData.specData[iC]);
          } else if (iN > iC) {
            double ec = cC - iC;
            bkd = (1 - ec)*(backgroundData.specData[iC]);
            ec = nC - iN;
            bkd += ec*(backgroundData.specData[iN]);
            int p = iN - iC;
            if (p > 1)
              for (int j = iC+1; j < iN; j++)
                bkd += backgroundData.specData[j];
          }
          scaled = bkd * normalize;
          net = Math.Round(primaryData.specData[k] - scaled, 0, MidpointRounding.AwayFromZero);
          primaryNetdata[k] = (float)Math.Max(net, 0);
        }
        // Control passes to the close-background handler with the same sender and arguments once
        // primaryNetdata is filled.
        menuItemCloseBkg_Click(sender, e);
      }
    }

    /// <summary>
    /// Returns a new ST_DATA with the primary spectrum's header, calibration and timing fields
    /// assigned one by one. The channel counts and the efficiency and FWHM tables are copied
    /// element by element into retVal's own arrays. The loop bounds are nChannels, nEffprs and
    /// nFWpts, so a count of zero copies no entries.
    /// </summary>
    public static ST_DATA NewCopyOfPrimarySpectrum() {
      var retVal = new ST_DATA();
      retVal.lMCANum = primaryData.lMCANum;
      retVal.lSegNum = primaryData.lSegNum;
      retVal.lOffSet = primaryData.lOffSet;

      retVal.nChannels = primaryData.nChannels;
      int k;
      for (k = 0; k < retVal.nChannels; k++)
        retVal.specData[k] = primaryData.specData[k];

      retVal.szSampleTitle = primaryData.szSampleTitle;
      retVal.szSampleDesc1 = primaryData.szSampleDesc1;
      retVal.szSampleDesc2 = primaryData.szSampleDesc2;
      retVal.szSampleDesc3 = primaryData.szSampleDesc3;
      retVal.szSampleDesc4 = primaryData.szSampleDesc4;
      retVal.szSampleIdent = primaryData.szSampleIdent;
      retVal.szSampleType = primaryData.szSampleType;
      retVal.szSampleGeometry = primaryData.szSampleGeometry;

      retVal.szDetectorDesc = primaryData.szDetectorDesc;
      retVal.szGeometryDesc = primaryData.szGeometryDesc;
      retVal.szEnergyCalDesc = primaryData.szEnergyCalDesc;
      retVal.szEffCalDesc = primaryData.szEffCalDesc;

      retVal.fSampleWeight = primaryData.fSampleWeight;
      retVal.szSampleUnits = primaryData.szSampleUnits;

      retVal.fRealTime = primaryData.fRealTime;
      retVal.fLiveTime = primaryData.fLiveTime;
      retVal.fEZero = primaryData.fEZero;
      retVal.fEGain = primaryData.fEGain;
      retVal.fEQuad = primaryData.fEQuad;
      retVal.fECubic = primaryData.fECubic;

      retVal.lFWtype = primaryData.lFWtype;
      retVal.szFwEqn = primaryData.szFwEqn;
      retVal.fFWZero = primaryData.fFWZero;
      retVal.fFWSlope = primaryData.fFWSlope;
      retVal.fFWQuad = primaryData.fFWQuad;
      retVal.fFWCubic = primaryData.fFWCubic;
      retVal.fFWPower = primaryData.fFWPower;
      retVal.aboveFitType = primaryData.aboveFitType;
      retVal.belowFitType = primaryData.belowFitType;


      retVal.lEnergyUnits = primaryData.lEnergyUnits;

      retVal.szFffLowEqn = primaryData.szFffLowEqn;
      retVal.lEFFDegreeLow = primaryData.lEFFDegreeLow;
      retVal.fEff0Low = primaryData.fEff0Low;
      retVal.fEff1Low = primaryData.fEff1Low;
      retVal.fEff2Low = primaryData.fEff2Low;
      retVal.fEff3Low = primaryData.fEff3Low;
      retVal.fEff4Low = primaryData.fEff4Low;
      retVal.fEff5Low = primaryData.fEff5Low;

      retVal.fEFFknee = primaryData.fEFFknee;

      retVal.lEFFDegreeHigh = primaryData.lEFFDegreeHigh;
      retVal.szFffHighEqn = primaryData.szFffHighEqn;

      retVal.fEff0High = primaryData.fEff0High;
      retVal.fEff1High = primaryData.fEff1High;
      retVal.fEff2High = primaryData.fEff2High;
      retVal.fEff3High = primaryData.fEff3High;
      retVal.fEff4High = primaryData.fEff4High;
      retVal.fEff5High = primaryData.fEff5High;
      retVal.fEff6High = primaryData.fEff6High;
      retVal.fEff7High = primaryData.fEff7High;
      retVal.fEff8High = primaryData.fEff8High;
      retVal.fEff9High = primaryData.fEff9High;

      retVal.nEffprs = primaryData.nEffprs;
      // Only the first nEffprs energy and efficiency pairs are copied. Entries beyond that count
      // keep whatever retVal's arrays hold.
      if (retVal.nEffprs > 0)
        for (k = 0; k < retVal.nEffprs; k++) {
          retVal.fEffEnergy[k] = primaryData.fEffEnergy[k];
          retVal.fEfficiency[k] = primaryData.fEfficiency[k];
        }

      retVal.nFWpts = primaryData.nFWpts;
      if (retVal.nFWpts > 0)
        for (k = 0; k < retVal.nFWpts; k++) {
          retVal.fEnergy[k] = primaryData.fEnergy[k];
          retVal.fCentroid[k] = primaryData.fCentroid[k];
          retVal.fFWHMc[k] = primaryData.fFWHMc[k];
        }

      retVal.stAcqStartTime = primaryData.stAcqStartTime;
      retVal.stEnergyCalTime = primaryData.stEnergyCalTime;
      retVal.stEffCalTime = primaryData.stEffCalTime;
      retVal.stShapeCalTime = primaryData.stShapeCalTime;
      retVal.stSampleStartTime = primaryData.stSampleStartTime;
      retVal.stSampleStopTime = primaryData.stSampleStopTime;

      retVal.nAnalysisResults = primaryData.nAnalysisResults;
      retVal.stAnalysisResults = primaryData.stAnalysisResults;
      retVal.szThreatDescription = primaryData.szThreatDescription;
      retVal.szActivityUnits = primaryData.szActivityUnits;
      retVal.location = primaryData.location;

      return retVal;
    }

    /// <summary>
    /// Same as the background copy, except that only the normalize menu is enabled, because
    /// references have no subtract step.
    /// </summary>
    private void menuItemCopyPrimaryToReference_Click(object sender, EventArgs e) {
      referenceData = NewCopyOfPrimarySpectrum();
      menuItemNormalizeReferenceSpectrum.Enabled = true;
      PrepareData(string.Empty, IO.SpectrumType.reference);
      textBoxReference.Text = "Copied from Primary Spectrum";
    }

    /// <summary>
    /// Exactly 1.001f is treated as "not set" and is replaced by the primary-to-reference live-time
    /// ratio. Any other stored value is offered as it is.
    /// </summary>
    private void menuItemNormalizeReferenceSpectrum_Click(object sender, EventArgs e) {
      if (referenceMultiplier == 1.001f)
        referenceMultiplier = (primaryData.fLiveTime / referenceData.fLiveTime);
      try {
        var ib = new InputBox("The recomended value (default) is the ratio of the" + newLine +
                      "live times in the primary and reference spectra." + newLine + newLine +
                      "Enter a new value if you do not wish to use the default.", "Normalization Factor", referenceMultiplier.ToString());
        ScreenUtils.SetScreen(ib);
        ib.ShowDialog();
        if (InputBoxResult.ReturnCode == DialogResult.OK) {
          float temp;
          if (float.TryParse(InputBoxResult.Text, out temp)) {
            referenceMultiplier = temp;
          } else {
            MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
            return;
          }
        } else return;
      } catch (Exception er) {
        MessageBox.Show(er.Message, "Error parsing input");
      }
      Plot_Spectrum();
    }

    /// <summary>
    /// Runs only when a peak scan has found peaks. The calibration dialog passes back its outcome
    /// as a string in Tag, which is read before Dispose.
    /// </summary>
    private void energyCalibration_Click(object sender, EventArgs e) {
      if (frm_PeakInformation.peaks == null || frm_PeakInformation.peaks.Count == 0)
        return;
      var tForm = new frm_EnergyCal();
      ScreenUtils.SetScreen(tForm);
      tForm.ShowDialog();
      string result = (string)tForm.Tag;
      tForm.Dispose();
      // Only a result containing "update", in any case, refreshes the calibration display. It also
      // recomputes each peak's energy from its channel, so the plot and later reports use the new
      // calibration.
      if(result.ToLower().Contains("update")) {
        updateEnergyCalibrationDisplay();
        int numPeaks = frm_PeakInformation.peaks.Count;
        if (numPeaks > 0) {
          for (int k = 0; k < numPeaks; k++) {
            var peak = frm_PeakInformation.peaks[k];
            peak.energy = currentEnergy((float)peak.channel);
          }
        }
        Plot_Spectrum();
      }
    }

    /// <summary>
    /// The FWHM dialog is opened only when there are peaks to calibrate against.
    /// </summary>
    private void shapeCalibration_Click(object sender, EventArgs e) {
      if (frm_PeakInformation.peaks == null || frm_PeakInformation.peaks.Count == 0)
        return;
      var ff = new frm_FWHM();
      ScreenUtils.SetScreen(ff);
      ff.ShowDialog();
      ff.Dispose();
    }

    /// <summary>
    /// The order matters here. The scan runs under a wait cursor, then the report is enabled and
    /// shown, and the peak-information dialog opens only if peaks were found. After that, region
    /// display and calibration are switched on and the plot is redrawn.
    /// </summary>
    private void menuItemPeakScanExecute_Click(object sender, EventArgs e) {
      Cursor = Cursors.WaitCursor;
      peakScan();
      Cursor = Cursors.Default;
      menuItemPeakReport.Enabled = true;
      menuItemPeakReport_Click(sender, e);
      if (frm_PeakInformation.peaks.Count > 0) using (var pi = new frm_PeakInformation()) { ScreenUtils.SetScreen(pi); pi.ShowDialog(); }
      menuItemDisplayPeakRegions.Enabled = true;
      menuItemDisplayPeakRegions.Checked = true;
      Draw_Plot();
      menuItemCalibration.Enabled = true;
    }

    /// <summary>
    /// Builds a fixed-width text report of the primary spectrum and its peaks, then shows it in
    /// frm_Output.
    /// </summary>
    private void menuItemPeakReport_Click(object sender, EventArgs e) {
      if (frm_PeakInformation.peaks == null || frm_PeakInformation.peaks.Count == 0)
        return;
      var s = new System.Text.StringBuilder();
      s.Append(" ---------- SpectrumViewer ----------  " + Application.ProductVersion + newLine);
      s.Append(newLine);
      DateTime now = DateTime.Now;

      s.Append(" Analysis Date: " + now.ToShortDateString() + " " + now.ToShortTimeString() + " (local time)" + newLine);
      s.Append(newLine);
      s.Append(" Sample ID: " + primaryData.szSampleTitle + newLine);
      // The weight line is controlled by Spec_Param.SampleWeight but prints
      // primaryData.fSampleWeight and its units.
      if (BrivaNix.Zagauss.Spec_Param.SampleWeight > 0)
        s.Append("    Weight: " + primaryData.fSampleWeight.ToString("E2") + " " + primaryData.szSampleUnits + newLine);
      s.Append(newLine);

      // A year of 0 or 1900 is treated as an unset time, and its line is left out.
      if (primaryData.stSampleStartTime.Year != 0 && primaryData.stSampleStartTime.Year != 1900)
        s.Append(" Sample Start: " + primaryData.stSampleStartTime.ToShortDateString() + " " + primaryData.stSampleStartTime.ToLongTimeString() + newLine);

      if (primaryData.stSampleStopTime.Year != 0 && primaryData.stSampleStopTime.Year != 1900)
        s.Append(" Time Zero:    " + primaryData.stSampleStopTime.ToShortDateString() + " " + primaryData.stSampleStopTime.ToLongTimeString() + newLine);

      // Decay time is the acquisition start minus the stop time labelled Time Zero, in days. For
      // example, 36 hours prints 1.500 Days.
      if (primaryData.stSampleStopTime.Year != 0 && primaryData.stSampleStopTime.Year != 1900) {
        DateTime now2 = C_Time.C_TimeToDateTime(primaryData.stAcqStartTime);
        DateTime s2 = C_Time.C_TimeToDateTime(primaryData.stSampleStopTime);
        TimeSpan s3 = now2.Subtract(s2);
        s.Append(newLine);
        s.Append(" Decay Time:   " + s3.TotalDays.ToString("F3") + " Days" + newLine);
        s.Append(newLine);

      }

      s.Append(" Count Date:   " + primaryData.stAcqStartTime.ToShortDateString() + " " + primaryData.stAcqStartTime.ToLongTimeString() + newLine);
      s.Append(" Count Times:  Real Time: " + primaryData.fRealTime.ToString() + " seconds" + newLine);
      s.Append("               Live Time: " + primaryData.fLiveTime.ToString() + " seconds" + newLine);
      // Dead time as a percentage of real time. Real 100 s and live 95 s give 5.00 percent.
      float s2f = ((primaryData.fRealTime - primaryData.fLiveTime) / (primaryData.fRealTime / 100f));
      s.Append(" Dead Time:    " + s2f.ToString("F2") + " percent" + newLine);
      s.Append(newLine);
      // Null characters from the fixed-width field are turned into spaces. An all-blank
      // description prints as None.
      string dd = primaryData.szDetectorDesc.Replace("\0", " ");
      if (dd.Trim().Length == 0)
        dd = "None";

      s.Append(" Detector ID: " + dd + newLine);
      s.Append(newLine);
      string ge = " Gamma-ray Spectrum from file: " + IO.LastSpectrumFileOpened + newLine;
      s.Append(BrivaNix.Ancalc.StringFolder(ge));
      s.Append(newLine);
      s.Append("       Zero: " + primaryData.fEZero.ToString("0.00") + "  Gain: " +
                                 primaryData.fEGain.ToString("0.0000") + "  Quad: " +
                                primaryData.fEQuad.ToString("0.00E+00") + newLine);
      s.Append(newLine);
      s.Append(" Shape Parameters from: " + ShapeParameterSource + newLine);
      s.Append(newLine);
      int pnp = frm_PeakInformation.peaks.Count;
      // The custom format "0 Peaks" puts the count into the text, so 7 prints as "7 Peaks".
      s.Append(" Peak Scan Sigma: " + PeakScanSigma.ToString("0.0") + "  => " + pnp.ToString("0 Peaks") + newLine);
      s.Append(newLine);
      s.Append("           Peak-Region    Peak     Energy    FWHM   Gross       Net                       " + newLine);
      s.Append(" Peak     Start     End  Channel   (keV)     (keV)  Counts     Area ++    c/s        +/-  " + newLine);
      s.Append(" -----------------------------------------------------------------------------------------" + newLine);

      for (int k = 0; k < pnp; k++) {
        string m = "   ";
        var peak = frm_PeakInformation.peaks[k];
        // Marks multiplets, meaning peaks whose region end equals the next region's start. The
        // first of a touching run gets "M" and later members get "m". For example, regions 10–20,
        // 20–30 and 30–40 print M, m, m.
        if (k < pnp - 1 && peak.end == frm_PeakInformation.peaks[k + 1].start) {
          if (k == 0)
            m = "  M";
          else if (k > 0 && frm_PeakInformation.peaks[k - 1].end != peak.start)
            m = "  M";
          else
            m = "  m";
        }
        if (k > 0 && frm_PeakInformation.peaks[k - 1].end == peak.start)
          m = "  m";

        var sb = new System.Text.StringBuilder();
        if (peak.NuclideID != null) {
          int l;
          for (l = 0; l < peak.NuclideID.Count; l++)
            sb.Append("\t" + peak.NuclideID[l]);
        }

        // Energy is refreshed from the channel on the current calibration before printing. FWHM in
        // keV is FWch times the linear gain only, and c/s is net counts over live time.
        peak.energy = currentEnergy((float)peak.channel);
        string t = (k + 1).ToString("0").PadLeft(4) + m +
          peak.start.ToString("0").PadLeft(8) + peak.end.ToString("0").PadLeft(8) +
          peak.channel.ToString("0.0").PadLeft(9) + peak.energy.ToString("0.00").PadLeft(9) +
          (peak.FWch * primaryData.fEGain).ToString("0.00").PadLeft(8) +
          peak.grossCounts.ToString("0").PadLeft(9) + (peak.lessThanTypeFlag + peak.netCounts.ToString("0.0")).PadLeft(11) +
          ((peak.netCounts / primaryData.fLiveTime)).ToString("0.00").PadLeft(10);
        // Peaks flagged as background regions always show 100.0% in the error column.
        if (!peak.backgroundRegion) {
          t += (peak.fractionalError).ToString("0.0%").PadLeft(10) + newLine;
        } else {
          t += "100.0%".PadLeft(10) + newLine;
        }
        s.Append(t);
        // Each peak's assigned is reset to 0 before NuclideID.NuclidID builds the identification
        // lines appended after the table.
        peak.assigned = 0;
      }

      s.Append(" -----------------------------------------------------------------------------------------" + newLine);
      s.Append(newLine);
      s.Append(" ++ -------------- 95% Confidence Limits --------------- " + newLine);
      s.Append("    *  Lower Limit of Detection  (2.706 + 4.653 * Sigma)" + newLine);
      s.Append("   **  Critical Limit  (2.330 * Sigma)" + newLine);
      s.Append("  ***  Upper Limit  (1.645 * Sigma)" + newLine);

      var NID = NuclideID.NuclidID();
      int ii;
      for (ii = 0; ii < NID.Count; ii++) {
        s.Append(NID[ii]);
      }
      var fo = new frm_Output();
      // The report text travels to the output form through its Tag as the StringBuilder itself.
      fo.Tag = s;
      fo.Text = "Peak Report";
      ScreenUtils.SetScreen(fo);
      fo.ShowDialog();
      fo.Dispose();
    }

    /// <summary>
    /// The entry must parse and be greater than 0. A non-number shows a message and keeps the old
    /// sigma.
    /// </summary>
    private void menuItemPeakScanSigma_Click(object sender, EventArgs e) {
      InputBoxResult.Normalize = false;
      string m = "\n\nEnter a new value for the peak scan sigma.  Larger values find fewer " +
                 "peaks.  Default = 5.0.";
      var ib = new InputBox(m, "Peak Scan Sensitivity", PeakScanSigma.ToString("0.0"));
      ScreenUtils.SetScreen(ib);
      ib.ShowDialog();
      if (InputBoxResult.ReturnCode == DialogResult.OK) {
        float temp;
        if (float.TryParse(InputBoxResult.Text, out temp)) {
          if (temp <= 0) {
            MessageBox.Show(InputBoxResult.Text + " Is not valid, the value must be > 0", "Invalid entry");
            return;
          } else
            PeakScanSigma = temp;
        } else {
          MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
        }
      } else {
        return;
      }
    }

    /// <summary>
    /// Same checks as the sigma entry, but this dialog is shown without ScreenUtils.SetScreen.
    /// </summary>
    private void menuItemFilterWidthMultiplyer_Click(object sender, EventArgs e) {
      InputBoxResult.Normalize = false;
      string m = "\n\nEnter a new value for the Peak Scan Digital Filter-Width " +
                    "Multiplyer.  Default = 1.0.";
      var ib = new InputBox(m, "Peak Scan Digital Filter-Width Multiplyer", PeakFilterWidthMultiplyer.ToString("0.0"));
      ib.ShowDialog();
      if (InputBoxResult.ReturnCode == DialogResult.OK) {
        float temp;
        if (float.TryParse(InputBoxResult.Text, out temp)) {
          if (temp <= 0) {
            MessageBox.Show(InputBoxResult.Text + " Is not valid, the value must be > 0", "Invalid entry");
            return;
          } else
            PeakFilterWidthMultiplyer = temp;
        } else {
          MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
        }
      } else {
        return;
      }
    }

    /// <summary>
    /// The chosen path is stored in NID_LibraryName before loading, so a failed LoadLibrary still
    /// leaves the new name set. LoadLibrary fills m with the message that is shown.
    /// </summary>
    private void menuItemNIDLibrary_Click(object sender, EventArgs e) {
      var of = new OpenFileDialog();
      of.Title = "Select a NID Gamma-ray Library file";
      of.DefaultExt = ".txt";
      of.Filter = "Nuclide ID Library Files (*.txt)|*.txt|All Files (*.*)|*.*";
      of.InitialDirectory = AppDataPath;
      of.CheckPathExists = true;
      if (of.ShowDialog() != DialogResult.OK) {
        return;
      } else {
        NuclideID.NID_LibraryName = of.FileName;
        string m = "";
        if (!NuclideID.LoadLibrary(ref m, NuclideID.NID_LibraryName))
          MessageBox.Show(m, "NID Library Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Any parsed float is accepted, including zero or negative windows.
    /// </summary>
    private void menuItemSearchWindow_Click(object sender, EventArgs e) {
      InputBoxResult.Normalize = false;
      string m = "\n\nEnter a new value (in keV) for the peak search energy window ";
      var ib = new InputBox(m, "Nuclide ID Library Search Window", NuclideID.SearchWindow.ToString("0.0"));
      ScreenUtils.SetScreen(ib);
      ib.ShowDialog();
      if (InputBoxResult.ReturnCode == DialogResult.OK) {
        float temp;
        if (float.TryParse(InputBoxResult.Text, out temp)) {
          NuclideID.SearchWindow = temp;
        } else {
          MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
        }
      } else {
        return;
      }
    }

    /// <summary>
    /// Flips the check state, then redraws so peak regions appear or disappear.
    /// </summary>
    private void menuItemDisplayPeakRegions_Click(object sender, EventArgs e) {
      if (menuItemDisplayPeakRegions.Checked) {
        menuItemDisplayPeakRegions.Checked = false;
      } else {
        menuItemDisplayPeakRegions.Checked = true;
      }
      Draw_Plot();
    }

    /// <summary>
    /// The plot menus only check the matching radio button, so the radio buttons' own handlers
    /// remain the single place that applies the setting.
    /// </summary>
    private void menuItemLinear_Click(object sender, EventArgs e) {
      radioButtonLinear.Checked = true;
    }

    private void menuItemSemiLog_Click(object sender, EventArgs e) {
      radioButtonSemiLog.Checked = true;
    }

    private void menuItemGridNone_Click(object sender, EventArgs e) {
      radioButtonNone.Checked = true;
    }

    private void menuItemGridCoarse_Click(object sender, EventArgs e) {
      radioButtonCoarse.Checked = true;
    }

    private void menuItemGridFine_Click(object sender, EventArgs e) {
      radioButtonFine.Checked = true;
    }

    private void menuItemDragZoom_Click(object sender, EventArgs e) {
      radioButtonRubberBand.Checked = true;
    }

    private void menuItemDragVertical_Click(object sender, EventArgs e) {
      radioButtonVerticalAndHorizontal.Checked = true;
    }

    /// <summary>
    /// The check state records whether the guide interaction is attached. Each click adds or
    /// removes it so that it is never attached twice, then refreshes the surface.
    /// </summary>
    private void menuItemGuideVertical_Click(object sender, EventArgs e) {
      if (!menuItemGuideVertical.Checked) {
        menuItemGuideVertical.Checked = true;
        plotSurface.AddInteraction(verticalGuide);
      } else {
        menuItemGuideVertical.Checked = false;
        plotSurface.RemoveInteraction(verticalGuide);
      }

      plotSurface.Refresh();
    }

    private void menuItemGuideHorizontal_Click(object sender, EventArgs e) {
      if (!menuItemGuideHorizontal.Checked) {
        menuItemGuideHorizontal.Checked = true;
        plotSurface.AddInteraction(horizontalGuide);
      } else {
        menuItemGuideHorizontal.Checked = false;
        plotSurface.RemoveInteraction(horizontalGuide);
      }
      plotSurface.Refresh();
    }

    private void menuItemDragAxis_Click(object sender, EventArgs e) {
      if (!menuItemDragAxis.Checked) {
        menuItemDragAxis.Checked = true;
        plotSurface.AddInteraction(axisDrag);
      } else {
        menuItemDragAxis.Checked = false;
        plotSurface.RemoveInteraction(axisDrag);
      }
      plotSurface.Refresh();
    }

    /// <summary>
    /// DisplayByEnergy sets only the x-axis units. It is separate from ChannelByChannel, which
    /// controls background subtraction.
    /// </summary>
    private void menuItemXaxisEnergy_Click(object sender, EventArgs e) {
      DisplayByEnergy = true;
      menuItemXaxisEnergy.Checked = true;
      menuItemXaxisChannels.Checked = false;
      Plot_Spectrum();
    }

    private void menuItemXaxisChannels_Click(object sender, EventArgs e) {
      DisplayByEnergy = false;
      menuItemXaxisChannels.Checked = true;
      menuItemXaxisEnergy.Checked = false;
      Plot_Spectrum();
    }

    /// <summary>
    /// Redraws after the colour dialog closes so that any colours it changed take effect.
    /// </summary>
    private void menuItemGraphColors_Click(object sender, EventArgs e) {
      var cp = new frm_ColorPicker();
      ScreenUtils.SetScreen(cp);
      cp.ShowDialog();
      cp.Dispose();
      Draw_Plot();
    }

    private void menuItemAbout_Click(object sender, EventArgs e) {
      var form = new frm_AboutBox();
      ScreenUtils.SetScreen(form);
      form.ShowDialog();
      form.Dispose();
    }

    /// <summary>
    /// Shows a hint only. The extra options come from the plot's right-click menu.
    /// </summary>
    private void menuItemPlotOptions_Click(object sender, EventArgs e) {
      MessageBox.Show("Right clicking the mouse on the graph will show additional plot options", "Spectrum Viewer");
    }
  }
  #endregion
}
