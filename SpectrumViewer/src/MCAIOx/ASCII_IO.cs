/*
 * Loads a spectrum from a text file into one slot of the shared Spectrum_IO.st_DataArray, and
 * writes a spectrum back out as a header line followed by counts. Read picks the slot from the
 * spectrum type. It accepts three layouts: all channels on one line, a header of six or more
 * values followed by counts, or bare data lines whose count is the only or second value. It fills
 * fixed defaults for what the file lacks, rounds the channel count up to a power of two and sets a
 * 3000 keV calibration when none was read. Write's first line has the channel count, two times,
 * three energy coefficients and the title, matching Read's header layout.
 */
using System;
using NPlot;
using System.IO;
using System.Windows.Forms;

//////////////////
// ASCII_IO.cs  //
//////////////////

namespace MCAIOx
{
    static class ASCII_IO
    {
        /// <summary>
        /// On any exception, including an unparsable number or an index past the end of specData,
        /// Read returns false with the exception text in message. On success, message is empty
        /// unless the calibration warning was set.
        /// </summary>
        internal static bool Read(string fileName, Spectrum_IO.SpectrumType spectrumType, out string message)
        {
            message = String.Empty;
            int i = 0;
            try
            {
                int index = 0;
                // A primary spectrum replaces the whole array with three new entries and loads
                // into slot 0. Background and reference load into existing slots, so the array
                // must already hold them.
                if (spectrumType == Spectrum_IO.SpectrumType.spectrum)
                {
                    Spectrum_IO.nPrimarySpectra = 1;
                    Spectrum_IO.st_DataArray = new ST_DATA[Spectrum_IO.nPrimarySpectra+2];
                    for (int s = 0; s < Spectrum_IO.nPrimarySpectra+2; s++)
                    {
                        Spectrum_IO.st_DataArray[s] = new ST_DATA();
                    }
                }
                else if (spectrumType == Spectrum_IO.SpectrumType.background)
                {
                    index = Spectrum_IO.BackgroundSpectrumIndex;
                }
                else if (spectrumType == Spectrum_IO.SpectrumType.reference)
                {
                    index = Spectrum_IO.ReferenceSpectrumIndex;
                }
                // open file for reading
                using (StreamReader sr = new StreamReader(fileName))
                {
                    String line;
                    string[] fullStringArray;

                    // read first line
                    line = sr.ReadLine();
                    fullStringArray = Spectrum_IO.ParseDelimitedString(line, 0, false);

                    // More than 127 values on the first line are taken as the whole spectrum. The
                    // times get placeholders, nChannels becomes the field count, and fEGain = -1
                    // marks that no calibration was read.
                    if (fullStringArray.Length > 127)
                    {
                        for (i = 0; i < fullStringArray.Length; i++)
                        {
                            Spectrum_IO.st_DataArray[index].specData[i] = Convert.ToSingle(fullStringArray[i]);
                        }

                        Spectrum_IO.st_DataArray[index].fLiveTime = 666.6f;
                        Spectrum_IO.st_DataArray[index].fRealTime = 666.7f;
                        Spectrum_IO.st_DataArray[index].fEZero = 0;
                        Spectrum_IO.st_DataArray[index].fEGain = -1;
                        Spectrum_IO.st_DataArray[index].fEQuad = 0;
                        Spectrum_IO.st_DataArray[index].nChannels = i;
                    }
                    else if ( fullStringArray.Length >= 6)
                    {
                        Spectrum_IO.st_DataArray[index].nChannels = Convert.ToInt32(fullStringArray[0]);
                        Spectrum_IO.st_DataArray[index].fLiveTime = Convert.ToSingle(fullStringArray[1]);
                        Spectrum_IO.st_DataArray[index].fRealTime = Convert.ToSingle(fullStringArray[2]);
                        Spectrum_IO.st_DataArray[index].fEZero = Convert.ToSingle(fullStringArray[3]);
                        Spectrum_IO.st_DataArray[index].fEGain = Convert.ToSingle(fullStringArray[4]);
                        Spectrum_IO.st_DataArray[index].fEQuad = Convert.ToSingle(fullStringArray[5]);
                        if (fullStringArray.Length > 6)
                        {
                            Spectrum_IO.st_DataArray[index].szSampleTitle = String.Empty;
                            for (int j = 6; j < fullStringArray.Length; j++)
                            {
                                Spectrum_IO.st_DataArray[index].szSampleTitle += fullStringArray[j] + " ";
                            }
                        }
                    }
                    else
                    {
                        // first line contains data
                        // if the string array has one entry then the first column is a count channel
                        // if the string array has two entries then the first column is energy 
                        if (fullStringArray.Length == 1)
                        {
                            // i is still 0 here, so the first line's count goes to channel 0.
                            Spectrum_IO.st_DataArray[index].specData[i] = Convert.ToSingle(fullStringArray[0]);
                        }
                        else if (fullStringArray.Length == 2)
                        {
                            Spectrum_IO.st_DataArray[index].specData[i] = Convert.ToSingle(fullStringArray[1]);
                        }
                        i++;
                        Spectrum_IO.st_DataArray[index].fLiveTime = 666.6f;
                        Spectrum_IO.st_DataArray[index].fRealTime = 666.7f;
                        Spectrum_IO.st_DataArray[index].fEZero = 0;
                        Spectrum_IO.st_DataArray[index].fEGain = -1;
                        Spectrum_IO.st_DataArray[index].fEQuad = 0;
                        // -1 means the channel count is unknown, so the loop below reads to the
                        // end of the file.
                        Spectrum_IO.st_DataArray[index].nChannels = -1;
                    }
                    // Each later line gives one channel: a single value is the count, otherwise
                    // the second value is.
                    while (!sr.EndOfStream)
                    {

                        line = sr.ReadLine().Trim();

                        if (line == null)
                            break;

                        fullStringArray = Spectrum_IO.ParseDelimitedString(line, 1, false);

                        if (fullStringArray.Length == 1)
                        {
                            Spectrum_IO.st_DataArray[index].specData[i] = Convert.ToSingle(fullStringArray[0]);
                        }
                        else
                        {
                            Spectrum_IO.st_DataArray[index].specData[i] = Convert.ToSingle(fullStringArray[1]);
                        }

                        // After the loop, i is both the next write slot and the number of values
                        // read.
                        i++; // <<<<<< do not remove!!


                        // sometimes the ASCII file can have more lines than the designated number of channels, in this case
                        // stop reading...

                        if (Spectrum_IO.st_DataArray[index].nChannels > 0 && i >= Spectrum_IO.st_DataArray[index].nChannels)
                            break;
                    }
                    // This rounds up to a power of two of at least 256: 1000 values give i - 1 =
                    // 999 and 2^10 = 1024, while 200 values give 256.
                    int k = 8;
                    while (Math.Pow(2, k) < i-1)
                        k++;

                    Spectrum_IO.st_DataArray[index].nChannels = Convert.ToInt32(Math.Pow(2, k));

                    // No layout carries peak-width or detector data, so fixed defaults are set.
                    Spectrum_IO.st_DataArray[index].lFWtype = 1;
                    Spectrum_IO.st_DataArray[index].fFWZero = 1;
                    Spectrum_IO.st_DataArray[index].fFWSlope = 0.01f;
                    Spectrum_IO.st_DataArray[index].fFWQuad = 0;
                    Spectrum_IO.st_DataArray[index].fFWCubic = 0;
                    Spectrum_IO.st_DataArray[index].fFWPower = 1;
                    Spectrum_IO.st_DataArray[index].szDetectorDesc = "No detector description available";
                    if (fullStringArray.Length == 6)
                    {
                        Spectrum_IO.st_DataArray[index].szSampleTitle = "No sample description available";
                    }
                }

                // A header that stores -1 as its gain also lands here. 3000 / nChannels spreads
                // the spectrum over 3000 keV, e.g. about 2.93 keV per channel for 1024 channels.
                if (Spectrum_IO.st_DataArray[index].fEGain == -1)
                {
                    /* no energy calibration was found when reading in the file. We need to initialize
                     * a few values so that the energy mapping routine can work
                     */
                    Spectrum_IO.st_DataArray[index].fEZero = 0;
                    Spectrum_IO.st_DataArray[index].fEGain = 3000f / Spectrum_IO.st_DataArray[index].nChannels;
                    Spectrum_IO.st_DataArray[index].fEQuad = 0;
                    message = "WARNING: NO CALIBRATION FOUND IN FILE!" + newLine + newLine +
                        "Setting calibration range to 3000 keV";
                }

                return (true);
}
            catch (Exception e)
            {
                // The exception is reported, and the caller still gets false and its text.
                Err.HandleException("ASCII_IO.Read",e);
                message = e.Message;
                return (false);
            }
        }
        /// <summary>
        /// Writes nChannels data lines: cols = 1 writes counts only, and any other value adds a
        /// 0-based channel index column. Any exception is reported and false is returned.
        /// </summary>
        public static bool Write(string fileName, int cols, ref ST_DATA st_Data)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    // The numbers use current-culture formatting, and Read's Convert calls parse
                    // with the current culture, so a file reads back only under the same number
                    // format.
                    String line = st_Data.nChannels.ToString() + "\t" +
                        st_Data.fLiveTime.ToString() + "\t" +
                        st_Data.fRealTime.ToString() + "\t" +
                        st_Data.fEZero.ToString() + "\t" +
                        st_Data.fEGain.ToString() + "\t" +
                        st_Data.fEQuad.ToString() + "\t" +
                        st_Data.szSampleTitle;
                    sw.WriteLine(line);
                    for (int i = 0; i < st_Data.nChannels; i++)
                    {
                        if (cols == 1)
                        {
                            sw.WriteLine(st_Data.specData[i].ToString().PadLeft(12));
                        }
                        else
                        {
                            sw.WriteLine(i.ToString().PadLeft(7) + "\t" + st_Data.specData[i].ToString().PadLeft(12));
                        }
                    }
                    sw.Close();
                }
                return (true);
            }
            catch (Exception e)
            {
                Err.HandleException("ASCII_IO.Write",e);
                return (false);
            }
        } //Write

        /// <summary>
        /// This is the line break used in Read's calibration warning.
        /// </summary>
        static string newLine = System.Environment.NewLine;

    }
}
