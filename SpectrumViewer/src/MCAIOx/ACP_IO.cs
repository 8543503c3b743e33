/*
 * Reads and writes the XCS400 .std text spectrum format, where each section is a '$KEYWORD:' line
 * followed by its value lines. Read fills one slot of the shared Spectrum_IO.st_DataArray; a
 * primary load allocates the whole array first, so a background or reference read depends on an
 * earlier primary read. While reading, message holds the keyword of the section being parsed, so
 * an exception is reported against that section. A non-positive energy gain is replaced by a
 * default 3000 keV span. Write emits the same sections in a fixed order, with counts eight per
 * row, in the layout Read parses.
 */
using System;
using System.IO;

namespace MCAIOx {
    /// <summary>
    /// static class containing the functions to read and write acp .std files
    /// </summary>
    internal static class ACP_IO {
        /// <summary>
        /// Line separator used only to build the multi-line no-calibration warning in Read.
        /// </summary>
        private static string newLine = Environment.NewLine;

        /// <summary>
        /// Reads an XCS400 *.std file into an ST_DATA structure
        /// </summary>
        /// <param name="fileName">file path to .std file</param>
        /// <param name="spectrumType"></param>
        /// <param name="message"></param>
        /// <returns>Returns true if successful, false otherwise</returns>
        internal static bool Read(String fileName, Spectrum_IO.SpectrumType spectrumType, out String message) {
            // Slot filled by this read. It stays 0, the primary slot, for a primary spectrum, and
            // is set to the background or reference index otherwise.
            int j = 0;
            message = String.Empty;
            try {
                // A primary read allocates the primary, background and reference slots, as the
                // other readers do; a background or reference read fills its own slot.
                if (spectrumType == Spectrum_IO.SpectrumType.spectrum) {
                    Spectrum_IO.nPrimarySpectra = 1;
                    // One primary slot plus two more for background and reference, at the indices
                    // Spectrum_IO defines. Because a new array replaces the old one, any
                    // background or reference loaded earlier is dropped.
                    Spectrum_IO.st_DataArray = new ST_DATA[Spectrum_IO.nPrimarySpectra + 2];
                    Spectrum_IO.st_DataArray[Spectrum_IO.BackgroundSpectrumIndex] = new ST_DATA();
                    Spectrum_IO.st_DataArray[Spectrum_IO.ReferenceSpectrumIndex] = new ST_DATA();
                } else {
                    // Any type other than background is treated as reference here. This indexes
                    // the existing array, so st_DataArray must already have been allocated by a
                    // primary read.
                    j = (spectrumType == Spectrum_IO.SpectrumType.background) ? Spectrum_IO.BackgroundSpectrumIndex : Spectrum_IO.ReferenceSpectrumIndex;
                }
                // The target slot gets a fresh structure, so fields whose sections are absent from
                // the file keep ST_DATA's defaults instead of values from a previous load.
                Spectrum_IO.st_DataArray[j] = new ST_DATA();
                using (StreamReader fileReader = new StreamReader(fileName)) {
                    while (!fileReader.EndOfStream) {
                        string s, s1;
                        string[] sl;
                        if ((s = fileReader.ReadLine().Trim()) == null) {
                            break;
                        }
                        // Lines are trimmed before matching, so indented keywords still match and
                        // whitespace-only lines count as empty. These blank lines, which Write
                        // places before every keyword, are skipped.
                        if (s.Length == 0) {
                            continue;
                        }
                        // Each keyword branch stores its keyword in message before reading, so an
                        // exception inside the branch is reported under that keyword. The value is
                        // always taken from the very next line, trimmed.
                        if (s == "$SAMPLE_TITLE:") {
                            message = "$SAMPLE_TITLE:";
                            Spectrum_IO.st_DataArray[j].szSampleTitle = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_DESC1:") {
                            message = "$SAMPLE_DESC1:";
                            Spectrum_IO.st_DataArray[j].szSampleDesc1 = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_DESC2:") {
                            message = "$SAMPLE_DESC2:";
                            Spectrum_IO.st_DataArray[j].szSampleDesc2 = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_DESC3:") {
                            message = "$SAMPLE_DESC3:";
                            Spectrum_IO.st_DataArray[j].szSampleDesc3 = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_DESC4:") {
                            message = "$SAMPLE_DESC4:";
                            Spectrum_IO.st_DataArray[j].szSampleDesc4 = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_IDENT:") {
                            message = "$SAMPLE_IDENT:";
                            Spectrum_IO.st_DataArray[j].szSampleIdent = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_TYPE:") {
                            message = "$SAMPLE_TYPE:";
                            Spectrum_IO.st_DataArray[j].szSampleType = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_GEOMETRY:") {
                            message = "$SAMPLE_GEOMETRY:";
                            Spectrum_IO.st_DataArray[j].szSampleGeometry = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_WEIGHT:") {
                            message = "$SAMPLE_WEIGHT:";
                            // Parsed with the current culture, the same culture Write formats
                            // with. A non-numeric line throws and ends the read with failure.
                            Spectrum_IO.st_DataArray[j].fSampleWeight = Convert.ToSingle(fileReader.ReadLine().Trim());
                            continue;
                        }
                        if (s == "$SAMPLE_UNITS:") {
                            message = "$SAMPLE_UNITS:";
                            Spectrum_IO.st_DataArray[j].szSampleUnits = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$SAMPLE_START:") {
                            message = "$SAMPLE_START:";
                            // A start date that StringToDate cannot parse is ignored and the field
                            // keeps its default. By contrast, a parse failure in $COUNT_DATE below
                            // aborts the whole read.
                            try {
                                Spectrum_IO.st_DataArray[j].stSampleStartTime = Spectrum_IO.StringToDate(fileReader.ReadLine().Trim());
                                continue;
                            } catch { continue; }
                        }
                        if (s == "$SAMPLE_STOP:") {
                            message = "$SAMPLE_STOP:";
                            // Same tolerance as $SAMPLE_START: a bad stop date is skipped without
                            // failing the read.
                            try {
                                Spectrum_IO.st_DataArray[j].stSampleStopTime = Spectrum_IO.StringToDate(fileReader.ReadLine().Trim());
                            } catch { continue; }
                            continue;
                        }
                        if (s == "$COUNT_DATE:") {
                            message = "$COUNT_DATE:";
                            // No local try here, so an unparseable acquisition date reaches the
                            // outer catch and Read returns false.
                            Spectrum_IO.st_DataArray[j].stAcqStartTime = Spectrum_IO.StringToDate(fileReader.ReadLine().Trim());
                            continue;
                        }
                        if (s == "$COUNT_TIMES:") {
                            message = "$COUNT_TIMES:";
                            // The value line holds live time and then real time, in the order
                            // Write puts them on one line.
                            s1 = fileReader.ReadLine();
                            sl = Spectrum_IO.ParseDelimitedString(s1, 2, false);
                            Spectrum_IO.st_DataArray[j].fLiveTime = Convert.ToSingle(sl[0]);
                            Spectrum_IO.st_DataArray[j].fRealTime = Convert.ToSingle(sl[1]);
                            continue;
                        }
                        if (s == "$ENERGY_CAL_DESCRIPTION:") {
                            message = "$ENERGY_CAL_DESCRIPTION:";
                            Spectrum_IO.st_DataArray[j].szEnergyCalDesc = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$ENERGY_CAL:") {
                            message = "$ENERGY_CAL:";
                            // Three coefficients in the order zero, gain and quadratic term, as
                            // Write emits them separated by two spaces.
                            s1 = fileReader.ReadLine();
                            sl = Spectrum_IO.ParseDelimitedString(s1, 3, false);
                            Spectrum_IO.st_DataArray[j].fEZero = Convert.ToSingle(sl[0]);
                            Spectrum_IO.st_DataArray[j].fEGain = Convert.ToSingle(sl[1]);
                            Spectrum_IO.st_DataArray[j].fEQuad = Convert.ToSingle(sl[2]);
                            continue;
                        }
                        if (s == "$CHANNEL_ENERGY_FWch_DATA:") {
                            message = "$CHANNEL_ENERGY_FWch_DATA:";
                            // A count line comes first, then that many rows of centroid, energy
                            // and FWHM. Each row fills index i of the three arrays already in
                            // ST_DATA, so the count must not exceed their length.
                            Spectrum_IO.st_DataArray[j].nFWpts = Convert.ToInt32(fileReader.ReadLine());
                            for (int i = 0; i < Spectrum_IO.st_DataArray[j].nFWpts; i++) {
                                s1 = fileReader.ReadLine();
                                sl = Spectrum_IO.ParseDelimitedString(s1, 3, false);
                                Spectrum_IO.st_DataArray[j].fCentroid[i] = Convert.ToSingle(sl[0]);
                                Spectrum_IO.st_DataArray[j].fEnergy[i] = Convert.ToSingle(sl[1]);
                                Spectrum_IO.st_DataArray[j].fFWHMc[i] = Convert.ToSingle(sl[2]);
                            }
                            continue;
                        }
                        if (s == "$DETECTOR_DESCRIPTION:") {
                            message = "$DETECTOR_DESCRIPTION:";
                            Spectrum_IO.st_DataArray[j].szDetectorDesc = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$FWHM_CAL:") {
                            message = "$FWHM_CAL:";
                            // The first line is the FWHM calibration type as an integer; the
                            // second holds the zero, slope and quadratic coefficients.
                            Spectrum_IO.st_DataArray[j].lFWtype = Convert.ToInt32(fileReader.ReadLine());
                            s1 = fileReader.ReadLine();
                            sl = Spectrum_IO.ParseDelimitedString(s1, 3, false);
                            Spectrum_IO.st_DataArray[j].fFWZero = Convert.ToSingle(sl[0]);
                            Spectrum_IO.st_DataArray[j].fFWSlope = Convert.ToSingle(sl[1]);
                            Spectrum_IO.st_DataArray[j].fFWQuad = Convert.ToSingle(sl[2]);
                            continue;
                        }
                        if (s == "$GEOMETRY_DESCRIPTION:") {
                            message = "$GEOMETRY_DESCRIPTION:";
                            Spectrum_IO.st_DataArray[j].szGeometryDesc = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$EFFICIENCY_CAL_DESCRIPTION:") {
                            message = "$EFFICIENCY_CAL_DESCRIPTION:";
                            Spectrum_IO.st_DataArray[j].szEffCalDesc = fileReader.ReadLine().Trim();
                            continue;
                        }
                        if (s == "$EFF_CAL_DATA:") {
                            message = "$EFF_CAL_DATA:";
                            // Same count-then-rows layout as the FWHM points, but each row holds
                            // an energy and its efficiency.
                            Spectrum_IO.st_DataArray[j].nEffprs = Convert.ToInt32(fileReader.ReadLine());
                            for (int i = 0; i < Spectrum_IO.st_DataArray[j].nEffprs; i++) {
                                s1 = fileReader.ReadLine();
                                sl = Spectrum_IO.ParseDelimitedString(s1, 2, false);
                                Spectrum_IO.st_DataArray[j].fEffEnergy[i] = Convert.ToSingle(sl[0]);
                                Spectrum_IO.st_DataArray[j].fEfficiency[i] = Convert.ToSingle(sl[1]);
                            }
                            continue;
                        }
                        if (s == "$CHANNEL_DATA:") {
                            message = "$CHANNEL_DATA:";
                            // The channel count line is followed by rows of nine fields: a leading
                            // channel label, which is skipped, and eight counts.
                            Spectrum_IO.st_DataArray[j].nChannels = Convert.ToInt32(fileReader.ReadLine());
                            // Only whole rows are read. For example, 1020 channels gives 127 rows,
                            // so channels 1016 to 1019 are not filled while nChannels still says
                            // 1020.
                            int n = Spectrum_IO.st_DataArray[j].nChannels / 8;
                            for (int i = 0; i < n; i++) {
                                s1 = fileReader.ReadLine();
                                sl = Spectrum_IO.ParseDelimitedString(s1, 9, false);
                                for (int k = 0; k < 8; k++) {
                                    // Row i, column k maps to channel i*8+k. For example, row 2,
                                    // column 3 is channel 19, taken from field 4 because field 0
                                    // is the label.
                                    int m = i * 8 + k;
                                    Spectrum_IO.st_DataArray[j].specData[m] = Convert.ToSingle(sl[k + 1]);
                                }
                            }
                            // Cleared after the channel data. When this section ends the file, as
                            // it does in Write's output, a successful read then returns no keyword
                            // text; the calibration check below may still set a warning.
                            message = "";
                            continue;
                        }
                    }
                }
            } catch (Exception e) {
                // Any failure is reported through Err.HandleException, including a missing file or
                // a badly formatted numeric line. Whatever was parsed before the failure stays in
                // the slot.
                Err.HandleException("STD_IO Read", e);
                // Appended to the section keyword already held in message, so the caller sees, for
                // example, '$ENERGY_CAL:' followed directly by the exception text.
                message += e.Message;
                return false;
            }
            // Runs only after a successful parse. A gain of zero or less is replaced by a linear
            // calibration that spreads 3000 keV across all channels.
            if (Spectrum_IO.st_DataArray[j].fEGain <= 0f) {
                Spectrum_IO.st_DataArray[j].fEZero = 0.0f;
                // For 1024 channels the gain becomes 3000/1024, about 2.93 keV per channel, which
                // puts the last channel near 3000 keV.
                Spectrum_IO.st_DataArray[j].fEGain = 3000.0f / (float)Spectrum_IO.st_DataArray[j].nChannels;
                Spectrum_IO.st_DataArray[j].fEQuad = 0.0f;
                // Overwrites any earlier message with a warning the caller can show; the read
                // still returns true.
                message = "WARNING: NO CALIBRATION FOUND IN FILE!" + newLine + newLine + "Setting calibration range to 3000 keV";
            }
            return true;
        }

