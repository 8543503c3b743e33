/*
 * Reads and writes Amptek PMCA text spectra: a header of 'KEY - value' lines, a <<CALIBRATION>>
 * block of channel/energy pairs, and a <<DATA>> block of one count per line ending at <<END>>.
 * Read stores into one slot of the shared Spectrum_IO.st_DataArray and allocates every slot on a
 * primary load. It fits the calibration pairs with LQFit and keeps whichever of the linear or
 * quadratic fit has the smaller chi-square. Write emits the same layout, deriving the calibration
 * pairs from a StandardEnergies table and the spectrum's own calibration.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

namespace MCAIOx {
    /// <summary>
    /// static class containing the functions to read and write Amptek MCA .amp files
    /// </summary>
    static class AmpTek_IO {
        /// <summary>
        /// Used only to build the no-calibration warning.
        /// </summary>
        static readonly string newLine = Environment.NewLine;
        /// <summary>
        /// Reads an Amptek *.amp file into an ST_DATA structure
        /// </summary>
        /// <param name="fileName">file path to .amp file</param>
        /// <param name="spectrumType"></param>
        /// <param name="message"></param>
        /// <returns>Returns true if successful, false otherwise</returns>
        internal static bool Read(String fileName, Spectrum_IO.SpectrumType spectrumType, out String message) {
            message = String.Empty;
            try {
                // Target slot; 0 for a primary spectrum, and also for any type other than the
                // three handled. Background and reference reads index the existing array, so a
                // primary read must have allocated it first.
                int j = 0;
                if (spectrumType == Spectrum_IO.SpectrumType.spectrum) {
                    Spectrum_IO.nPrimarySpectra = 1;
                    Spectrum_IO.st_DataArray = new ST_DATA[Spectrum_IO.nPrimarySpectra + 2];
                    // Unlike the .std reader, every slot is replaced here, so a new primary load
                    // clears any background and reference.
                    for (int i = 0; i < Spectrum_IO.nPrimarySpectra + 2; i++) {
                        Spectrum_IO.st_DataArray[i] = new ST_DATA();
                    }
                } else if (spectrumType == Spectrum_IO.SpectrumType.background) {
                    j = Spectrum_IO.BackgroundSpectrumIndex;
                } else if (spectrumType == Spectrum_IO.SpectrumType.reference) {
                    j = Spectrum_IO.ReferenceSpectrumIndex;
                }
                using (StreamReader fileReader = new StreamReader(fileName)) {
                    while (!fileReader.EndOfStream) {
                        string s;
                        // Each line is uppercased and trimmed before splitting, so keys match
                        // whatever their case, and the stored description comes out uppercase. In
                        // the 'LIVE_TIME - 12.5' form Write produces, field 0 is the key, field 1
                        // the dash and field 2 the value.
                        string[] parsedStr = Spectrum_IO.ParseDelimitedString(fileReader.ReadLine().ToUpper().Trim(), 0, false);
                        if (parsedStr[0] == "DESCRIPTION") {
                            if (parsedStr.Length >= 3) {
                                // The description may contain spaces, so every field after the
                                // dash is rejoined with single spaces. A line with nothing after
                                // the dash leaves the title unchanged.
                                Spectrum_IO.st_DataArray[j].szSampleTitle = string.Join(" ", parsedStr, 2, parsedStr.Length - 2);
                            }
                        } else if (parsedStr[0] == "LIVE_TIME") {
                            Spectrum_IO.st_DataArray[j].fLiveTime = Convert.ToSingle(parsedStr[2]);
                        } else if (parsedStr[0] == "REAL_TIME") {
                            Spectrum_IO.st_DataArray[j].fRealTime = Convert.ToSingle(parsedStr[2]);
                        } else if (parsedStr[0] == "START_TIME") {
                            // The start time is the date field and the time field rejoined, then
                            // parsed by StringToDate.
                            s = parsedStr[2] + " " + parsedStr[3];
                            Spectrum_IO.st_DataArray[j].stAcqStartTime = Spectrum_IO.StringToDate(s);
                        } else if (parsedStr[0] == "<<CALIBRATION>>") {
                            // Consumes the LABEL line so it is not parsed as a numeric pair.
                            fileReader.ReadLine();  //"LABEL - Channel" was causing errors
                            List<string> sl = new List<string>();
                            // Collects lines up to the next line starting with '<', normally
                            // <<DATA>>. Peek leaves that line unread, so the outer loop then
                            // handles it.
                            while (fileReader.Peek() != Convert.ToByte('<')) { //<<DATA>>
                                sl.Add(fileReader.ReadLine().Trim());
                            }
                            float[] energies = new float[sl.Count];
                            float[] channels = new float[sl.Count];
                            for (int i = 0; i < sl.Count; i++) {
                                // Each pair is a channel then an energy, the order Write emits.
                                parsedStr = Spectrum_IO.ParseDelimitedString(sl[i], 2, false);
                                channels[i] = Convert.ToSingle(parsedStr[0]);
                                energies[i] = Convert.ToSingle(parsedStr[1]);
                            }
                            LQFit.FitResults st_FitResult = new LQFit.FitResults();
                            LQFit.DoFit(channels, energies, ref st_FitResult);
                            // The linear fit wins only when its chi-square is strictly lower; on a
                            // tie the quadratic coefficients are kept.
                            if (st_FitResult.linearChiSq < st_FitResult.quadraticChiSq) {
                                Spectrum_IO.st_DataArray[j].fEZero = st_FitResult.linearZero;
                                Spectrum_IO.st_DataArray[j].fEGain = st_FitResult.linearSlope;
                                Spectrum_IO.st_DataArray[j].fEQuad = 0.0f;
                            } else {
                                Spectrum_IO.st_DataArray[j].fEZero = st_FitResult.quadraticZero;
                                Spectrum_IO.st_DataArray[j].fEGain = st_FitResult.quadraticSlope;
                                Spectrum_IO.st_DataArray[j].fEQuad = st_FitResult.quadraticQuad;
                            }
                        } else if (parsedStr[0] == "<<DATA>>") {
                            int iChan = 0;
                            s = fileReader.ReadLine();
                            // Compared without trimming or uppercasing, so the terminator must be
                            // exactly <<END>>. Each line before it is the next channel's count.
                            while (s != "<<END>>") {
                                Spectrum_IO.st_DataArray[j].specData[iChan++] = Convert.ToSingle(s);
                                s = fileReader.ReadLine();
                            }
                            // The channel count is the number of data lines; for example, 1024
                            // lines give nChannels 1024.
                            Spectrum_IO.st_DataArray[j].nChannels = iChan;
                        }
                    }
                }
                // Only a gain of exactly zero triggers the default, which spreads 3000 keV evenly
                // over the channels.
                if (Spectrum_IO.st_DataArray[j].fEGain == 0.0) {
                    Spectrum_IO.st_DataArray[j].fEZero = 0.0f;
                    Spectrum_IO.st_DataArray[j].fEGain = 3000.0f / (float)Spectrum_IO.st_DataArray[j].nChannels;
                    Spectrum_IO.st_DataArray[j].fEQuad = 0.0f;
                    message = "WARNING: NO CALIBRATION FOUND IN FILE!" + newLine + newLine + "Setting Setting calibration range to 3000 keV";
                }
            } catch (Exception e) {
                Err.HandleException("Amptek_IO Read-F- ", e);
                Debug.Print("Amptek_IO.Read-F- " + e.Message);
                // Replaces rather than appends, so the caller sees only the exception text.
                message = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function writes an ST_Data structure into an Amptek *.amp file
        /// </summary>
        /// <param name="fileName">file path where information will be written to</param>
        /// <param name="st_Data">a reference to the data structure containing the information to write out</param>
        /// <returns>Returns true if successful, false otherwise</returns>
        internal static bool Write(String fileName, ref ST_DATA st_Data) {
            try {
                using (StreamWriter fileWriter = new StreamWriter(fileName)) {
                    //write header
                    fileWriter.WriteLine("<<PMCA SPECTRUM>>");
                    fileWriter.WriteLine("TAG - " + st_Data.szSampleDesc1);
                    fileWriter.WriteLine("DESCRIPTION - " + st_Data.szSampleTitle);
                    // Gain, threshold, live mode and serial number are fixed values, not taken
                    // from st_Data. PRESET_TIME repeats the live time.
                    fileWriter.WriteLine("GAIN - 2");
                    fileWriter.WriteLine("THRESHOLD - 15");
                    fileWriter.WriteLine("LIVE_MODE - 0");
                    fileWriter.WriteLine("PRESET_TIME - " + st_Data.fLiveTime.ToString("0.0"));
                    fileWriter.WriteLine("LIVE_TIME - " + st_Data.fLiveTime.ToString("0.0"));
                    fileWriter.WriteLine("REAL_TIME - " + st_Data.fRealTime.ToString("0.0"));
                    fileWriter.WriteLine("START_TIME - " + Spectrum_IO.DateToString(st_Data.stAcqStartTime));
                    fileWriter.WriteLine("SERIAL_NUMBER - 1234");
                    //write calibration
                    fileWriter.WriteLine("<<CALIBRATION>>");
                    fileWriter.WriteLine("LABEL - Channel");
                    // Calibration rows come from the standard energy table and stop at the first
                    // energy above gain times channel count. For example, 2 keV per channel over
                    // 1024 channels stops above 2048 keV. The limit ignores the zero and quadratic
                    // terms.
                    StandardEnergies a = new StandardEnergies();
                    for (int i = 0; i < a.Energy.GetLength(0); i++) {
                        if (a.Energy[i] > (st_Data.fEGain * st_Data.nChannels)) {
                            break;
                        }
                        // The '0 ' format rounds the channel and appends the space that separates
                        // it from the rounded energy, giving rows such as '331 662'.
                        string s1 = Utils.EnergyToChannel(st_Data, a.Energy[i]).ToString("0 ");
                        string s2 = a.Energy[i].ToString("0");
                        fileWriter.WriteLine(s1 + s2);
                    }
                    //write data
                    fileWriter.WriteLine("<<DATA>>");
                    for (int i = 0; i < st_Data.nChannels; i++) {
                        // One count per line with default float formatting, matching the
                        // one-value-per-line parse in Read.
                        fileWriter.WriteLine(st_Data.specData[i]);
                    }
                    fileWriter.WriteLine("<<END>>");
                }
            } catch (Exception e) {
                // Errors are reported and mapped to a false return.
                Err.HandleException("AmpTek_IO Write-F- ", e);
                return false;
            }
            return true;
        }
    }
}
