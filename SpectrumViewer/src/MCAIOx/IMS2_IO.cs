/*
 * Reads and writes gamma spectra in the IMS2.0 text format, filling or dumping entries of the
 * shared static Spectrum_IO.st_DataArray. Read walks the file line by line and dispatches on the
 * first word of each uppercased line to one handler per #-section. Handlers that consume rows up
 * to the next section header hand that header back to the dispatcher instead of reading a new
 * line. Calibration sections become coefficients by fitting the listed points with LQFit or
 * POLYFIT, and a missing energy calibration is replaced by a default. Write emits the same
 * sections in a fixed order, in the layout Read parses, and regenerates energy and resolution
 * points from coefficients when no stored points exist.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MCAIOx
{
    /// <summary>
    /// Holds no state of its own apart from the newline string; results go into Spectrum_IO's
    /// static fields or into the caller's file.
    /// </summary>
    internal static class IMS2_IO
    {
        /// <summary>
        /// Used only to build the warning text that Read returns; Write relies on WriteLine for its
        /// own line endings.
        /// </summary>
        private static readonly string newLine = Environment.NewLine;

        //////////////////////////////////////////////////////////////////////
        //		 NAME:		Read	
        //		 DESC:      Read an IMS2.0 file
        //											   
        /////////////////////////////////////////////////////////////////////
        internal static bool Read(string fileName, Spectrum_IO.SpectrumType spectrumType, out string message)
        {
            // Stays empty unless the default calibration is applied or an exception is caught; the
            // return value tells the two apart, true for the warning and false for the error.
            message = string.Empty;

            try
            {
                // Index into Spectrum_IO.st_DataArray that every section handler writes to; it
                // stays 0 for a primary spectrum and for any spectrumType not listed below.
                int spectrumIndex = 0;

                if (spectrumType == Spectrum_IO.SpectrumType.spectrum)
                {
                    Spectrum_IO.nPrimarySpectra = 1;
                    // Reading a primary spectrum discards all previously loaded entries: the array
                    // is rebuilt with nPrimarySpectra + 2 = 3 fresh ST_DATA entries.
                    Spectrum_IO.st_DataArray = new ST_DATA[Spectrum_IO.nPrimarySpectra + 2];

                    for (int ii = 0; ii < (Spectrum_IO.nPrimarySpectra + 2); ii++)
                    {
                        Spectrum_IO.st_DataArray[ii] = new ST_DATA();
                    }
                }
                else if (spectrumType == Spectrum_IO.SpectrumType.background)
                {
                    // Background and reference reads reuse the existing array without clearing the
                    // slot, so a primary spectrum must have been read first to allocate it, and
                    // fields absent from the file keep their earlier values.
                    spectrumIndex = Spectrum_IO.BackgroundSpectrumIndex;
                }
                else if (spectrumType == Spectrum_IO.SpectrumType.reference)
                {
                    spectrumIndex = Spectrum_IO.ReferenceSpectrumIndex;
                }

                // Set only by a STOP line; reaching end of file also ends the loop.
                bool done = false;

                // Disposing the reader at the end of the using block closes the file even when a
                // handler throws.
                using (StreamReader srFile = new StreamReader(fileName))
                {
                    while (!done && !srFile.EndOfStream)
                    {
                        // Each dispatched line is uppercased and trimmed so section names match
                        // regardless of case, e.g. #g_Energy becomes #G_ENERGY; EndOfStream was
                        // checked just before, so a line is available here.
                        string str_S = srFile.ReadLine().ToUpper().Trim();

                        if (str_S.Length == 0) { continue; }

                        // Dispatch loop: a handler that ends with break returns to the outer loop,
                        // which reads a fresh line; one that ends with continue has already read
                        // the next section header into str_S and re-dispatches it here, so that
                        // header is not lost.
                        while (true)
                        {
                            // szWords[0] is the first field as split by ParseDelimitedString;
                            // every check below compares only that field, except the BEGIN check,
                            // which needs the whole two-word line.
                            string[] szWords = Spectrum_IO.ParseDelimitedString(str_S);

                            if (szWords[0] == "STOP") { done = true; break; }  // Did we hit the end of the spectrum ?

                            if (str_S == "BEGIN IMS2.0")
                            {
                                // The next three lines are taken as message type, message ID and
                                // data type, each whole line kept as Write writes it back.
                                str_S = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2MessageType = str_S;

                                str_S = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2MessageID = str_S;

                                str_S = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2DataType = str_S;

                                // The continue re-dispatches the data-type line, which matches no
                                // section and reaches the final break, so the outer loop moves on
                                // to the next line.
                                continue;
                            }

                            if (szWords[0] == "#HEADER")
                            {
                                // Four lines after the marker are taken by position, in the order
                                // Write emits them; the number after #Header is not checked.
                                Spectrum_IO.st_DataArray[spectrumIndex].szSampleTitle = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2SampleRefID = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2MeasurementIdentifications = srFile.ReadLine();
                                Spectrum_IO.st_DataArray[spectrumIndex].IMS2TransmitDatetimes = srFile.ReadLine();
                                break;
                            }

                            if (szWords[0] == "#COMMENT")
                            {
                                // Counts comment lines so the first four land in szSampleDesc1 to
                                // szSampleDesc4; a fifth or later line matches no case and is
                                // dropped.
                                int ncomments = 1;

                                // Comment lines are stored as read, without uppercasing, so
                                // descriptions keep their case; an empty line does not start with
                                // '#' and is stored as a description too.
                                str_S = srFile.ReadLine();

                                while (!str_S.StartsWith("#"))
                                {
                                    switch (ncomments)
                                    {
                                        case 1:
                                            Spectrum_IO.st_DataArray[spectrumIndex].szSampleDesc1 = str_S;
                                            break;
                                        case 2:
                                            Spectrum_IO.st_DataArray[spectrumIndex].szSampleDesc2 = str_S;
                                            break;
                                        case 3:
                                            Spectrum_IO.st_DataArray[spectrumIndex].szSampleDesc3 = str_S;
                                            break;
                                        case 4:
                                            Spectrum_IO.st_DataArray[spectrumIndex].szSampleDesc4 = str_S;
                                            break;
                                    }
                                    ncomments++;
                                    str_S = srFile.ReadLine();
                                }

                                // The line that ended the comment block is the next section
                                // header; it is uppercased to match the dispatcher's convention
                                // before continue re-dispatches it.
                                str_S = str_S.ToUpper();

                                continue;
                            }

                            if (szWords[0] == "#COLLECTION")
                            {
                                // Collection data is one line of space-separated fields: start
                                // date, start time, stop date, stop time and sample weight, as
                                // Write produces them.
                                String strCollection = srFile.ReadLine();
                                szWords = strCollection.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                string sampleStartDate = szWords[0];
                                // Date fields are split on '/' and ':' and taken as year, month,
                                // day, the argument order of the DateTime constructor; e.g.
                                // 2016/05/17 gives 2016, 5, 17.
                                string[] sampleStartDateElements = sampleStartDate.Split(new char[] { '/', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                                string sampleStartTime = szWords[1];
                                // The time split also breaks on '.', so 14:33:10.5 yields 14, 33,
                                // 10, 5, and the fraction is ignored because only the first three
                                // elements are used.
                                string[] sampleStartTimeElements = sampleStartTime.Split(new char[] { '/', ' ', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                                // Out-of-range or non-numeric parts throw here, and the exception
                                // ends the whole read through the outer catch with a false result.
                                DateTime sampleStartDatetime = new DateTime(Convert.ToInt32(sampleStartDateElements[0]), Convert.ToInt32(sampleStartDateElements[1]), Convert.ToInt32(sampleStartDateElements[2]),
                                             Convert.ToInt32(sampleStartTimeElements[0]), Convert.ToInt32(sampleStartTimeElements[1]), Convert.ToInt32(sampleStartTimeElements[2]));
                                Spectrum_IO.st_DataArray[spectrumIndex].stSampleStartTime = C_Time.DateTimeToC_Time(sampleStartDatetime);

                                string sampleStopDate = szWords[2];
                                string[] sampleStopDateElements = sampleStopDate.Split(new char[] { '/', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                                string sampleStopTime = szWords[3];
                                string[] sampleStopTimeElements = sampleStopTime.Split(new char[] { '/', ' ', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                                DateTime sampleStopDatetime = new DateTime(Convert.ToInt32(sampleStopDateElements[0]), Convert.ToInt32(sampleStopDateElements[1]), Convert.ToInt32(sampleStopDateElements[2]),
                                          Convert.ToInt32(sampleStopTimeElements[0]), Convert.ToInt32(sampleStopTimeElements[1]), Convert.ToInt32(sampleStopTimeElements[2]));
                                Spectrum_IO.st_DataArray[spectrumIndex].stSampleStopTime = C_Time.DateTimeToC_Time(sampleStopDatetime);

                                // Convert.ToSingle and Convert.ToInt32 parse with the current
                                // culture, which matches Write's ToString formatting on the same
                                // machine.
                                Spectrum_IO.st_DataArray[spectrumIndex].fSampleWeight = Convert.ToSingle(szWords[4]);
                                // The unit is fixed here rather than read from the file.
                                Spectrum_IO.st_DataArray[spectrumIndex].szSampleUnits = "Standard Cubic Meters";
                                break;
                            }

                            if (szWords[0] == "#SAMPLE")
                            {
                                // The sample section's body lines are left to the outer loop;
                                // their first word matches no section, so they are skipped.
                                break;
                            }

                            if (szWords[0] == "#ACQUISITION")
                            {
                                // Acquisition fields are start date, start time, real time and
                                // live time, with date and time parsed the same way as in the
                                // collection section.
                                string line = srFile.ReadLine();
                                szWords = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                string acqStartDate = szWords[0];
                                string[] acqStartDateElements = acqStartDate.Split(new char[] { '/', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                                string acqStartTime = szWords[1];
                                string[] acqStartTimeElements = acqStartTime.Split(new char[] { '/', ' ', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                                DateTime acqStartDatetime = new DateTime(Convert.ToInt32(acqStartDateElements[0]), Convert.ToInt32(acqStartDateElements[1]), Convert.ToInt32(acqStartDateElements[2]),
                                             Convert.ToInt32(acqStartTimeElements[0]), Convert.ToInt32(acqStartTimeElements[1]), Convert.ToInt32(acqStartTimeElements[2]));
                                Spectrum_IO.st_DataArray[spectrumIndex].stAcqStartTime = C_Time.DateTimeToC_Time(acqStartDatetime);
                                var realTime = szWords[2];
                                Spectrum_IO.st_DataArray[spectrumIndex].fRealTime = Convert.ToSingle(realTime);
                                var liveTime = szWords[3];
                                Spectrum_IO.st_DataArray[spectrumIndex].fLiveTime = Convert.ToSingle(liveTime);

                                break;
                            }

                            if (szWords[0] == "#CALIBRATION")
                            {
                                var line = srFile.ReadLine();
                                szWords = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                var calibrationStartDate = szWords[0];
                                var calibrationStartDateElements = calibrationStartDate.Split(new char[] { '/', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                                var calibrationStartTime = szWords[1];
                                var calibrationStartTimeElements = calibrationStartTime.Split(new char[] { '/', ' ', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                                DateTime calibrationStartDatetime = new DateTime(Convert.ToInt32(calibrationStartDateElements[0]), Convert.ToInt32(calibrationStartDateElements[1]), Convert.ToInt32(calibrationStartDateElements[2]),
                                               Convert.ToInt32(calibrationStartTimeElements[0]), Convert.ToInt32(calibrationStartTimeElements[1]), Convert.ToInt32(calibrationStartTimeElements[2]));
                                // One calibration timestamp sets both the efficiency and the
                                // energy calibration times; Write emits only the efficiency time,
                                // which is what survives a round trip.
                                Spectrum_IO.st_DataArray[spectrumIndex].stEffCalTime = C_Time.DateTimeToC_Time(calibrationStartDatetime);
                                Spectrum_IO.st_DataArray[spectrumIndex].stEnergyCalTime = C_Time.DateTimeToC_Time(calibrationStartDatetime);
                                break;
                            }

                            if ((szWords[0] == "#G_ENERGY") || (szWords[0] == "#ENERGY"))
                            {
                                // Each row holds an energy, a channel and a third column that is
                                // ignored; Write puts 0.0000 or 1.0000 there.
                                List<float> data = new List<float>();
                                List<float> channel = new List<float>();

                                str_S = srFile.ReadLine();

                                // Rows are read until one begins with '#', which is the next
                                // section header handed back to the dispatcher by continue.
                                while (!str_S.StartsWith("#"))
                                {
                                    szWords = Spectrum_IO.ParseDelimitedString(str_S);
                                    data.Add(Convert.ToSingle(szWords[0]));
                                    channel.Add(Convert.ToSingle(szWords[1]));
                                    str_S = srFile.ReadLine().ToUpper();
                                }

                                float[] x_Data = new float[data.Count];
                                float[] y_Data = new float[data.Count];

                                for (int ii = 0; ii < data.Count; ii++)
                                {
                                    y_Data[ii] = channel[ii];
                                    x_Data[ii] = data[ii];
                                }
                                LQFit.FitResults fr = new LQFit.FitResults();

                                // Channels are passed as the first argument and energies as the
                                // second, the same order the resolution fit uses for sqrt(E) then
                                // FWHM, so the coefficients map channel to energy.
                                LQFit.DoFit(y_Data, x_Data, ref fr);

                                // The linear fit is kept only when its chi-square is strictly
                                // lower; on a tie, or when the quadratic fits better, the
                                // quadratic coefficients are used.
                                if (fr.linearChiSq < fr.quadraticChiSq)
                                {
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEZero = fr.linearZero;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEGain = fr.linearSlope;
                                    // Setting the quadratic term to zero keeps the calibration
                                    // linear rather than leaving an earlier value in place.
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEQuad = 0;
                                }
                                else
                                {
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEZero = fr.quadraticZero;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEGain = fr.quadraticSlope;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEQuad = fr.quadraticQuad;
                                }
                                continue;
                            }

                            if ((szWords[0] == "#G_RESOLUTION") || (szWords[0] == "#RESOLUTION"))
                            {
                                List<float> energy = new List<float>();
                                List<float> fwhm = new List<float>();

                                str_S = srFile.ReadLine();

                                while (!str_S.StartsWith("#"))
                                {
                                    szWords = Spectrum_IO.ParseDelimitedString(str_S);
                                    energy.Add(Convert.ToSingle(szWords[0]));
                                    fwhm.Add(Convert.ToSingle(szWords[1]));
                                    str_S = srFile.ReadLine().ToUpper();
                                }

                                // Centroids come from the energy calibration set so far, so a
                                // #g_Energy section must precede #g_Resolution for them to be
                                // meaningful; more pairs than these arrays hold would throw and
                                // end the read through the outer catch.
                                for (int ii = 0; ii < energy.Count; ii++)
                                {
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEnergy[ii] = energy[ii];
                                    Spectrum_IO.st_DataArray[spectrumIndex].fCentroid[ii] = (float)Utils.EnergyToChannel(Spectrum_IO.st_DataArray[spectrumIndex], energy[ii]);
                                    // Converts FWHM from keV to channels by dividing by keV per
                                    // channel at that point: 2.0 keV at 1332 keV with centroid
                                    // 2664 gives 2.0 / (1332 / 2664) = 4.0 channels.
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWHMc[ii] = fwhm[ii] / (energy[ii] / Spectrum_IO.st_DataArray[spectrumIndex].fCentroid[ii]);
                                }

                                // A non-zero nFWpts makes Write output these stored points instead
                                // of regenerating them.
                                Spectrum_IO.st_DataArray[spectrumIndex].nFWpts = energy.Count;

                                float[] x_Data = new float[energy.Count];
                                float[] y_Data = new float[energy.Count];

                                for (int ii = 0; ii < energy.Count; ii++)
                                {
                                    // FWHM is fitted against sqrt(E): a straight line gives C0 +
                                    // C1*sqrt(E), and the square term in sqrt(E) becomes C2*E,
                                    // matching the two equation strings below.
                                    x_Data[ii] = (float)Math.Sqrt(energy[ii]);
                                    y_Data[ii] = fwhm[ii];
                                }
                                LQFit.FitResults fr = new LQFit.FitResults();

                                LQFit.DoFit(x_Data, y_Data, ref fr);

                                if (fr.linearChiSq < fr.quadraticChiSq)
                                {
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWZero = fr.linearZero;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWSlope = fr.linearSlope;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWQuad = 0;
                                    Spectrum_IO.st_DataArray[spectrumIndex].szFwEqn = "FWHM = C0 + C1*Sqrt(E), [E in keV])";
                                }
                                else
                                {
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWZero = fr.quadraticZero;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWSlope = fr.quadraticSlope;
                                    Spectrum_IO.st_DataArray[spectrumIndex].fFWQuad = fr.quadraticQuad;
                                    Spectrum_IO.st_DataArray[spectrumIndex].szFwEqn = "FWHM = C0 + C1*Sqrt(E) + C2*E, [E in keV])";
                                }
                                // Cubic term, power and type take these fixed values for every
                                // IMS2 file, whichever fit wins.
                                Spectrum_IO.st_DataArray[spectrumIndex].fFWCubic = 0;
                                Spectrum_IO.st_DataArray[spectrumIndex].fFWPower = 1;
                                Spectrum_IO.st_DataArray[spectrumIndex].lFWtype = 0;
                                continue;
                            }

                            if ((szWords[0] == "#G_EFFICIENCY") || (szWords[0] == "#EFFICIENCY"))
                            {
                                int nLines = 0;

                                Spectrum_IO.st_DataArray[spectrumIndex].nEffprs = 0;
                                str_S = srFile.ReadLine().ToUpper();  // may already be the next section (no pairs)

                                while (!str_S.StartsWith("#"))
                                {
                                    szWords = Spectrum_IO.ParseDelimitedString(str_S);
                                    // Pairs are energy then efficiency; the third column that
                                    // Write adds is ignored, and more pairs than the arrays hold
                                    // would throw and end the read through the outer catch.
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEffEnergy[nLines] = Convert.ToSingle(szWords[0]);
                                    Spectrum_IO.st_DataArray[spectrumIndex].fEfficiency[nLines] = Convert.ToSingle(szWords[1]);
                                    Spectrum_IO.st_DataArray[spectrumIndex].nEffprs = (Spectrum_IO.st_DataArray[spectrumIndex].nEffprs) + 1;
                                    nLines++;
                                    str_S = srFile.ReadLine().ToUpper();
                                }

                                int nPoints = Spectrum_IO.st_DataArray[spectrumIndex].nEffprs;
                                double[] xData = new double[nPoints];
                                double[] yData = new double[nPoints];
                                double[] wData = new double[nPoints];

                                for (int ii = 0; ii < nPoints; ii++)
                                {
                                    // Fitted in log-log space with equal weights; a zero value
                                    // gives negative infinity and a negative one NaN, which
                                    // Math.Log returns without throwing.
                                    xData[ii] = Math.Log(Spectrum_IO.st_DataArray[spectrumIndex].fEffEnergy[ii]);
                                    yData[ii] = Math.Log(Spectrum_IO.st_DataArray[spectrumIndex].fEfficiency[ii]);
                                    wData[ii] = 1;
                                }

                                int iOrder = 5;
                                int how = 0;
                                double[] coefs = new double[8];
                                double chisq;

                                // Coefficients 0 to 4 are copied as the high-range polynomial; the
                                // remaining slots in coefs are not read.
                                POLYFIT.FIT(xData, yData, wData, nPoints, iOrder, how, coefs, out chisq);
                                Spectrum_IO.st_DataArray[spectrumIndex].lEnergyUnits = 0;
                                Spectrum_IO.st_DataArray[spectrumIndex].fEff0High = (float)(coefs[0]);
                                Spectrum_IO.st_DataArray[spectrumIndex].fEff1High = (float)coefs[1];
                                Spectrum_IO.st_DataArray[spectrumIndex].fEff2High = (float)coefs[2];
                                Spectrum_IO.st_DataArray[spectrumIndex].fEff3High = (float)coefs[3];
                                Spectrum_IO.st_DataArray[spectrumIndex].fEff4High = (float)coefs[4];
                                // These settings are fixed for every IMS2 file; only the five
                                // high-range coefficients come from the data.
                                Spectrum_IO.st_DataArray[spectrumIndex].lEFFDegreeLow = 0;
                                Spectrum_IO.st_DataArray[spectrumIndex].fEFFknee = 1;
                                Spectrum_IO.st_DataArray[spectrumIndex].lEFFDegreeHigh = 4;

                                continue;
                            }

                            // Like #SAMPLE, the total efficiency section's rows are skipped by the
                            // outer loop.
                            if (szWords[0] == "#TOTALEFF")
                            {
                                break;
                            }

                            if ((szWords[0] == "#G_SPECTRUM") || (szWords[0] == "#SPECTRUM"))
                            {
                                // channel counts the values stored so far and doubles as the
                                // specData index, so data fills from index 0 whatever channel
                                // number the file starts at.
                                int channel = 0;
                                int startingChannel = -1;

                                str_S = srFile.ReadLine();
                                szWords = Spectrum_IO.ParseDelimitedString(str_S);
                                // Only the first field, the channel count, is used; the second
                                // value that Write puts on this line is ignored.
                                Spectrum_IO.st_DataArray[spectrumIndex].nChannels = Convert.ToInt32(szWords[0]);

                                str_S = srFile.ReadLine();  // Start of spectral data.

                                // Rows continue until a section header or STOP line, which is then
                                // re-dispatched by continue; a STOP line sets done there.
                                while (!str_S.StartsWith("#") && !str_S.StartsWith("STOP"))
                                {
                                    // An empty line ends the data: the next line is read, trimmed
                                    // and uppercased, and re-dispatched once the loop exits.
                                    if (str_S.Length == 0)
                                    {
                                        str_S = srFile.ReadLine().Trim().ToUpper();

                                        break;
                                    }

                                    szWords = Spectrum_IO.ParseDelimitedString(str_S);

                                    // The first row's leading number fixes startingChannel; Write
                                    // starts its rows at 1.
                                    if (channel == 0) { startingChannel = Convert.ToInt32(szWords[0]); }

                                    // Each row must begin at startingChannel plus the values
                                    // already stored, e.g. rows of five from channel 1 start at 1,
                                    // 6, 11; a mismatch stops reading the spectrum and keeps what
                                    // was stored.
                                    if ((channel + startingChannel) == (Convert.ToInt32(szWords[0])))
                                    {
                                        // A value that fails to convert ends that row early
                                        // without advancing channel, so the next row's leading
                                        // number no longer matches and reading stops at the check
                                        // above.
                                        try
                                        {
                                            for (int ii = 0; ii < (szWords.Length - 1); ii++)
                                            {
                                                Spectrum_IO.st_DataArray[spectrumIndex].specData[channel] = Convert.ToSingle(szWords[ii + 1]);
                                                channel++;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Console.WriteLine(ex.Message);
                                        }


                                        // At end of file the loop exits with str_S still holding
                                        // this row; re-dispatching it matches nothing, and the
                                        // outer loop then ends.
                                        if (!srFile.EndOfStream) { str_S = srFile.ReadLine().Trim().ToUpper(); } else { break; }
                                    }
                                    else
                                    {
                                        System.Diagnostics.Debug.Print("RMS_IO-F- Invalid starting channel number");

                                        break;
                                    }
                                }

                                continue;
                            }

                            // Any line whose first word is not a known section, such as the body
                            // of an unhandled section, is skipped here.
                            break;
                        }

                        continue;
                    }
                }

                // Runs after parsing on every read, so an entry without an energy calibration
                // still gets one, with 3000 keV spread over the channels; e.g. 8192 channels gives
                // 3000 / 8192 ≈ 0.366 keV per channel.
                if (Spectrum_IO.st_DataArray[spectrumIndex].fEGain == 0)
                {
                    Spectrum_IO.st_DataArray[spectrumIndex].fEZero = 0.0f;
                    Spectrum_IO.st_DataArray[spectrumIndex].fEGain = 3000f / Spectrum_IO.st_DataArray[spectrumIndex].nChannels; // Some sensible guess.
                    Spectrum_IO.st_DataArray[spectrumIndex].fEQuad = 0.0f;

                    // The read still succeeds; only the message reports the missing calibration.
                    message = "WARNING: NO CALIBRATION FOUND IN FILE!" + newLine + newLine + "Setting Setting calibration range to 3000 keV";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a truncated file where ReadLine returns null, is reported
                // through Err and returns false with the exception text.
                Err.HandleException("IMS2_IO Read-F- ", ex);

                message = ex.Message;

                return false;
            }

            return true;
        }

        //////////////////////////////////////////////////////////////////////
        //		NAME:	Write								   
        //	    PURPOSE: To save ST_DATA information as an IMS2.0 file.							
        //											   
        /////////////////////////////////////////////////////////////////////
        public static bool Write(string fileName, ref ST_DATA st_Data)
        {
            try
            {
                // StreamWriter creates or overwrites the file, and the using block flushes and
                // closes it even when formatting throws.
                using (StreamWriter srFile = new StreamWriter(fileName))
                {
                    srFile.WriteLine("BEGIN IMS2.0");
                    // Empty IMS2 fields are replaced by placeholder lines so the header keeps its
                    // line count for Read, which takes these lines by position.
                    srFile.WriteLine(st_Data.IMS2MessageType.Length > 0 ? st_Data.IMS2MessageType : "MSG_TYPE  DATA");
                    srFile.WriteLine(st_Data.IMS2MessageID.Length > 0 ? st_Data.IMS2MessageID : "MSG_ID  ...  ...");
                    srFile.WriteLine(st_Data.IMS2DataType.Length > 0 ? st_Data.IMS2DataType : "DATA_TYPE SAMPLEPHD");

                    // The number after #Header is written as 3; Read does not check it.
                    String strOut = "3";

                    srFile.WriteLine("#Header " + strOut);
                    srFile.WriteLine(st_Data.szSampleTitle);
                    srFile.WriteLine(st_Data.IMS2SampleRefID.Length > 0 ? st_Data.IMS2SampleRefID : "... sample reference identification");
                    srFile.WriteLine(st_Data.IMS2MeasurementIdentifications.Length > 0 ? st_Data.IMS2MeasurementIdentifications : "... measurement identification, background measurement identification");
                    srFile.WriteLine(st_Data.IMS2TransmitDatetimes.Length > 0 ? st_Data.IMS2TransmitDatetimes : "... transmit date, transmit time ");

                    // Only non-empty descriptions are written, so when a blank one sits among
                    // them, the later ones come back in earlier slots after a round trip.
                    srFile.WriteLine("#Comment");
                    if (st_Data.szSampleDesc1.Length > 0) srFile.WriteLine(st_Data.szSampleDesc1);
                    if (st_Data.szSampleDesc2.Length > 0) srFile.WriteLine(st_Data.szSampleDesc2);
                    if (st_Data.szSampleDesc3.Length > 0) srFile.WriteLine(st_Data.szSampleDesc3);
                    if (st_Data.szSampleDesc4.Length > 0) srFile.WriteLine(st_Data.szSampleDesc4);
                    // With no stored resolution points, the energy and resolution sections below
                    // are generated from coefficients; on reading back, these notes fill any
                    // description slots left free.
                    if (st_Data.nFWpts <= 0) srFile.WriteLine("NOTE: #g_Energy data generated from energy calibration coefficients in the source file");
                    if (st_Data.nFWpts <= 0) srFile.WriteLine("NOTE: #g_Resolution data generated from FWHM calibration coefficients in the source file");

                    srFile.WriteLine("#Collection");
                    // Fields need at least one space between them because Read splits this line on
                    // spaces; extra padding does no harm since empty entries are dropped.
                    string startDatePart = st_Data.stSampleStartTime.ToIMSDateString() + " ";
                    string startTimePart = st_Data.stSampleStartTime.ToLongTimeString() + "   ";
                    string stopDatePart = st_Data.stSampleStopTime.ToIMSDateString() + " ";
                    string stopTimePart = st_Data.stSampleStopTime.ToLongTimeString() + " ";
                    string sampleWeight = st_Data.fSampleWeight.ToString("0.00").PadLeft(10);

                    srFile.WriteLine(startDatePart + startTimePart + stopDatePart + stopTimePart + sampleWeight);

                    srFile.WriteLine("#Acquisition");
                    string acqDatePart = st_Data.stAcqStartTime.ToIMSDateString();
                    string acqTimePart = st_Data.stAcqStartTime.ToLongTimeString();
                    // Padding widths only lay out the columns; Read needs nothing more than
                    // space-separated values.
                    string realTime = st_Data.fRealTime.ToString("0.00").PadLeft(11);
                    string liveTime = st_Data.fLiveTime.ToString("0.00").PadLeft(15);
                    srFile.WriteLine(acqDatePart + " " + acqTimePart + realTime + liveTime);

                    srFile.WriteLine("#Calibration");
                    // Only the efficiency calibration time is written; Read assigns it to both
                    // calibration times.
                    string calDatePart = st_Data.stEffCalTime.ToIMSDateString();
                    string calTimePart = st_Data.stEffCalTime.ToLongTimeString();
                    srFile.WriteLine(calDatePart + " " + calTimePart); //" 5/17/2016 14:33:10"

                    // Calibrated energy at channel nChannels; generated calibration points stop at
                    // the first standard energy above it.
                    float maxEnergy = Utils.ChannelToEnergy(st_Data, st_Data.nChannels);

                    srFile.WriteLine("#g_Energy");

                    // Stored points from an earlier #g_Resolution read are reused as
                    // energy-channel pairs, with 0.0000 in the third column.
                    if (st_Data.nFWpts > 0)
                    {
                        for (int ii = 0; ii < st_Data.nFWpts; ii++)
                        {
                            srFile.WriteLine(st_Data.fEnergy[ii].ToString("0.00").PadRight(17) + st_Data.fCentroid[ii].ToString("0.00").PadRight(17) + "0.0000");
                        }
                    }
                    else
                    {
                        StandardEnergies energies = new StandardEnergies();

                        // Standard energies from index 3 onward are converted to channels with the
                        // current calibration; the loop ends at the first one above maxEnergy, so
                        // only the entries before it are written.
                        for (int ii = 3; ii < energies.Energy.Length; ii++)
                        {
                            float energy = energies.Energy[ii];

                            if (energy > maxEnergy) { break; }

                            double channel = Utils.EnergyToChannel(st_Data, energy);

                            srFile.WriteLine(energy.ToString("0.00").PadRight(17) + channel.ToString("0.00").PadRight(17) + "1.0000");
                        }
                    }

                    srFile.WriteLine("#g_Resolution");

                    if (st_Data.nFWpts > 0)
                    {
                        for (int ii = 0; ii < st_Data.nFWpts; ii++)
                        {
                            // Channel FWHM times the linear gain gives keV again, e.g. 4.0
                            // channels × 0.5 keV per channel = 2.0 keV; the quadratic term of the
                            // energy calibration is not applied here.
                            srFile.WriteLine(st_Data.fEnergy[ii].ToString("0.00").PadRight(17) + (st_Data.fFWHMc[ii] * st_Data.fEGain).ToString("0.0000").PadRight(17) + "0.000000");
                        }
                    }
                    else
                    {
                        StandardEnergies energies = new StandardEnergies();

                        for (int ii = 3; ii < energies.Energy.Length; ii++)
                        {
                            float energy = energies.Energy[ii];

                            if (energy > maxEnergy) { break; }

                            // FWHM in keV comes from the stored FWHM coefficients through
                            // Utils.FWHMe.
                            double fwhm = Utils.FWHMe(st_Data, energy);

                            srFile.WriteLine(energy.ToString("0.00").PadRight(17) + fwhm.ToString("0.00").PadRight(17) + "1.000000");
                        }
                    }

                    srFile.WriteLine("#g_Efficiency");

                    // With no efficiency pairs, only the section header is written.
                    for (int ii = 0; ii < st_Data.nEffprs; ii++)
                    {
                        srFile.WriteLine(st_Data.fEffEnergy[ii].ToString("0.00").PadRight(17) + st_Data.fEfficiency[ii].ToString("0.0000000000").PadRight(17) + "0.000000000000");
                    }

                    srFile.WriteLine("#g_Spectrum");
                    // highChannel holds the calibrated energy at channel nChannels from the
                    // quadratic formula, written rounded after the channel count; Read uses only
                    // the count from this line.
                    double highChannel = st_Data.fEZero + (st_Data.fEGain * st_Data.nChannels) + (st_Data.fEQuad * Math.Pow(st_Data.nChannels, 2));
                    srFile.WriteLine(st_Data.nChannels.ToString("0").PadRight(6) + highChannel.ToString("0"));

                    string line = "";
                    int index = 0;
                    // Number of full rows of five channels; e.g. 8192 channels gives 1638 full
                    // rows covering 8190 values, leaving 2 for the partial row below.
                    int nRows = st_Data.nChannels / 5;

                    string[] spectralData = new string[6];

                    for (int ii = 1; !(ii > nRows); ii++)
                    {
                        // Rows carry 1-based channel numbers, so Read sees 1, 6, 11 and so on,
                        // each five more than the last as its continuity check requires.
                        string firstChannel = (index + 1).ToString().PadRight(6);

                        for (int jj = 0; jj < 5; jj++)
                        {
                            // Counts below 1E9 are written as whole numbers and larger ones in
                            // exponent form, each padded to a column of 11.
                            if (st_Data.specData[index + jj] < 1E9)
                            {
                                spectralData[jj] = st_Data.specData[index + jj].ToString("0").PadRight(11);
                            }
                            else
                            {
                                spectralData[jj] = st_Data.specData[index + jj].ToString("0.000E+00").PadRight(11);
                            }
                        }
                        line = firstChannel + spectralData[0] + spectralData[1] + spectralData[2] + spectralData[3] + spectralData[4];
                        srFile.WriteLine(line);
                        index += 5;
                    }

                    // A partial row exists only when nChannels is not a multiple of 5; in the 8192
                    // example index is 8190, and the row starts at channel 8191 with 2 values.
                    if (!(index > st_Data.nChannels - 1))
                    {
                        string firstChannel = (index + 1).ToString().PadRight(6);
                        int nChannelsRemaining = st_Data.nChannels - index;

                        for (int jj = 0; jj < nChannelsRemaining; jj++)
                        {
                            if (st_Data.specData[index + jj] < 1E9)
                            {
                                spectralData[jj] = st_Data.specData[index + jj].ToString("0").PadRight(11);
                            }
                            else
                            {
                                spectralData[jj] = st_Data.specData[index + jj].ToString("0.000E+00").PadRight(11);
                            }
                        }

                        // Unused slots in the last row are filled with blanks so the row keeps the
                        // column layout.
                        for (int jj = nChannelsRemaining; jj < 5; jj++)
                        {
                            spectralData[jj] = "          ";
                        }
                        line = firstChannel + spectralData[0] + spectralData[1] + spectralData[2] + spectralData[3] + spectralData[4];
                        srFile.WriteLine(line);
                    }
                    // STOP ends the message; Read stops reading at this line.
                    srFile.WriteLine("STOP");
                }
            }
            catch (Exception ex)
            {
                // Failures are only printed to the console; the caller sees false, and the file
                // may be left partly written.
                Console.WriteLine(ex.Message);

                return false;
            }

            return true;
        }
    }
}