        /// <summary>
        /// This function writes an ST_Data structure into an XCS400 *.std file
        /// </summary>
        /// <param name="fileName">file path where information will be written to</param>
        /// <param name="st_Data">a reference to the data structure containing the information to write out</param>
        /// <returns>Returns true if successful, false otherwise</returns>
        public static Boolean Write(String fileName, ref ST_DATA st_Data) {
            // Sections are written in a fixed order. Each keyword starts with '\n', so a blank
            // line separates it from the previous value, and Read skips that line.
            try {
                // A StreamWriter opened with only a path creates the file or overwrites an
                // existing one.
                using (StreamWriter fileWriter = new StreamWriter(fileName)) {
                    fileWriter.WriteLine("\n$SAMPLE_TITLE:");
                    fileWriter.WriteLine(st_Data.szSampleTitle);
                    fileWriter.WriteLine("\n$SAMPLE_DESC1:");
                    fileWriter.WriteLine(st_Data.szSampleDesc1);
                    fileWriter.WriteLine("\n$SAMPLE_DESC2:");
                    fileWriter.WriteLine(st_Data.szSampleDesc2);
                    fileWriter.WriteLine("\n$SAMPLE_DESC3:");
                    fileWriter.WriteLine(st_Data.szSampleDesc3);
                    fileWriter.WriteLine("\n$SAMPLE_DESC4:");
                    fileWriter.WriteLine(st_Data.szSampleDesc4);
                    fileWriter.WriteLine("\n$SAMPLE_IDENT:");
                    fileWriter.WriteLine(st_Data.szSampleIdent);
                    fileWriter.WriteLine("\n$SAMPLE_TYPE:");
                    fileWriter.WriteLine(st_Data.szSampleType);
                    fileWriter.WriteLine("\n$SAMPLE_GEOMETRY:");
                    fileWriter.WriteLine(st_Data.szSampleGeometry);
                    fileWriter.WriteLine("\n$SAMPLE_WEIGHT:");
                    // Numbers use the current culture's default formatting, which Convert.ToSingle
                    // in Read parses with the same culture.
                    fileWriter.WriteLine(st_Data.fSampleWeight.ToString());
                    fileWriter.WriteLine("\n$SAMPLE_UNITS:");
                    fileWriter.WriteLine(st_Data.szSampleUnits);
                    fileWriter.WriteLine("\n$SAMPLE_START:");
                    // Dates go through Spectrum_IO.DateToString, the counterpart of the
                    // StringToDate calls in Read.
                    fileWriter.WriteLine(Spectrum_IO.DateToString(st_Data.stSampleStartTime));
                    fileWriter.WriteLine("\n$SAMPLE_STOP:");
                    fileWriter.WriteLine(Spectrum_IO.DateToString(st_Data.stSampleStopTime));
                    fileWriter.WriteLine("\n$COUNT_DATE:");
                    fileWriter.WriteLine(Spectrum_IO.DateToString(st_Data.stAcqStartTime));
                    fileWriter.WriteLine("\n$COUNT_TIMES:");
                    // Live and real time share one space-separated line, matching the two-field
                    // split in Read.
                    String s1 = st_Data.fLiveTime.ToString() + " " + st_Data.fRealTime.ToString();
                    fileWriter.WriteLine(s1);
                    fileWriter.WriteLine("\n$ENERGY_CAL_DESCRIPTION:");
                    fileWriter.WriteLine(st_Data.szEnergyCalDesc);
                    fileWriter.WriteLine("\n$ENERGY_CAL:");
                    s1 = st_Data.fEZero.ToString() + "  " + st_Data.fEGain.ToString() + "  " + st_Data.fEQuad.ToString();
                    fileWriter.WriteLine(s1);
                    // The point list is written only when there is at least one point. Otherwise
                    // the section is absent, and Read leaves those fields at their defaults.
                    if (st_Data.nFWpts > 0) {
                        fileWriter.WriteLine("\n$CHANNEL_ENERGY_FWch_DATA:");
                        fileWriter.WriteLine(st_Data.nFWpts.ToString());
                        for (int i = 0; i < st_Data.nFWpts; i++) {
                            // Each value is rounded to two decimals, so finer precision in
                            // centroid, energy or FWHM is lost on a round trip.
                            fileWriter.WriteLine(st_Data.fCentroid[i].ToString("0.00") + "  " + st_Data.fEnergy[i].ToString("0.00") + "  " + st_Data.fFWHMc[i].ToString("0.00"));
                        }
                    }
                    fileWriter.WriteLine("\n$DETECTOR_DESCRIPTION:");
                    fileWriter.WriteLine(st_Data.szDetectorDesc);
                    fileWriter.WriteLine("\n$FWHM_CAL:");
                    // The type line and then the coefficient line, in the order Read's $FWHM_CAL
                    // branch expects.
                    fileWriter.WriteLine(st_Data.lFWtype.ToString());
                    s1 = st_Data.fFWZero.ToString() + " " + st_Data.fFWSlope.ToString() + " " + st_Data.fFWQuad.ToString();
                    fileWriter.WriteLine(s1);
                    fileWriter.WriteLine("\n$GEOMETRY_DESCRIPTION:");
                    fileWriter.WriteLine(st_Data.szGeometryDesc);
                    fileWriter.WriteLine("\n$EFFICIENCY_CAL_DESCRIPTION:");
                    fileWriter.WriteLine(st_Data.szEffCalDesc);
                    // Same rule as the FWHM points: the section is written only when there is at
                    // least one efficiency pair.
                    if (st_Data.nEffprs > 0) {
                        fileWriter.WriteLine("\n$EFF_CAL_DATA:");
                        fileWriter.WriteLine(st_Data.nEffprs.ToString());
                        for (int i = 0; i < st_Data.nEffprs; i++) {
                            fileWriter.WriteLine(st_Data.fEffEnergy[i].ToString() + "  " + st_Data.fEfficiency[i].ToString());
                        }
                    }
                    fileWriter.WriteLine("\n$CHANNEL_DATA:");
                    fileWriter.WriteLine(Convert.ToInt32(st_Data.nChannels).ToString());
                    String s2 = "";
                    int j = 0;
                    // Only full rows of eight are written, matching Read's nChannels / 8. Channels
                    // beyond the last multiple of eight are not written, although nChannels still
                    // counts them.
                    int kEnd = st_Data.nChannels / 8;
                    String[] countsArr = new String[8];
                    for (int k = 0; k < kEnd; k++) {
                        // The row label is the first channel of the row, padded to six characters;
                        // Read discards it as field 0.
                        String s3 = j.ToString().PadRight(6);
                        for (int i = 0; i < 8; i++) {
                            // Counts below 1e9 are rounded to whole numbers. Larger ones use
                            // scientific notation, so 1500000000 becomes 1.500E+09. Each field is
                            // padded to 11 characters.
                            if (st_Data.specData[j + i] < 1e9) {
                                countsArr[i] = st_Data.specData[j + i].ToString("0").PadRight(11);
                            } else {
                                countsArr[i] = st_Data.specData[j + i].ToString("0.000E+00").PadRight(11);
                            }
                        }
                        // The eight padded fields follow the label, so columns line up from row to
                        // row.
                        s2 = s3 + countsArr[0] + countsArr[1] + countsArr[2] + countsArr[3] + countsArr[4] + countsArr[5] + countsArr[6] + countsArr[7];
                        fileWriter.WriteLine(s2);
                        // Moves to the first channel of the next row.
                        j += 8;
                    }
                }
            } catch (Exception e) {
                // Any I/O or formatting error is reported and turned into a false return; no
                // message text reaches the caller.
                Err.HandleException("STD_IO Write", e);
                return false;
            }
            return (true);
        }
    }
}
