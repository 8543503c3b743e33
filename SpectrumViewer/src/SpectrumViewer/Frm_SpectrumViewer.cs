// Define DEBUG to get extensive console print output for debugging
#define DEBUG
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using NPlot;
using System.IO;
using SegreChart;
using System.Security.Cryptography;
using Injection_Toolbox;
using MCAIOx;


namespace SpectrumViewer
{
    /// <summary>
    /// Summary description for Spectrum_Viewer.
    /// </summary>
    public partial class Frm_SpectrumViewer : Form
    {

        /// <summary>
        ///  command to just open a specified binary file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="specType"></param>
        private void openFileNow(String fileName, MCAIOx.Spectrum_IO.SpectrumType specType)
        {
            if (DEBUG_PRINT) { Console.WriteLine("openFileNow..."); }
            try
            {
                Cursor = Cursors.WaitCursor;
                // ReadSpectrum returns an empty string on success; any other text is shown to the
                // user, and only text containing "UNSUPPORTED" stops the load. Other messages are
                // treated as warnings and loading goes on.
                String result = MCAIOx.Spectrum_IO.ReadSpectrum(fileName, specType);
                if (result.Length > 0)
                {
                    MessageBox.Show(result, "Spectrum_IO");
                    if (result.ToUpper().Contains("UNSUPPORTED"))
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }

                menuItemPlot_Options.Enabled = true;
                char slash = System.IO.Path.DirectorySeparatorChar;
                // The short name is everything after the last directory separator. For example, a
                // path ending in "data/run1.spe" gives "run1.spe". When there is no separator,
                // LastIndexOf gives -1 and the whole name is kept.
                int ls = fileName.LastIndexOf(slash);
                string shortName = fileName.Substring(ls + 1);
                // Only a primary spectrum load changes the title and menus and resets the
                // reference. A background or reference load skips this block and goes straight to
                // the multi-spectrum check and PrepareData.
                if (specType == MCAIOx.Spectrum_IO.SpectrumType.spectrum)
                {
                    if (Limited)
                    {
                        this.Text = "SpectrumViewer (Limited Version): " + shortName;
                    }
                    else if (Analysis)
                    {
                        this.Text = "SpectrumViewer (Internal Version): " + shortName;
                    }
                    else if (EvaluationVersion)
                    {
                        this.Text = "Spectrum Viewer (Evaluation Version): " + shortName;

                    }
                    else
                    {
                        this.Text = "Spectrum Viewer: " + shortName;
                    }
                    menuItemSpectrumComponent.Enabled = true;
                    menuItemCalibration.Enabled = false;
                    menuItemPeakReport.Enabled = false;
                    // An existing background record with a positive gain is labelled "Internal
                    // Background Record". PrepareData looks for "INTERNAL" in this text box to
                    // decide whether to keep the background menus enabled, so this label must be
                    // set before PrepareData runs.
                    if (backgroundData != null)
                    {
                        if (backgroundData.fEGain > 0)
                        {
                            textBoxBackground.Text = "Internal Background Record";
                        }
                    }
                    else
                    {
                        backgroundData = new MCAIOx.ST_DATA();
                    }
                    // A new primary always starts with an empty reference record, so a reference
                    // from the previous file is not carried over.
                    referenceData = new MCAIOx.ST_DATA();
                }

                // This block runs for every spectrum type. The up and down buttons for stepping
                // through primary spectra are enabled only when the file holds more than one, and
                // the display always starts at the first one.
                if (MCAIOx.Spectrum_IO.nPrimarySpectra > 1)
                {
                    buttonPrimaryUp.Enabled = true;
                    buttonPrimaryDn.Enabled = true;
                    textBoxPrimarySpectrum.Text = "1 of " + MCAIOx.Spectrum_IO.nPrimarySpectra.ToString();

                }
                else
                {
                    buttonPrimaryUp.Enabled = false;
                    buttonPrimaryDn.Enabled = false;
                    textBoxPrimarySpectrum.Text = "1 of 1";
                }
                // On success, PrepareData restores the default cursor. The catch below restores it
                // only on the exception path.
                PrepareData(shortName, specType);
            }
            catch (Exception ex)
            {
                MCAIOx.Err.HandleException("frm_SpectrumViewer.openFileNow", ex);
                Cursor = Cursors.Default;
            }
        }

