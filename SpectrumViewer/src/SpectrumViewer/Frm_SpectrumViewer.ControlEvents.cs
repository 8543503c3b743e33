using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NPlot;
using System.Drawing;
using MCAIOx;

namespace SpectrumViewer
{
	public partial class Frm_SpectrumViewer : System.Windows.Forms.Form
	{
		// ===========================================================================
		private void radioButtonVerticalAndHorizontal_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonVerticalAndHorizontal.Checked)
			{
				menuItemDragVertical.Checked = true;
				plotSurface.AddInteraction(verticalDrag);
				plotSurface.AddInteraction(horizontalDrag);
				menuItemDragZoom.Checked = false;
				plotSurface.RemoveInteraction(rubberBandZoom);
				plotSurface.Refresh();
			}
		}
		// ===========================================================================
		private void buttonClearBackground_Click(object sender, System.EventArgs e)
		{
			menuItemCloseBkg_Click(sender, e);
		}
		// ===========================================================================
		private void buttonClearReference_Click(object sender, System.EventArgs e)
		{
			menuItemCloseRef_Click(sender, e);
		}
		// ===========================================================================
		private void buttonSubtractBackground_Click(object sender, System.EventArgs e)
		{
			menuItemSubtractBackgroundSpectrum_Click(sender, e);
		}
		// ===========================================================================
		private void buttonPrimaryUp_Click(object sender, System.EventArgs e)
		{
			// Stepping past the last spectrum wraps to the first, so the index always stays within
			// 0 to nPrimarySpectra - 1.
			int primaryIndex = MCAIOx.Spectrum_IO.PrimarySpectrumIndex + 1;
			if (primaryIndex > MCAIOx.Spectrum_IO.nPrimarySpectra - 1)
			{
				primaryIndex = 0;
			}
			MCAIOx.Spectrum_IO.PrimarySpectrumIndex = primaryIndex;
			// The text box shows a 1-based position, so index 0 reads as "1 of N".
			textBoxPrimarySpectrum.Text =
				(primaryIndex + 1).ToString() + " of " + MCAIOx.Spectrum_IO.nPrimarySpectra.ToString();

			PrepareData(string.Empty, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
		}
		// ===========================================================================
		private void buttonPrimaryDn_Click(object sender, System.EventArgs e)
		{
			// Stepping below the first spectrum wraps to the last one.
			int primaryIndex = MCAIOx.Spectrum_IO.PrimarySpectrumIndex - 1;
			if (primaryIndex < 0)
			{
				primaryIndex = MCAIOx.Spectrum_IO.nPrimarySpectra - 1;
			}
			MCAIOx.Spectrum_IO.PrimarySpectrumIndex = primaryIndex;
			textBoxPrimarySpectrum.Text =
				(primaryIndex + 1).ToString() + " of " + MCAIOx.Spectrum_IO.nPrimarySpectra.ToString();

			PrepareData(string.Empty, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
		}
		// ==========================================================================
		private void buttonShowCalibrationLines_Click(object sender, EventArgs e)
		{
			// The button caption holds the show/hide state. The new caption is the state
			// Plot_Spectrum draws.
			if (buttonShowCalibrationLines.Text == "Show Lines")
			{
				buttonShowCalibrationLines.Text = "Hide Lines";

				// The AutoCal button is offered only for these source sets. AutoCal reads six
				// calibration entries by position.
				if ((comboBoxCalibrationSources.Text.Contains("K-40, Th-232")) ||
					(comboBoxCalibrationSources.Text.Contains("Am-241, Cs-137")) ||
					(comboBoxCalibrationSources.Text.Contains("Co-60")) ||
					(comboBoxCalibrationSources.Text.Contains("Y-88")) ||
					(comboBoxCalibrationSources.Text.Contains("Ba-133")) ||
					(comboBoxCalibrationSources.Text.Contains("Eu-152")) ||
					(comboBoxCalibrationSources.Text.Contains("Bi-207")))
				{
					buttonAutoCal.Visible = true;
				}
			}
			else
			{
				buttonShowCalibrationLines.Text = "Show Lines";
				buttonAutoCal.Visible = false;
			}

			// Redrawing only matters when there are calibration lines to show or hide.
			if (calibrationPeakList.Count > 0)
			{
				Plot_Spectrum();
			}
		}
		// ==========================================================================
		private void buttonShowIsotopeLines_Click(object sender, EventArgs e)
		{
			if (buttonShowIsotopeLines.Text == "Show Lines")
			{
				buttonShowIsotopeLines.Text = "Hide Lines";
			}
			else
			{
				buttonShowIsotopeLines.Text = "Show Lines";
			}

			if (isotopePeakList.Count > 0)
			{
				Plot_Spectrum();
			}
		}
		// ==========================================================================
		// Automatic Energy Calibration button = AutoCal...
		private void buttonAutoCal_Click(object sender, EventArgs e)
		{

			// Entries 0 and 2 bound a channel search window. The channel with the most counts in
			// it is taken as the position of the energy in entry 1.
			int ch = (int)Utils.EnergyToChannel(primaryData, calibrationPeakList[0]);
			int ch2 = (int)Utils.EnergyToChannel(primaryData, calibrationPeakList[2]);
			int ch1 = Utils.MaximumValueChannel(ch, ch2, primaryData.specData);

			// Entries 3 and 5 bound the second window, for the energy in entry 4.
			ch = (int)Utils.EnergyToChannel(primaryData, calibrationPeakList[3]);
			ch2 = (int)Utils.EnergyToChannel(primaryData, calibrationPeakList[5]);
			int ch3 = Utils.MaximumValueChannel(ch, ch2, primaryData.specData);

			// This is a two-point linear fit, so the quadratic term is cleared. For example, entry
			// 1 = 662 keV at channel 300 and entry 4 = 1461 keV at channel 700 give a gain of 799
			// / 400 = 1.9975 keV per channel and a zero of 1461 - 700 * 1.9975 = 62.75 keV. The
			// two maxima must fall in different channels for the gain to be finite.
			primaryData.fEQuad = 0.0f;
			primaryData.fEGain = (calibrationPeakList[4] - calibrationPeakList[1]) / (ch3 - ch1);
			primaryData.fEZero = calibrationPeakList[4] - ch3 * primaryData.fEGain;

			updateEnergyCalibrationDisplay();

			// The scroll bars are set to stand for the fitted zero (tenths of keV, clamped to the
			// bar) and gain (1000 times the new initialGain), so a later scroll starts from the
			// fitted values instead of snapping back to the old ones.
			hScrollBarZero.Value = Math.Max(Math.Min((int)(primaryData.fEZero * 10), hScrollBarZero.Maximum), hScrollBarZero.Minimum);
			initialGain = primaryData.fEGain;
			hScrollBarGain.Value = 1000;
			Plot_Spectrum();
		}
		// ================================================================
		// Drag and drop...
		private void Object_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				// Only file drops are accepted. Text and any other dragged data get no drop
				// effect.
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
					e.Effect = DragDropEffects.Copy;
				else if (e.Data.GetDataPresent(DataFormats.Text))
					e.Effect = DragDropEffects.None;
				else if (e.Data.GetDataPresent(DataFormats.StringFormat))
					e.Effect = DragDropEffects.None;
				else e.Effect = DragDropEffects.None;
			}
			catch (Exception DragframeEx)
			{
				MessageBox.Show(DragframeEx.Message, "DragEnter error");
			}
		}
		// ================================================================
		private void panelSpectrum_DragDrop(object sender, DragEventArgs e)
		{
			string s;
			// Only the first dropped file is opened. The loop breaks after one pass.
			string[] formats = (string[])e.Data.GetData(DataFormats.FileDrop);
			for (int i = 0; i < formats.Length; i++)
			{
				s = formats[i];
				openFileNow(s, MCAIOx.Spectrum_IO.SpectrumType.spectrum);
				break;
			}
		}
		// ===========================================================================
		private void panelBackground_DragDrop(object sender, DragEventArgs e)
		{
			string s;
			string[] formats = (string[])e.Data.GetData(DataFormats.FileDrop);
			for (int i = 0; i < formats.Length; i++)
			{
				s = formats[i];
				// A background file is opened only while its menu item is enabled.
				if (menuItemOpenBkg.Enabled)
				{
					openFileNow(s, MCAIOx.Spectrum_IO.SpectrumType.background);
				}
				break;
			}
		}

		// =========================================================================== 
		private void panelReference_DragDrop(object sender, DragEventArgs e)
		{
			string s;
			string[] formats = (string[])e.Data.GetData(DataFormats.FileDrop);
			for (int i = 0; i < formats.Length; i++)
			{
				s = formats[i];
				if (menuItemOpenBkg.Enabled)
				{
					openFileNow(s, MCAIOx.Spectrum_IO.SpectrumType.reference);
				}
				break;
			}
		}
		// ===========================================================================
		private void hScrollBarZero_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The bar works in tenths of a unit, so a value of 250 sets the zero offset to 25.00.
			float value = e.NewValue / 10.0f;
			primaryData.fEZero = value;
			textBoxZero.Text = primaryData.fEZero.ToString("0.00");
			Plot_Spectrum();
		}
		// ===========================================================================
		private void hScrollBarGain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The bar scales the gain relative to initialGain, with 1000 meaning unchanged. For
			// example, 1100 gives 1.1 * initialGain.
			float value = e.NewValue / 1000.0f;
			primaryData.fEGain = value * initialGain;
			updateEnergyCalibrationDisplay();
			Plot_Spectrum();
		}
		// ===========================================================================
		private void vScrollBarGlobalMax_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			double exponent = e.NewValue;
			// The scale is exponential, so each step changes the plot height by the same ratio. A
			// value of 100 multiplies Ymax by e (about 2.718), and 0 leaves it at 1.
			globalMaxMultiplier = Math.Exp(exponent / 100.0f);

			Plot_Spectrum();
		}
		// ===========================================================================
		private void vScrollBarOffset_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			double exponent = e.NewValue;
			// The negative exponent shrinks the reference as the bar value rises. A value of 100
			// gives a factor of about 0.36788.
			referenceOffsetMultiplier = Math.Exp((-exponent / 100.0f));
			panelReferenceMultiplyer.Text = referenceOffsetMultiplier.ToString("0.00000");
			Plot_Spectrum();
		}
		// ==========================================================================
		private void comboBoxCalibrationSources_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DEBUG_PRINT) Console.WriteLine("comboBoxCalibrationSources_SelectedIndexChanged...");

			calibrationPeakList.Clear();
			calibrationYieldList.Clear();
			int selIndex = comboBoxCalibrationSources.SelectedIndex;
			// Index 0 means no source is selected. This leaves the peak and yield lists empty, and
			// entry selIndex - 1 holds the lines for the item at selIndex.
			if (selIndex > 0)
			{
				List<string> lines = calibrationEnergyLines[selIndex - 1];
				foreach (String s in lines)
				{
					// Each line is an energy, optionally followed by a space and a yield tag. The
					// tag is stored upper-cased. A bare energy gets the tag "S".
					int valueEndIndex = s.IndexOf(" ");
					if (valueEndIndex > 0)
					{
						calibrationPeakList.Add(Parse(s.Substring(0, valueEndIndex)));
						calibrationYieldList.Add(s.Substring(valueEndIndex).Trim().ToUpper());
					}
					else
					{
						calibrationPeakList.Add(Parse(s));
						calibrationYieldList.Add("S");
					}
				}
			}

			if (updatePlot) Plot_Spectrum();
		}
		// ==========================================================================
		private void comboBoxIsotopeSources_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DEBUG_PRINT) Console.WriteLine("comboBoxIsotopeSources_SelectedIndexChanged...");
			isotopePeakList.Clear();
			isotopeYieldList.Clear();
			int selIndex = comboBoxIsotopeSources.SelectedIndex;

			string ipLines = comboBoxIsotopeSources.Items[selIndex].ToString();
			// Items starting with "-" are separators and load no lines.
			if (ipLines.Trim().StartsWith("-"))
			{
			}
			else
			{
				// The group index counts only the non-separator items above the selection. This
				// keeps it aligned with isotopeEnergyLines even though separators are interleaved.
				// A result of 0 loads nothing.
				int eGroupIndex = 0;
				for (int i = 0; i < selIndex; i++)
				{
					string listItem = comboBoxIsotopeSources.Items[i].ToString().Trim();
					if (listItem == ipLines) break;
					if (!listItem.StartsWith("-"))
					{
						eGroupIndex++;
					}
				}

				if (eGroupIndex > 0)
				{
					List<string> lines = isotopeEnergyLines[eGroupIndex - 1];
					foreach (String s in lines)
					{
						int valueEndIndex = s.IndexOf(" ");
						if (valueEndIndex > 0)
						{
							isotopePeakList.Add(Parse(s.Substring(0, valueEndIndex)));
							isotopeYieldList.Add(s.Substring(valueEndIndex).Trim().ToUpper());
						}
						else
						{
							isotopePeakList.Add(Parse(s));
							isotopeYieldList.Add("S");
						}
					}
				}
				Plot_Spectrum();
			}
		}
		// ==========================================================================           
		private float Parse(String s)
		{
			// Text that does not parse yields 0 rather than an exception. The line files are
			// written with a dot decimal separator, whatever the locale.
			float val;
			float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val);
			return val;
		}
		// ==========================================================================                  

		private void Plot_Spectrum()
		{
			if (DEBUG_PRINT)
				Console.WriteLine("PlotSpectrum...");

			// PRIMARY SPECTRUM ---------------------------------

			if (menuItemXaxisChannels.Checked) X_Axis_Channels = true;
			else X_Axis_Channels = false;

			try
			{
				// With no primary data loaded, 1024 channels are assumed so the plot arrays still
				// have a size.
				int primaryChannels = primaryData.nChannels > 0 ? primaryData.nChannels : 1024;
				int backgroundChannels = backgroundData.nChannels;
				int referenceChannels = referenceData.nChannels;
				primaryXplotData = new float[primaryChannels];
				backgroundXplotData = new float[backgroundChannels];
				referenceXplotData = new float[referenceChannels];
				primaryYplotData = new float[primaryChannels];
				backgroundYplotData = new float[backgroundChannels];
				referenceYplotData = new float[referenceChannels];

				Xmin = 1.0f;
				XmaxE = 1.0f;
				XmaxCh = 1.0f;
				// Ymin starts high and Ymax at zero, so the first plotted value replaces both.
				Ymin = 666;
				Ymax = 0;
				int maxChannel = Math.Max(primaryChannels, backgroundChannels);
				float cps = 0;
				// The loop runs to the longest of the three spectra. Each dataset is filled only
				// while i is below its own channel count.
				for (int i = 0; i < Math.Max(maxChannel, referenceChannels); i++)
				{
					if (i < primaryChannels)
					{
						if (X_Axis_Channels)
						{
							primaryXplotData[i] = i;
						}
						else
						{
							primaryXplotData[i] = currentEnergy(i);
						}
					}

					if (i < backgroundChannels)
					{
						if (X_Axis_Channels)
						{
							backgroundXplotData[i] = i;
						}
						else
						{
							backgroundXplotData[i] = backgroundData.fEZero + backgroundData.fEGain * i + backgroundData.fEQuad * i * i;
						}
					}

					if (i < referenceChannels)
					{
						if (X_Axis_Channels)
						{
							referenceXplotData[i] = i;
						}
						else
						{
							referenceXplotData[i] = referenceData.fEZero + referenceData.fEGain * i + referenceData.fEQuad * i * i;
						}
					}

					// ------------------------------------------------------------
					// COUNTS (or semi-log plot) PROCESSING...
					if (i < primaryChannels)
					{
						if (menuItemSubtractBackgroundSpectrum.Checked)
						{
							// With a semi-log axis, values are floored at a small positive number
							// so zero and negative counts can be plotted on the log scale.
							primaryYplotData[i] = Math.Max(primaryNetdata[i], (menuItemSemiLog.Checked) ? 0.100123f : 0);
						}
						else
						{
							primaryYplotData[i] = Math.Max(primaryData.specData[i], (menuItemSemiLog.Checked) ? 0.100123f : 0);
						}

						// Channels 0 and 1 are left out of the count total.
						if (i > 1)
						{
							cps += primaryData.specData[i];
						}
					}

					if (i < backgroundChannels)
					{
						// A multiplier of zero or less means the background is drawn unscaled.
						if (backgroundMultiplier > 0)
						{
							backgroundYplotData[i] = backgroundData.specData[i] * backgroundMultiplier;
						}
						else
						{
							backgroundYplotData[i] = backgroundData.specData[i];
						}
					}

					if (i < primaryChannels)
						if (averageContinuumData != null && averageContinuumData.GetLength(0) == primaryChannels)
							averageContinuumData[i] = Math.Max(averageContinuumData[i],
								(menuItemSemiLog.Checked) ? 0.100123f : 0);

					if (i < referenceChannels)
					{
						referenceYplotData[i] = referenceData.specData[i] * referenceMultiplier * (float)referenceOffsetMultiplier;
					}

					if (i < primaryChannels)
					{
						// YMIN and YMAX values to avoid including 0 bins in plot...
						if (i > 0 && primaryYplotData[i] < Ymin)
						{
							Ymin = primaryYplotData[i];
						}

						if (i > 0 && primaryYplotData[i] > Ymax)
						{
							Ymax = primaryYplotData[i];
						}
					}

					if (i < backgroundChannels)
					{
						if (backgroundYplotData[i] <= 0)
						{
							backgroundYplotData[i] = (menuItemSemiLog.Checked) ? 0.100123f : 0;
						}

						// YMIN and YMAX values to avoid including 0 bins in plot...
						if (i > 0 && backgroundYplotData[i] < Ymin)
						{
							Ymin = backgroundYplotData[i];
						}

						if (i > 0 && backgroundYplotData[i] > Ymax)
						{
							Ymax = backgroundYplotData[i];
						}
					}

					if (i < referenceChannels)
					{
						if (referenceYplotData[i] <= 0)
						{
							referenceYplotData[i] = (menuItemSemiLog.Checked) ? 0.100123f : 0;
						}

						// YMIN and YMAX values to avoid including 0 bins in plot...
						if (i > 0 && referenceYplotData[i] < Ymin)
						{
							Ymin = referenceYplotData[i];
						}

						if (i > 0 && referenceYplotData[i] > Ymax)
						{
							Ymax = referenceYplotData[i];
						}
					}
				}

				// The summed counts are divided by live time to give counts per second.
				cps /= primaryData.fLiveTime;
                panelCPS.Text = cps.ToString("0.0");

				// The headroom is doubled and then scaled by the scroll bar. The 0.2 floor keeps
				// the axis usable when every count is zero.
				Ymax *= (float)(globalMaxMultiplier * 2.0);
				Ymax = Math.Max(0.2f, Ymax);
				// The X limits follow the primary spectrum's own channel count, not the 1024
				// assumed above.
				XmaxCh = primaryData.nChannels;
				XmaxE = currentEnergy(XmaxCh);

				Draw_Plot();
			}
			catch (NullReferenceException)
			{
				Console.WriteLine("POOP"); // primaryData is probably null
			}
			catch (Exception ex)
			{
				Err.HandleException("frm_SpectrumViewer.plot_spectrum", ex);
			}
		}
	}
}
