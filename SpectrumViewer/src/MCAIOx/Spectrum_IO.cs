using System;
using System.IO;

namespace MCAIOx
{
    /// <summary>
    /// The shared spectrum store and the file format dispatcher: the readers fill st_DataArray,
    /// the viewer picks its primary, background and reference spectra from it.
    /// </summary>
    public static class Spectrum_IO
    {
        /// <summary>
        /// The slot a read fills: a primary spectrum, the background or the reference.
        /// </summary>
        public enum SpectrumType
        {
            spectrum,
            background,
            reference
        }

        // A primary read allocates nPrimarySpectra + 2 slots: the primaries, then the background
        // and the reference.
        public static ST_DATA[] st_DataArray;
        public static int nPrimarySpectra;
        public static int PrimarySpectrumIndex;
        public static int BackgroundSpectrumIndex { get { return nPrimarySpectra; } }
        public static int ReferenceSpectrumIndex { get { return nPrimarySpectra + 1; } }

        public static string LastSpectrumFileOpened = string.Empty;

        // 1-based indices into the dialog filters, kept in the INI file (InputFormat, OutputFormat).
        public static int InputFileFilterIndex = 2;
        public static int OutputFileFilterIndex = 2;

        // One entry per format, in the order of the dialog filters.
        private static readonly string[] formatNames = { "XCS400 Files (*.std)", "Amptek MCA Files (*.amp)", "IMS 2.0 Files (*.phd)", "ASCII Files (*.txt)" };
        private static readonly string[] formatExtensions = { ".std", ".amp", ".phd", ".txt" };

        //////////////////////////////////////////////////////////////////////
        //		 NAME:		ReadSpectrum
        //		 DESC:      Read a spectrum file into st_DataArray, the reader chosen by
        //		            the file's extension. Returns "" or a message; a format that
        //		            nothing reads gives a message containing "UNSUPPORTED".
        /////////////////////////////////////////////////////////////////////
        public static string ReadSpectrum(string fileName, SpectrumType spectrumType)
        {
            string message;
            string extension = Path.GetExtension(fileName).ToLower();

            switch (extension)
            {
                case ".std":
                    ACP_IO.Read(fileName, spectrumType, out message);
                    break;
                case ".amp":
                    AmpTek_IO.Read(fileName, spectrumType, out message);
                    break;
                case ".phd":
                    IMS2_IO.Read(fileName, spectrumType, out message);
                    break;
                case ".txt":
                    ASCII_IO.Read(fileName, spectrumType, out message);
                    break;
                default:
                    return "UNSUPPORTED file format: " + fileName;
            }

            // A new primary read starts at its first spectrum.
            if (spectrumType == SpectrumType.spectrum)
            {
                PrimarySpectrumIndex = 0;
                LastSpectrumFileOpened = fileName;
            }
            return message;
        }

        //////////////////////////////////////////////////////////////////////
        //		 NAME:		WriteSpectrum
        //		 DESC:      Write one spectrum, the writer chosen by the file's extension.
        //		            Returns "" or a message, as ReadSpectrum.
        /////////////////////////////////////////////////////////////////////
        public static string WriteSpectrum(string fileName, ref ST_DATA st_Data)
        {
            bool ok;
            string extension = Path.GetExtension(fileName).ToLower();

            switch (extension)
            {
                case ".std":
                    ok = ACP_IO.Write(fileName, ref st_Data);
                    break;
                case ".amp":
                    ok = AmpTek_IO.Write(fileName, ref st_Data);
                    break;
                case ".phd":
                    ok = IMS2_IO.Write(fileName, ref st_Data);
                    break;
                case ".txt":
                    ok = ASCII_IO.Write(fileName, 2, ref st_Data);
                    break;
                default:
                    return "UNSUPPORTED file format: " + fileName;
            }
            return ok ? string.Empty : "Unable to write " + fileName;
        }

        /// <summary>
        /// Filter for the open dialogs: all spectrum files, each format, all files.
        /// </summary>
        public static string InputFileFilter()
        {
            return "All Spectrum Files|*" + string.Join(";*", formatExtensions) + "|" + OutputFileFilter() + "|All Files (*.*)|*.*";
        }

        /// <summary>
        /// Filter for the save dialogs: one entry per format that can be written.
        /// </summary>
        public static string OutputFileFilter()
        {
            string[] filter = new string[formatNames.Length];
            for (int i = 0; i < formatNames.Length; i++)
            {
                filter[i] = formatNames[i] + "|*" + formatExtensions[i];
            }
            return string.Join("|", filter);
        }

        public static string[] ParseDelimitedString(string delString)
        {
            return ParseDelimitedString(delString, 0, false);
        }

        /// <summary>
        /// The splitter of SpecAnal: commas and tabs are treated as spaces and runs of spaces
        /// collapse; the result is padded with nulls up to minArraySize.
        /// </summary>
        public static string[] ParseDelimitedString(string delString, int minArraySize, bool isCommaDelimited)
        {
            return SpectrumViewer.SpecAnal.ParseDelimitedString(delString, minArraySize, isCommaDelimited);
        }

        /// <summary>
        /// Date and time as written by DateToString, "MM/dd/yyyy HH:mm:ss"; a month given by name
        /// is taken as "dd-MMM-yyyy". Missing time fields are 0.
        /// </summary>
        public static C_Time StringToDate(string s)
        {
            string[] f = s.Split(new char[] { '/', '-', ':', ' ', '.' }, StringSplitOptions.RemoveEmptyEntries);
            C_Time t = new C_Time();

            if (char.IsLetter(f[1][0]))
            {
                t.Day = Convert.ToInt32(f[0]);
                t.Month = MonthNames.Number(f[1]);
            }
            else
            {
                t.Month = Convert.ToInt32(f[0]);
                t.Day = Convert.ToInt32(f[1]);
            }
            t.Year = Convert.ToInt32(f[2]);
            t.Hour = f.Length > 3 ? Convert.ToInt32(f[3]) : 0;
            t.Minute = f.Length > 4 ? Convert.ToInt32(f[4]) : 0;
            t.Second = f.Length > 5 ? Convert.ToInt32(f[5]) : 0;
            return t;
        }

        /// <summary>
        /// "MM/dd/yyyy HH:mm:ss", the inverse of StringToDate.
        /// </summary>
        public static string DateToString(C_Time t)
        {
            return t.ToShortDateString() + " " + t.ToLongTimeString();
        }
    }
}