        private void PrepareData(String fName, MCAIOx.Spectrum_IO.SpectrumType specType)
        {
            if (DEBUG_PRINT) { Console.WriteLine("PrepareData..."); }

            if (specType == MCAIOx.Spectrum_IO.SpectrumType.spectrum)
            {
                // The primary is taken from the IO array slot that ReadSpectrum has just filled.
                // The gain is kept in initialGain before any later edits change it.
                primaryData = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex];

                initialGain = primaryData.fEGain;
                if (!Limited)
                {
                    menuItemNew.Visible = true;
                    menuItem7.Visible = true;
                }
                menuItemCloseRef.Enabled = false;
                textBoxReference.Text = "Drop Reference Spectrum Here";
                buttonClearReference.Enabled = false;
                menuItemSubtractBackgroundSpectrum.Checked = false;
                // if there's already an internal background defined, then leave it
                if (textBoxBackground.Text.ToUpper().Contains("INTERNAL"))
                {
                    menuItemCloseBkg.Enabled = true;
                    menuItemNormalizeBackgroundSpectrum.Enabled = true;
                    menuItemSubtractBackgroundSpectrum.Enabled = true;
                    buttonClearBackground.Enabled = true;
                }
                else
                {
                    menuItemCloseBkg.Enabled = false;
                    textBoxBackground.Text = "Drop Background Spectrum Here";
                    menuItemNormalizeBackgroundSpectrum.Enabled = false;
                    menuItemSubtractBackgroundSpectrum.Enabled = false;
                    buttonClearBackground.Enabled = false;
                }
                menuItemOpenBkg.Enabled = true;
                menuItemBackgroundSpectrum.Enabled = true;
                menuItemOpenRef.Enabled = true;
                menuItemReferenceSpectrum.Enabled = true;
                menuItemNormalizeReferenceSpectrum.Enabled = false;
                if (!EvaluationVersion)
                    menuItemSaveAs.Enabled = true;
                menuItemEdit.Enabled = true;
                menuItemAnalysisOptions.Enabled = true;
                menuItemSpectrumAnalysis.Enabled = true;
                menuItemPeakScanExecute.Enabled = true;


                // The peak list shared with the peak information form is created on first use and
                // emptied on later loads, so peaks from the previous spectrum do not stay in it.
                if (frm_PeakInformation.peaks == null)
                    frm_PeakInformation.peaks = new List<Peak>();
                else
                    frm_PeakInformation.peaks.Clear();

                // The calibration display is refreshed with updatePlot false, and the flag is set
                // again right after. The single Plot_Spectrum call at the end of this method then
                // draws the new data.
                UpdatePanelDisplay();
                updatePlot = false;
                updateEnergyCalibrationDisplay();
                updatePlot = true;
                hScrollBarZero.Value = 0;

                // The zero scrollbar holds ten times the energy zero, clamped to the bar's range.
                // For example, a zero of 2.5 gives 25, and -3.27 gives -32 because the cast
                // truncates toward zero; a value past the limit is set to Maximum or Minimum.
                if (primaryData.fEZero > 0)
                {
                    hScrollBarZero.Value
                        = Math.Min((int)(primaryData.fEZero * 10), hScrollBarZero.Maximum);
                }
                else
                {
                    hScrollBarZero.Value
                        = Math.Max((int)(primaryData.fEZero * 10), hScrollBarZero.Minimum);
                }
                // Scrollbars and multipliers go back to their load-time values. The background and
                // reference multipliers get the same values the close handlers set, so a fresh
                // load looks like a closed background and reference.
                hScrollBarGain.Value = 1000;
                vScrollBarGlobalMax.Value = 0;
                vScrollBarReferenceOffset.Value = 0;
                vScrollBarReferenceOffset.Visible = false;
                globalMaxMultiplier = 1.0;
                referenceOffsetMultiplier = 1.0;
                backgroundMultiplier = -1.0f;
                referenceMultiplier = 1.001f;
                if (fName.Length > 0)
                {
                    textBoxSpectrum.Text = fName;
                }
                // The label starts as "Spectrum Header" and is replaced by setDefaultFwParameters
                // when the header width slope is zero. That default step runs before makeAvgBkg
                // and generateCorrelationValues, which both pass primaryData to FWHMe to get
                // channel widths.
                ShapeParameterSource = "Spectrum Header";
                // set FW parameters if not supplied by spectrum file
                if (primaryData.fFWSlope == 0f) setDefaultFwParameters();
                // background spectrum estimate
                makeAvgBkg(0);

                // peak location correlation function for stable background
                generateCorrelationValues();
            }
            else if (specType == MCAIOx.Spectrum_IO.SpectrumType.background)
            {
                // An empty name is a copy of the primary, already in place; a file read fills the IO slot.
                if (fName.Length > 0)
                    backgroundData = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.BackgroundSpectrumIndex];
                textBoxBackground.Text = fName;
                menuItemNormalizeBackgroundSpectrum.Enabled = true;
                menuItemSubtractBackgroundSpectrum.Enabled = true;
                menuItemSubtractBackgroundSpectrum.Checked = false;
                buttonClearBackground.Enabled = true;
                menuItemCloseBkg.Enabled = true;
            }
            else if (specType == MCAIOx.Spectrum_IO.SpectrumType.reference)
            {
                if (fName.Length > 0)
                    referenceData = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.ReferenceSpectrumIndex];
                textBoxReference.Text = fName;
                vScrollBarReferenceOffset.Visible = true;
                menuItemNormalizeReferenceSpectrum.Enabled = true;
                buttonClearReference.Enabled = true;
                menuItemCloseRef.Enabled = true;
            }


            // Every branch ends with a redraw and the default cursor. A background or reference
            // load therefore redraws with the new overlay without touching the primary.
            Plot_Spectrum();
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Width parameters are chosen only by channel count. More than 2048 channels selects the
        /// Ge set; 2048 or fewer selects the NaI set. For example, 4096 channels gives Ge, and
        /// exactly 2048 gives NaI.
        /// </summary>
        private static void setDefaultFwParameters()
        {
            // Hard wired type values.
            double[] defaultGeParameters;
            double[] defaultNaIParameters;

            defaultGeParameters = new double[3];
            defaultGeParameters[0] = 1;
            defaultGeParameters[1] = 0.03;
            defaultGeParameters[2] = 0;
            defaultNaIParameters = new double[3];
            defaultNaIParameters[0] = -7;
            defaultNaIParameters[1] = 2.0;
            defaultNaIParameters[2] = 0;

            // The width type is set to 0 and, further down, the cubic and power terms are zeroed,
            // so no header value of those fields is left in use.
            primaryData.lFWtype = 0;

            // ShapeParameterSource records which default set was applied, replacing the "Spectrum
            // Header" label set by PrepareData.
            if (primaryData.nChannels > 2048)
            {
                primaryData.fFWZero = (float)defaultGeParameters[0];
                primaryData.fFWSlope = (float)defaultGeParameters[1];
                primaryData.fFWQuad = (float)defaultGeParameters[2];
                ShapeParameterSource = "Ge Default Values";
            }
            else
            {
                primaryData.fFWZero = (float)defaultNaIParameters[0];
                primaryData.fFWSlope = (float)defaultNaIParameters[1];
                primaryData.fFWQuad = (float)defaultNaIParameters[2];
                ShapeParameterSource = "NaI Default Values";
            }

            primaryData.fFWCubic = 0;
            primaryData.fFWPower = 0;
        }

        // make estimate of average stable background with mean and sigma
        static void makeAvgBkg(int mode)
        {
            // averageContinuumData gets one value per channel. In mode 0 the spectrum is cut into
            // blocks about three widths long, and each block is filled with a clipped mean. In
            // mode above 0 each channel gets a centred running mean, and channels inside found
            // peaks copy the previous value.
            if (DEBUG_PRINT) { Console.WriteLine("makeAvgBkg..."); }
            int chs = primaryData.nChannels;
            averageContinuumData = new float[chs];

            // keep track of the number of data points
            int nx = 0;
            // skip zero channels first
            int chan = 0;
            // Leading empty channels get the floor value 0.1, and averaging starts at the first
            // positive channel. If no channel is positive, nx stays 0 and the averaging below
            // covers the whole spectrum from channel 0.
            for (; chan < chs; chan++)
            {
                if (primaryData.specData[chan] > 0)
                {
                    nx = chan;
                    break;
                }
                else
                {
                    averageContinuumData[chan] = .1f;
                }
            }

            while (nx < chs)
            {
                // use basic resolution of 3 sigma cutoff
                double Ex = currentEnergy(nx);
                // FWHMe gives a width in energy, and dividing by the gain turns it into channels.
                // For example, a width of 3.0 at a gain of 0.5 per channel is 6 channels.
                double width = MCAIOx.Utils.FWHMe(primaryData, Ex) / primaryData.fEGain;
                // Mode above 0 moves one channel at a time with a window of max(4, width)
                // channels, split evenly around nx and clipped at both ends of the spectrum.
                if (mode > 0)
                {
                    // 1 sigma resolution
                    int sdx = (int)Math.Max(4, 1 * width);
                    double sum = 0;
                    int count = 0;
                    int start = Math.Max(nx - sdx / 2, 0);
                    int end = Math.Min(nx + sdx / 2, chs);
                    for (chan = start; chan < end; chan++)
                    {
                        count++;
                        sum += (double)primaryData.specData[chan];
                    }
                    double mean = (double)(sum / (double)count);

                    // Inside a found peak, the value from the channel before is carried forward.
                    // This bridges the continuum under the peak instead of averaging the peak
                    // counts.
                    if (!inPeak(nx))
                        averageContinuumData[nx] = (float)Math.Max(.1, (double)mean);
                    else
                        averageContinuumData[nx] = (float)averageContinuumData[nx - 1];
                    nx++;
                }    // mode > 0
                else
                {
                    // Mode 0 handles a block of max(4, 3·width) channels at once. For example, a
                    // 6-channel width gives 18-channel blocks, and a 1-channel width still gives
                    // 4.
                    int sdx = (int)Math.Max(4, 3 * width);
                    double sum = 0;
                    int count = 0;

                    // start + sdx has to be in range
                    int start = Math.Min(nx + sdx, chs);
                    // The block end is capped at the channel count, so the last block may be
                    // shorter than sdx.
                    for (chan = nx; chan < start; chan++)
                    {
                        count++;
                        sum += (double)primaryData.specData[chan];
                    }
                    double mean = (double)(sum / (double)count);
                    double sigma = Math.Sqrt(mean);
                    // Four clipping passes drop channels above mean + 2·sqrt(mean), treating the
                    // counts as Poisson, and recompute the mean. For example, a block mean of 100
                    // first excludes channels above 120, which pulls peak counts out of the
                    // continuum estimate.
                    for (int i = 0; i < 4; i++)
                    {
                        sum = count = 0;
                        for (chan = nx; chan < start; chan++)
                        {
                            if (primaryData.specData[chan] <= (mean + 2*sigma))
                            {
                                count++;
                                sum += (double)primaryData.specData[chan];
                            }
                        }
                        mean = (double)(sum / (double)count);
                        sigma = Math.Sqrt(mean);
                    }
                    // The whole block receives the same clipped mean, floored at 0.1, and nx then
                    // jumps to the next block.
                    for (chan = nx; chan < start; chan++)
                        averageContinuumData[chan] = (float)Math.Max(.1, (double)mean);
                    nx += sdx;
                }
            }       // while loop
        }           // makeAvgBkg

        static bool inPeak(int channel)
        {
            // This is a linear scan of foundPeaks. A channel is inside a peak when it lies between
            // the peak's start and end, both ends included.
            for (int n = 0; n < foundPeaks.Count; n++)
            {
                Peak p = (Peak)foundPeaks[n];
                if (channel >= p.start && channel <= p.end) return true;
            }
            return false;
        }

        internal static string generateCorrelationValues()
        {
            // For each channel, a zero-sum top-hat filter is built: the centre n channels are
            // weighted +2 and n channels on each side are weighted -1. A flat continuum therefore
            // sums to zero, and a peak of about n channels gives a positive response.
            if (DEBUG_PRINT) { Console.WriteLine("generateCorrelationValues..."); }
            // return empty string indicates no error text
            String ret = String.Empty;

            // local variable for calculated FWHM
            int n = 0;
            // nMax tracks the largest width seen, only for the debug trace below.
            int nMax = 0;
            // number of channels
            int chans = primaryData.nChannels;
            // allocate array for peak correlation widths
            correlationWidth = new int[chans];
            // allocate array for FW fit to the correlation
            primaryConvoluteData = new float[chans];

            // correlationWidth and primaryConvoluteData are reallocated on each call with one
            // entry per channel. Channels whose filter window does not fit stay 0 in
            // primaryConvoluteData.
            for (int chan = 0; chan < chans; chan++)
            {
                double Ex = currentEnergy(chan);
                // n is about 0.6 of the FWHM in channels, rounded, at least 3 and made odd. For
                // example, a 5-channel width gives 3.5, truncated to 3. correlationWidth keeps n
                // before the cap of 63 applied below.
                double width = MCAIOx.Utils.FWHMe(primaryData, Ex) / primaryData.fEGain;
                // FWHM ~ 2.355 sigma;  get correlation width for rolling average
                n = Math.Max(3, (int)(.6 * width + .5));
                // correlation width has to be an odd number to be symmetrical
                if (n % 2 == 0) n++;
                // keep track for debugging
                correlationWidth[chan] = n;
                if (n > nMax)
                {
                    nMax = n;
                    if (DEBUG_PRINT) { Console.WriteLine("n = " + n.ToString() + " at channel " + chan.ToString()); }
                }
                // n is capped at 63 here, after it has already been recorded in correlationWidth.
                n = (n < 3) ? 3 : n;
                // never allow width to be wider than roi in cert analysis
                n = (n > 63) ? 63 : n;

                // n needs to be odd
                int channelLowerLimit = chan - n / 2 - n;
                // With odd n, the window spans 3n channels. For example, n = 3 at channel 100
                // covers channels 96 to 104, with 99 to 101 in the +2 centre and 96 to 98 and 102
                // to 104 at -1.
                int channelUpperLimit = chan + n / 2 + n;
                double sum = 0;
                // Near either end of the spectrum, where the full window would leave the channel
                // range, nothing is summed and the value stays 0.
                if (channelLowerLimit >= 0 && channelUpperLimit <= chans - 1)
                {

                    for (int i = channelLowerLimit; i <= channelUpperLimit; i++)
                    {
                        // symmetrized for peak at the center
                        double weight = -1.0;
                        // The centre test is exactly the middle n channels of the window. Weights
                        // 2·n and -1·2n cancel, so a constant spectrum gives a sum of 0.
                        if (i >= channelLowerLimit + n && i <= channelUpperLimit - n) weight = 2;
                        sum += weight * primaryData.specData[i];
                    }
                }
                // save for plotting
                primaryConvoluteData[chan] = (float)(sum);
            }
            // The return value is always the empty string, meaning no error text.
            return ret;
        }

        /// <summary>
        /// add a selected spectrum into the primary spectrum as a background
        /// or something
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemSpectrumComponent_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = MCAIOx.Spectrum_IO.InputFileFilter();
            openFileDialog.FilterIndex = MCAIOx.Spectrum_IO.InputFileFilterIndex;
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            String result;
            try
            {

                Cursor = Cursors.WaitCursor;
                // The copy is taken before ReadSpectrum, because reading replaces the primary slot
                // of the IO array. After the read, the copy is the only record of the current
                // spectrum.
                MCAIOx.ST_DATA oldPrimaryData = NewCopyOfPrimarySpectrum();

                result = MCAIOx.Spectrum_IO.ReadSpectrum(openFileDialog.FileName, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                if (result.Length > 0)
                {
                    MessageBox.Show(result, "Spectrum_IO");
                    if (result.ToUpper().Contains("UNSUPPORTED"))
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
                // The file just read sits in the primary slot. Its counts are scaled and added
                // onto the saved copy, and the copy then becomes the primary.
                MCAIOx.ST_DATA primarySpec = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex];
                // The suggested scale is the live-time ratio of the new file to the current one.
                // For example, 600 s / 300 s gives 2. The user can replace it. Cancel, or closing
                // the box, leaves the primary unchanged, an empty answer keeps the ratio, and text
                // that does not parse throws, which the catch below handles.
                float normalization = primarySpec.fLiveTime / oldPrimaryData.fLiveTime;
                // Normalize is set on the shared result before the box opens. The answer is read
                // back from the static InputBoxResult after the box closes.
                InputBoxResult.Normalize = true;
                InputBox iBox = new InputBox("", "Select Normalization Factor and Mode", normalization.ToString());
                ScreenUtils.SetScreen(iBox);
                iBox.ShowDialog();
                iBox.Dispose();
                if (InputBoxResult.ReturnCode != DialogResult.OK)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // An empty answer keeps the live-time ratio. For example, with a ratio of 2, a
                // channel holding 10 counts gains twice the new file's counts in that channel.
                float myNormalization = InputBoxResult.Text == "" ? normalization : float.Parse(InputBoxResult.Text);

                // The loop runs over the current primary's channel count and indexes the new
                // spectrum the same way. The added file must therefore have at least that many
                // channels.
                for (int i = 0; i < oldPrimaryData.nChannels; i++)
                {
                    oldPrimaryData.specData[i] += primarySpec.specData[i] * myNormalization;
                }
                // The summed copy becomes primaryData. The live and real times of the copy are not
                // changed here.
                primaryData = oldPrimaryData;
            }
            catch (Exception ee)
            {
                result = ee.Message;
            }
            // The plot is redrawn on every path that gets past the two dialogs, including after an
            // exception.
            Plot_Spectrum();
            Cursor = Cursors.Default;
        }
    

        /// <summary>
        /// Add several spectra into one big primary spectrum;  It always adds
        /// primary [0] of each.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemSumMultipleFiles_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = MCAIOx.Spectrum_IO.InputFileFilter();
            openFileDialog.FilterIndex = MCAIOx.Spectrum_IO.InputFileFilterIndex;
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                // The first readable file becomes the base of the sum. The channel count of later
                // files is taken from this first spectrum.
                MCAIOx.ST_DATA sumSpec = new MCAIOx.ST_DATA();
                bool first = true;
                // read in multiple files
                foreach (String myFileName in openFileDialog.FileNames)
                {
                    String result = MCAIOx.Spectrum_IO.ReadSpectrum(myFileName, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                    if (result.Length > 0)
                    {
                        MessageBox.Show(result, "Spectrum_IO");
                        if (result.ToUpper().Contains("UNSUPPORTED"))
                        {
                            Cursor = Cursors.Default;
                            return;
                        }
                    }

                    // Only the primary slot of each file is used; extra spectra in a
                    // multi-spectrum file are not added.
                    if (first)
                    {
                        sumSpec = MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex];
                        first = false;
                    }
                    else
                    {
                        for (int c = 0; c < sumSpec.nChannels; c++)
                        {
                            sumSpec.specData[c]
                                += MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex].specData[c];
                        }
                        // Real and live times are added along with the counts, so the sum has the
                        // combined acquisition time. For example, three 300 s files give 900 s.
                        sumSpec.fRealTime += MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex].fRealTime;
                        sumSpec.fLiveTime += MCAIOx.Spectrum_IO.st_DataArray[MCAIOx.Spectrum_IO.PrimarySpectrumIndex].fLiveTime;
                    }
                }
                // ready to save the new combined file
                saveFileDialog.Filter = MCAIOx.Spectrum_IO.OutputFileFilter();
                saveFileDialog.FilterIndex =
                    MCAIOx.Spectrum_IO.OutputFileFilterIndex;
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    Cursor = Cursors.Default;
                    return;
                }
                // The sum is only written to the chosen file; this method does not assign it to
                // primaryData.
                String saveResult = MCAIOx.Spectrum_IO.WriteSpectrum(saveFileDialog.FileName, ref sumSpec);
                if (saveResult.Length > 0)
                {
                    MessageBox.Show(saveResult, "Spectrum_IO");
                    if (saveResult.ToUpper().Contains("UNSUPPORTED"))
                    {
                        Cursor = Cursors.Default;
                        return;
                    }
                }
            }
            catch (Exception ee)
            {
                Cursor = Cursors.Default;
                MCAIOx.Err.HandleException("menuItemConvertMultipleFiles_Click", ee);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Allow mass conversion of a set of spectra to a single type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemConvertMultipleFiles_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = MCAIOx.Spectrum_IO.InputFileFilter();
            openFileDialog.FilterIndex = MCAIOx.Spectrum_IO.InputFileFilterIndex;
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                frm_SelectFileFormat ff = new frm_SelectFileFormat();
                ScreenUtils.SetScreen(ff);
                ff.ShowDialog();
                ff.Dispose();

                // An empty extension is treated as no format chosen, and the batch stops before
                // any file is read.
                String extension = frm_SelectFileFormat.Extension;
                if (extension == String.Empty)
                {
                    Cursor = Cursors.Default;
                    return;
                }
                Cursor = Cursors.WaitCursor;
                foreach (String myFileName in openFileDialog.FileNames)
                {
                    String result = MCAIOx.Spectrum_IO.ReadSpectrum(myFileName, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
                    if (result.Length > 0)
                    {
                        MessageBox.Show(result, "Spectrum_IO");
                        if (result.ToUpper().Contains("UNSUPPORTED"))
                        {
                            Cursor = Cursors.Default;
                            return;
                        }
                    }
                    // Each primary spectrum in a file is written separately. The new extension is
                    // appended to the full input name, so "a.spe" holding two spectra becomes
                    // "a.spe(0).pcf" and "a.spe(1).pcf", and a single spectrum becomes
                    // "a.spe.pcf".
                    for (int spectrumIndex = 0; spectrumIndex < MCAIOx.Spectrum_IO.nPrimarySpectra; spectrumIndex++)
                    {
                        String fileName = "";
                        // special case between .pcf and .asc
                        bool specialCase =
                            (myFileName.ToLower().EndsWith(".pcf") && extension.ToLower() == ".asc")
                                ||
                            (myFileName.ToLower().EndsWith(".asc") && extension.ToLower() == ".pcf");

                        // Between .pcf and .asc, or when the file holds one spectrum, the name
                        // gets no index suffix.
                        if (MCAIOx.Spectrum_IO.nPrimarySpectra == 1 || specialCase)
                        {
                            fileName = myFileName + extension;
                        }
                        else
                        {
                            fileName = myFileName + "(" + spectrumIndex.ToString() + ")" + extension;
                        }
                        // Between .pcf and .asc, only the first spectrum's write takes place. The
                        // loop breaks right after it, before the write result is checked.
                        ST_DATA st = MCAIOx.Spectrum_IO.st_DataArray[spectrumIndex];
                        result = MCAIOx.Spectrum_IO.WriteSpectrum(fileName, ref st);
                        // after the first writing we don't need to process more.
                        if (specialCase) break;

                        if (result.Length > 0)
                        {
                            MessageBox.Show(result, "Spectrum_IO");
                            if (result.ToUpper().Contains("UNSUPPORTED"))
                            {
                                Cursor = Cursors.Default;
                                return;
                            }
                        }

                    }
                }
            }
            catch (Exception ee)
            {
                Cursor = Cursors.Default;
                MCAIOx.Err.HandleException("menuItemConvertMultipleFiles_Click", ee);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Closing the background zeroes its counts but keeps the record with its channel count and
        /// calibration. A later load or copy therefore has a record to fill.
        /// </summary>
        private void menuItemCloseBkg_Click(object sender, EventArgs e)
        {
            // we just clear the data and leave the definition.

            Array.Clear(backgroundData.specData, 0, backgroundData.nChannels);
            menuItemCloseBkg.Enabled = false;
            menuItemNormalizeBackgroundSpectrum.Enabled = false;
            menuItemSubtractBackgroundSpectrum.Enabled = false;
            textBoxBackground.Text = "Drop Background Spectrum Here";
            // -1 is the same background multiplier PrepareData sets on a new primary.
            backgroundMultiplier = -1f;
            Plot_Spectrum();

        }

        /// <summary>
        /// The reference is cleared like the background: counts are zeroed, the record is kept, and
        /// the offset scrollbar is hidden again.
        /// </summary>
        private void menuItemCloseRef_Click(object sender, EventArgs e)
        {
            // we just clear the data and leave the definition.

            Array.Clear(referenceData.specData, 0, referenceData.nChannels);
            menuItemCloseRef.Enabled = false;
            menuItemNormalizeReferenceSpectrum.Enabled = false;
            textBoxReference.Text = "Drop Reference Spectrum Here";
            // 1.001 matches the reference multiplier PrepareData sets on a new primary.
            referenceMultiplier = 1.001f;
            vScrollBarReferenceOffset.Visible = false;
            Plot_Spectrum();

        }

        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {

            saveFileDialog.Filter = MCAIOx.Spectrum_IO.OutputFileFilter();
            saveFileDialog.FilterIndex = MCAIOx.Spectrum_IO.OutputFileFilterIndex;
            saveFileDialog.InitialDirectory = AppDataPath;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // A file name without a dot makes LastIndexOf return -1, and Substring then
                // throws. The catch below reports that exception.
                int idx = saveFileDialog.FileName.LastIndexOf(".");
                string extension = saveFileDialog.FileName.Substring(idx).ToLower();
                Cursor = Cursors.WaitCursor;
                // Any message returned by WriteSpectrum is shown to the user, as in the batch
                // handlers.
                String saveResult = MCAIOx.Spectrum_IO.WriteSpectrum(saveFileDialog.FileName, ref primaryData);
                if (saveResult.Length > 0)
                {
                    MessageBox.Show(saveResult, "Spectrum_IO");
                }

            }
            catch (Exception ee)
            {
                Cursor = Cursors.Default;
                MCAIOx.Err.HandleException("frm_SpectrumViewer.mnuSave_Click", ee);
            }
            Cursor = Cursors.Default;
        }

        private void menuItemSpectrumAnalysis_Click(object sender, EventArgs e)
        {
            // SpectrumViewer (Internal Version): shortName
            // get the shortname and pass in the Tag

            int n = Text.IndexOf(":") + 1;
            // The title after the first colon is passed as the tag. For example, "Spectrum Viewer:
            // run1.spe" gives "run1.spe". Without a colon, IndexOf gives -1 and n becomes 0, so
            // the whole title is used.
            String title = Text.Substring(n);

            BrivaNix.Output output = new BrivaNix.Output();
            output.Tag = title.Trim();
            ScreenUtils.SetScreen(output);
            output.ShowDialog();
            output.Dispose();
        }

        private void menuItemAnalysisOptions_Click(object sender, EventArgs e)
        {

            BrivaNix.AnalysisOptions dlg = new BrivaNix.AnalysisOptions();
            ScreenUtils.SetScreen(dlg);
            dlg.ShowDialog();
            dlg.Dispose();

        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        // MAIN MENU SELECTIONS;


        /// <summary>
        /// simple click CALLBACK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemSpectrumParameters_Click(object sender, EventArgs e)
        {
            // The channel count is saved before the dialog, so a change to it can be detected
            // afterwards.
            int nChannels = primaryData.nChannels;
            frm_SpectrumParameters msg = new frm_SpectrumParameters();
            ScreenUtils.SetScreen(msg);
            msg.ShowDialog();

            // A non-empty Tag from the dialog means parameters changed. The panel and calibration
            // display are refreshed, and a full redraw happens only when the channel count
            // changed.
            if ((string)msg.Tag != "")
            {
                UpdatePanelDisplay();
                updateEnergyCalibrationDisplay();
                if (nChannels != primaryData.nChannels)
                {
                    Plot_Spectrum();
                }
            }
            msg.Dispose();
        }

        /// <summary>
        /// Multiply data in the data set by a constant;  all uses floats, 
        /// not integers;  This can cause some gray overshooting on the low end.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemMultiplyData_Click(object sender, EventArgs e)
        {
            // input box
            float multiplier = 1;
            try
            {
                InputBox myBox = new InputBox("Multiply each channel by a constant", "Multiply data", "1.0");
                ScreenUtils.SetScreen(myBox);
                myBox.ShowDialog();
                if (InputBoxResult.ReturnCode == DialogResult.OK)
                {
                    float gr;
                    if (float.TryParse(InputBoxResult.Text, out gr))
                    {
                        multiplier = gr;
                    }
                    else
                    {
                        MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Error parsing input");
                return;
            }
            // we don't touch the bottom two channels, but this goes to the edge
            // channel.
            int chs = primaryData.nChannels;
            // Channels 0 and 1 are left as they are. Every channel from 2 to the last is scaled
            // and floored at 0.1, so a multiplier of 0.5 turns 0.1 into 0.05 and then back to 0.1,
            // and a negative multiplier leaves 0.1 everywhere.
            for (int i = 2; i < chs; i++)
            {
                float val = primaryData.specData[i] * multiplier;
                primaryData.specData[i] = Math.Max(val, .1f);
            }
            Plot_Spectrum();
        }

        private void menuItemAddNoise_Click(object sender, EventArgs e)
        {
            // add noise checksum for diagnostics only;  not really needed.
            Int32 chancs = primaryData.nChannels;
            // Counts are copied into doubles from channel 2 on, so channels 0 and 1 of src stay 0.
            // They pass through AddNoise but are never written back.
            double[] src = new double[chancs];
            // we don't touch the bottom two channels
            for (int i = 2; i < chancs; i++)
            {
                src[i] = (double)primaryData.specData[i];
            }
            // The checksum is filled by AddNoise but not used here.
            double check = 0;
            AddNoise(src, ref check);

            // Noisy values are written back from channel 2 on and floored at 0.
            for (int i = 2; i < chancs; i++)
            {
                primaryData.specData[i] = (float)Math.Max(src[i], 0);
            }
            Plot_Spectrum();
        }

        /// <summary>
        /// Function not called;  just here for debugging &/or diagnostics;  
        /// Called when the counts in the spectrum are changed to noise versions of themselves;
        /// </summary>
        /// <param name="nBar"></param>
        private void TestAddNoise(int nBar)
        {
            // 100000 samples at a constant mean nBar go through AddNoise, and the same number are
            // drawn directly from the Poisson generator. The two histograms are then printed side
            // by side for comparison.
            double[] specData = new double[100000];
            double[] specData2 = new double[100000];
            double checkNoise = 0;
            myRandom myRand = new myRandom(seed());
            Poisson poissonGen = new Poisson(myRand);
            for (int i = 0; i < specData.Length;i++)
            {
                specData[i] = nBar;
                specData2[i] = poissonGen.POIDEV(nBar);
                checkNoise += specData2[i];
            }
            double check = 0;
            AddNoise(specData, ref check);
            // plot histograms
            double d = 0;
            // The histograms are 4·nBar bins long. Each value is rounded to its nearest bin by
            // Convert.ToInt32, which rounds halves to even.
            double[] hist1 = new double[4 * nBar];
            double[] hist2 = new double[4 * nBar];
            for (int i = 0; i < specData.Length; i++)
            {
                d = specData[i];
                hist1[Convert.ToInt32(d)]++;
                d = specData2[i];
                hist2[Convert.ToInt32(d)]++;
            }
            // print out centroid
            double lastSD = Math.Sqrt((double)nBar);
            // Only bins within six standard deviations of the mean are printed. For example, nBar
            // = 100 gives sqrt 10 and bins 40 to 159.
            int lowerChan = (int)Math.Max((nBar - 6 * lastSD), 0);
            int upperChan = (int)(nBar + 6 * lastSD);
            for (int i = lowerChan; i < upperChan; i++)
            {
                Debug.Print(i.ToString() + "  " + hist1[i].ToString() + "  " + hist2[i].ToString());
            }
        }

        int seed()
        {
            long seed = DateTime.Now.Ticks;
            // Masking to the low 28 bits keeps the tick count positive and inside the Int32 range,
            // so Convert.ToInt32 cannot overflow.
            long s = seed & 0x0FFFFFFF;
            return Convert.ToInt32(s);
        }
                             
        /// <summary>
        /// Utility function adding Poisson noise to the data.
        /// See details in Chapter 7 of "Numerical Recipes"
        /// Each channel that goes down to
        /// zero is a black line on the graph;
        /// </summary>
        /// <param name="specData"></param>
        /// <param name="checkSum"></param>
        private void AddNoise(double[] specData, ref double checkSum)
        {
            // A new generator is seeded from the clock on each call, so repeated calls give
            // different noise.
            myRandom myRand = new myRandom(seed());
            Poisson poissonGen = new Poisson(myRand);
            for (int i = 0; i < specData.Length; i++)
            {
                // Each element is replaced by a Poisson draw whose mean is its current value,
                // floored at 0. The checksum adds up the new values onto whatever the caller
                // passed in.
                specData[i] = Math.Max(0, poissonGen.POIDEV(specData[i]));
                checkSum += specData[i];
            }
        }

        /// <summary>
        /// Points are drawn in the square from -1 to 1 on both axes and rejected until they fall
        /// strictly inside the unit circle. s returns the squared radius, below 1.
        /// </summary>
        private void GetVS(Random rnd, out double v1, out double v2, out double s)
        {
            s = v1 = v2 = 1;
            // Starting s at 1 forces at least one draw.
            while (s >= 1.0)
            {
                double rnd1 = rnd.NextDouble();
                double rnd2 = rnd.NextDouble();
                v1 = 2.0 * rnd1 - 1.0;
                v2 = 2.0 * rnd2 - 1.0;
                s = v1 * v1 + v2 * v2;
            }
        }

        /// <summary>
        /// simplest N point smoothing algorithm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nPointSmooth_Click(object sender, EventArgs e)
        {
            float startChannel;
            float myCounts;

            // number of passes
            // we treat this MenuItem as generic sender so we get back the
            // tag as a param
            MenuItem mi = (MenuItem)sender;
            // The menu item's Tag holds the number of passes. Each pass runs the 1-2-1 kernel over
            // channels 2 up to the second last.
            int passes = Convert.ToInt32(mi.Tag);
            // don't mess with the edge channels
            int chs = primaryData.nChannels - 1;
            for (int p = 0; p < passes; p++)
            {
                // startChannel keeps the unsmoothed value of the channel before, so the in-place
                // update still uses original neighbours. On each pass, channel 2 uses its own
                // value as its left neighbour.
                startChannel = primaryData.specData[2];
                for (int chan = 2; chan < chs; chan++)
                {
                    // For example, neighbours 4, 8 and 4 give (4 + 16 + 4) / 4 = 6. A single spike
                    // spreads into its neighbours while the total stays about the same.
                    myCounts = (startChannel + 2f * primaryData.specData[chan]
                        + primaryData.specData[chan + 1]) / 4.0f;
                    startChannel = primaryData.specData[chan];
                    primaryData.specData[chan] = myCounts;
                }
                // The last channel has no right neighbour, so it gets its left neighbour plus
                // three times itself, divided by four.
                primaryData.specData[chs] = (startChannel + 3 * primaryData.specData[chs]) / 4.0f;
            }
            // zero out remaining channels
            for (int chan = 2; chan <= chs; chan++)
            {
                // After all passes, any channel from 2 up that is below 1 is set to 0.
                primaryData.specData[chan] = primaryData.specData[chan] < 1 ? 0 : primaryData.specData[chan];
            }
            Plot_Spectrum();

        }

        // pseudo gaussian smoothing algorithm
        private void PG_nPointSmooth(object sender, EventArgs e)
        {
            // we treat this MenuItem as generic sender so we get back the
            // tag as a param
            MenuItem item = (MenuItem)sender;
            // The Tag gives the pass count, and the full channel count and the primary counts are
            // handed to pseudoGaussianSmooth.
            int passes = Convert.ToInt32(item.Tag);
            int chs = primaryData.nChannels;
            pseudoGaussianSmooth(chs, primaryData.specData, passes);
            Plot_Spectrum();
        }

        private void menuItemSmearResolution_Click(object sender, EventArgs e)
        {
            // activate the correct form

            frm_SmearResolution gainForm = new frm_SmearResolution();
            // The resolution form works on the spectrum while it is open, and the plot is redrawn
            // once the form closes.
            ScreenUtils.SetScreen(gainForm);
            gainForm.ShowDialog();
            gainForm.Dispose();
            Plot_Spectrum();
        }

        /// <summary>
        /// We'll extrapolate the input spectrum over the new grid of data, 
        /// but interpolate over the old grid of data to preclude the introduction
        /// of noise
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemGainShift_Click(object sender, EventArgs e)
        {
            // gain shift
            // new zero
            int chans = primaryData.nChannels;
            // Each output channel is an interval between two energies under the new calibration.
            // Its counts are gathered from the overlapping parts of the current channels, using
            // currentChannel to place those energies on the current grid.
            float newZero = 0.0f;
            float newGain = 1.0f;
            float newQuad = 0.0f;
            float[] newSpec = new float[chans];
            int lowerChan; 
            int upperChan;
            double lowerEnergy;
            double upperEnergy;
            double newLower;
            double newUpper;
            double weightedSum;

            float oldSum = 0;
            float newSum = 0;

            // get new zero
            InputBox myBox = new InputBox("Energy Zero for the gain shifted spectrum", "Energy Calibration", "0.0");
            ScreenUtils.SetScreen(myBox);
            myBox.ShowDialog();
            float gr;
            if (InputBoxResult.ReturnCode == DialogResult.OK)
            {
                if (float.TryParse(InputBoxResult.Text, out gr))
                {
                    newZero = gr;
                }
                else
                {
                    MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
                    return;
                }
            }
            else
            {
                return;
            }

            // get gain
            myBox = new InputBox("Energy Gain for the gain shifted spectrum", "Energy Calibration", "1.0");
            ScreenUtils.SetScreen(myBox);
            myBox.ShowDialog();
            if (InputBoxResult.ReturnCode == DialogResult.OK)
            {
                if (float.TryParse(InputBoxResult.Text, out gr))
                {
                    newGain = gr;
                }
                else
                {
                    MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
                    return;
                }
            }
            else
            {
                return;
            }

            //get quad
            myBox = new InputBox("Energy Quad for the gain shifted spectrum", "Energy Calibration", "0.0");
            ScreenUtils.SetScreen(myBox);
            myBox.ShowDialog();
            if (InputBoxResult.ReturnCode == DialogResult.OK)
            {
                if (float.TryParse(InputBoxResult.Text, out gr))
                {
                    newQuad = gr;
                }
                else
                {
                    MessageBox.Show(InputBoxResult.Text + " Is not a valid number", "Input Conversion Error");
                    return;
                }
            }
            else
            {
                return;
            }

            // A warning is shown when the gain drops by more than a factor 1.5. For example, going
            // from 3.0 to 1.5 is a factor 2, and Cancel leaves the spectrum unchanged.
            if (primaryData.fEGain / newGain > 1.5)
            {
                if (MessageBox.Show(
                    "Reducing the gain this much in one operation may "
                        + newLine + "alter the peak shapes by the introduction of steps "
                        + newLine + "or other artifacts", "Gain Shift",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk)
                        == DialogResult.Cancel)
                {
                    return;
                }
            }

            // find the sum of the spectrum
            for (int i = 2; i < chans; i++)
            {
                oldSum += primaryData.specData[i];
            }
            // Output channels begin at 2. A channel whose lower edge maps below 2 is skipped, and
            // the loop stops at the first channel whose upper edge maps past the last channel.
            for (int chan = 2; chan < chans; chan++)
            {
                // using a gain shift to move channels;
                lowerEnergy = Energy(chan, newZero, newGain, newQuad);
                upperEnergy = Energy(chan + 1, newZero, newGain, newQuad);
                // newLower and newUpper are fractional positions on the current grid. Their
                // integer parts pick the current channels that overlap the new channel.
                newLower = currentChannel((float)lowerEnergy);
                newUpper = currentChannel((float)upperEnergy);
                // skip channel 1 to avoid counts of 0 at low E
                if (newLower < 2) continue;
                // and preclude spread to too high channels
                if (newUpper > chans) break;

                lowerChan = (int)newLower;
                upperChan = (int)newUpper;
                // When both edges fall in one current channel, only the covered fraction is taken.
                // For example, 10.2 to 10.7 takes 0.5 of channel 10.
                if (lowerChan == upperChan)
                {
                    // small gain shift, meaning below 1 channel
                    // between; old and new channel scale both
                    // weighted sum over side boundary conditions
                    weightedSum = newUpper - newLower;
                    newSpec[chan] = (float)(primaryData.specData[lowerChan] * weightedSum);
                }
                else
                {
                    // weighted sum left boundary
                    weightedSum = 1.0 - (newLower - (int)(newLower));
                    // distribute counts of channel 
                    // at least one of the boundary cases applies.
                    newSpec[chan] = (float)(primaryData.specData[lowerChan] * weightedSum);
                    // Spanning several channels takes the rest of the first, every whole channel
                    // between, and the covered part of the last. For example, 10.3 to 12.6 gives
                    // 0.7·c10 + c11 + 0.6·c12.
                    for (int i = lowerChan + 1; i < upperChan; i++)
                    {
                        newSpec[chan] += primaryData.specData[i];
                    }
                    // weighted sum right boundary
                    weightedSum = newUpper - (int)(newUpper);
                    newSpec[chan] += (float)(primaryData.specData[upperChan] * weightedSum);
                }
            }
            // Redistribution works into newSpec, so the source counts stay unchanged during the
            // loop. Output channels that were skipped stay 0, and the result is floored at 0.
            for (int chan = 2; chan < chans; chan++)
            {
                primaryData.specData[chan] = Math.Max(newSpec[chan], 0);
                newSum += newSpec[chan];
            }
            // The new calibration is stored only after the counts have been moved, because
            // currentChannel above must still see the old one.
            primaryData.fEZero = newZero;
            primaryData.fEGain = newGain;
            primaryData.fEQuad = newQuad;
            updateEnergyCalibrationDisplay();
            Plot_Spectrum();
        }

        private double Energy(int channel, double zero, double gain, double quad)
        {
            // This is a quadratic calibration. For example, a zero of 1, a gain of 0.5 and a quad
            // of 0 give 51 at channel 100.
            return zero + gain * channel + quad * channel * channel;
        }


        /*   END MAIN MENU METHODS  */
    }
}
