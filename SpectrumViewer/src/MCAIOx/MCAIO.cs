using System;
using System.Linq;
using System.IO;

namespace MCAIOx
{
    public class Maximum
    {
        /// <summary>
        /// Upper limit for the spectrum buffer; ST_DATA allocates this many channels whatever
        /// nChannels holds.
        /// </summary>
        public const int Channels = 32768; //2^15
    }

    internal class MonthNames
    {
        static public string[] Month = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };

        /// <summary>
        /// Returns 1..12 for a three-letter month abbreviation in any case, and -1 when there is no
        /// match; a null argument throws.
        /// </summary>
        static public int Number(string mmm)
        {
            for (int i = 0; i < 12; i++)
            {
                if (mmm.ToUpper() == Month[i])
                    return i + 1;
            }
            return -1;
        }
    }

    public class StandardEnergies
    {
        public float[] Energy = new float[] { 40, 50, 60, 70, 80, 90, 100, 120, 150, 200, 300, 400, 500, 600, 800, 1000, 1500, 2000, 3000, 4000, 5000, 6000, 8000, 10000 };
    }

    public class AnalysisResult
    {
        public string szNuclideName;
        public string szNuclideType;
        public double dNuclideActivity; // Bq
        public double dNuclideUncertainty; // Bq 1 sigma
        public double dNuclideIDConfidence;
        public string szNuclideIDDescription;

        public AnalysisResult()
        {
            szNuclideName = string.Empty; 
            szNuclideType = string.Empty;
            dNuclideActivity = 0;
            dNuclideUncertainty = 0;
            dNuclideIDConfidence = 0;
            szNuclideIDDescription = string.Empty;
        }
    }

    public class Location
    {
        public double Latitude;
        public double Longitude;
        public double Elevation; // meters

        public Location()
        {

        }
    }

    public class C_Time
    {
        public bool zulu = false;
        public int Second;
        public int Minute;
        public int Hour;
        public int Day;
        public int Month;
        public int Year;
        public int DayOfYear;

        private string Zulu()
        {
            return zulu ? "Z" : "";
        }

        // <date>T<time> (UTC) IMS uses "T" and Zulu time
        public string ToISO_8601_String()
        {
            // Zero day or month is replaced with 1 in the object itself, so even formatting a
            // string changes the stored date.
            Day = (Day == 0) ? 1 : Day;
            Month = (Month == 0) ? 1 : Month;
            // Produces yyyy-MM-ddTHH:mm:ss, with Z only when zulu is set: 2020-03-05T14:07:09Z.
            string text = Year.ToString("0000") + "-" + Month.ToString("00") + "-" + Day.ToString("00") + "T" + ToLongTimeString() + Zulu(); 
            return text;
        }

        public string ToIMSDateString()
        {
            Year = (Year == 0) ? 1 : Year;
            Day = (Day == 0) ? 1 : Day;
            Month = (Month == 0) ? 1 : Month;
            return Year.ToString("0000") + "/" + Month.ToString("00") + "/" + Day.ToString("00"); ;
        }


        public string ToShortDateString()
        {
            Day = (Day==0) ? 1: Day;
            Month = (Month == 0) ? 1 : Month;
            // Month first, then day, with the year not padded: 3/5/987 gives 03/05/987.
            return Month.ToString("00") + "/" + Day.ToString("00") + "/" + Year;
        }

        public string ToLongTimeString()
        {
            return Hour.ToString("00") + ":" + Minute.ToString("00") + ":" + Second.ToString("00");
        }

        public static C_Time DateTimeToC_Time(DateTime dt)
        {
            C_Time ct = new C_Time();
            ct.Year = dt.Year;
            ct.Month = dt.Month;
            ct.Day = dt.Day;
            ct.Hour = dt.Hour;
            ct.Minute = dt.Minute;
            ct.Second = dt.Second;
            ct.DayOfYear = dt.DayOfYear;
            return ct;
        }

        /// <summary>
        /// The zero-to-one substitution changes the caller's object; out-of-range values throw
        /// ArgumentOutOfRangeException from DateTime.
        /// </summary>
        public static DateTime C_TimeToDateTime(C_Time ct)
        {
            ct.Day = (ct.Day == 0) ? 1 : ct.Day;
            ct.Month = (ct.Month == 0) ? 1 : ct.Month;

            // The result has DateTimeKind.Unspecified, whatever the zulu flag says.
            DateTime dt = new DateTime(ct.Year, ct.Month, ct.Day, ct.Hour, ct.Minute, ct.Second);
            return dt;
        }
    }

    public class ST_DATA
    {
        public enum EfficiencyCalibration
        {
            keV,
            MeV,
        }

        public enum ShapeCalibration
        {
            SqrtEnergy,
            Channels,
        }

        public int lMCANum;
        public int lSegNum;
        public int lOffSet;
        public int nChannels;
        public float[] specData;

        public string szSampleTitle;
        public string szSampleDesc1;
        public string szSampleDesc2;
        public string szSampleDesc3;
        public string szSampleDesc4;
        public string szSampleIdent;
        public string szSampleType;
        public string szSampleGeometry;
        public string szDetectorDesc;
        public string szGeometryDesc;
        public string szEnergyCalDesc;
        public string szEffCalDesc;
        public float fSampleWeight;
        public string szSampleUnits;
        public float fRealTime; // Seconds
        public float fLiveTime; // Seconds
        public float fEZero;
        public float fEGain;
        public float fEQuad;
        public float fECubic;

        //Start of shape cal parameters (0-10 of parameter guesses for full-width function).
        public int lFWtype;
        public string szFwEqn;//More or less human recognizeable english equation.
        public float fFWZero;
        public float fFWSlope;
        public float fFWQuad;
        public float fFWCubic;
        public float fFWPower;

        //Start of efficiency parameters
        //These three parameters are set to zero when Log-Log polynomial calibrations
        //are used... and ignored when a single polynomial is passed through f 101 through 124.
        public int aboveFitType;//0 = linear fit from fEFFknee to appropropriate lowEnergy or highEnergy knee.
        public int belowFitType;//1=lowknee0 slope with 2nd-6th(?)-degree fit above

        public int lEnergyUnits;//1=keV 2=MeV
        public string szFffLowEqn;

        //The next three parameters will describe the efficiency calibration below the second knee
        public int lEFFDegreeLow; // Degree of the 2nd-6th? order polynomial fit below the second knee.
        public float fEff0Low; // EffKneeVal0
        public float fEff1Low; // EffKneeVal1 ... 
        public float fEff2Low;
        public float fEff3Low;
        public float fEff4Low;
        public float fEff5Low; // ... EffKneeValN  where N is the degree of the low polynomial.(probably 5 or 6).


        //And the next part describes the efficiency calibration between the low and high energy knee as well as the high energy fit above the second knee value.
        //Note that when BelowFitType = 0, fEfficiency from 80-1000 keV is linear from knee0 to knee1
        public float fEFFknee; //Knee1 is skipped by the loader if BelowFitType = 0.
        public int lEFFDegreeHigh;//Degree of fit above the second knee. (If BelowFitType=0, then there is only one knee or second, whichever.)
        public string szFffHighEqn;
        public float fEff0High; // EffKneeVal0
        public float fEff1High; // EffKneeVal1 ... 
        public float fEff2High;
        public float fEff3High;
        public float fEff4High;
        public float fEff5High;
        public float fEff6High;
        public float fEff7High;
        public float fEff8High;
        public float fEff9High; // ... EffKneeValN  where N is the degree of the high polynomial.(probably 5 or 6).

        public int nEffprs; // Number of Efficiency Values in record
        public float[] fEffEnergy;
        public float[] fEfficiency;

        public int nFWpts;
        public float[] fCentroid;
        public float[] fEnergy;
        public float[] fFWHMc;

        // Regions of Interest
        public int nRoIs;
        public int[] RoIstart;
        public int[] RoIend;

        public int nAnalysisResults = 0; // Number of analysis results contained in the stAnalysisResults[] array
        public C_Time stAcqStartTime;
        public C_Time stEnergyCalTime;
        public C_Time stEffCalTime;
        public C_Time stShapeCalTime;
        public C_Time stSampleStartTime;
        public C_Time stSampleStopTime;
        public AnalysisResult[] stAnalysisResults;
        public string szThreatDescription;
        public string szActivityUnits;
        public Location location;
        public string IMS2MessageType;
        public string IMS2MessageID;
        public string IMS2DataType;
        public string IMS2SampleRefID;
        public string IMS2MeasurementIdentifications;
        public string IMS2TransmitDatetimes;

        /// <summary>
        /// Constructor
        /// </summary>
        public ST_DATA()
        {
            // Fixed capacities: 96 RoIs, efficiency pairs and FWHM points, and 128 analysis
            // results; counts above these overflow the arrays.
            specData = new float[Maximum.Channels];
            RoIstart = new int[96];
            RoIend = new int[96];
            fEffEnergy = new float[96];
            fEfficiency = new float[96];
            fCentroid = new float[96];
            fEnergy = new float[96];
            fFWHMc = new float[96];
            fFWPower = 1.0f;
            // The slots start as null, so only the first nAnalysisResults entries should be read.
            stAnalysisResults = new AnalysisResult[128];
            stAcqStartTime = new C_Time();
            stEnergyCalTime = new C_Time();
            stEffCalTime = new C_Time();
            stShapeCalTime = new C_Time();
            stSampleStartTime = new C_Time();
            stSampleStopTime = new C_Time();

            //C# strings are not zeroed by default, so need to define them as empty strings at start
            szSampleTitle = string.Empty;
            szSampleDesc1 = string.Empty;
            szSampleDesc2 = string.Empty;
            szSampleDesc3 = string.Empty;
            szSampleDesc4 = string.Empty;
            szSampleIdent = string.Empty;
            // A single space, not empty, which the GUI treats as the default non-histogram
            // drawing.
            szSampleType = " "; //Histogram type in GUI is used to draw data in a column instead of a spectrum that is a continuum.
            szSampleGeometry = string.Empty;
            szSampleUnits = string.Empty;
            szDetectorDesc = string.Empty;
            szGeometryDesc = string.Empty;
            szEnergyCalDesc = string.Empty;
            szEffCalDesc = string.Empty;
            szFwEqn = string.Empty;
            szFffLowEqn = string.Empty;
            szFffHighEqn = string.Empty;
            szThreatDescription = string.Empty;
            szActivityUnits = string.Empty;
            location = new Location();
            IMS2MessageType = "";
            IMS2MessageID = "";
            IMS2DataType = "";
            IMS2SampleRefID = "";
            IMS2MeasurementIdentifications = "";
            IMS2TransmitDatetimes = "";
        }
    }

    /// <summary>
    /// A fixed 128-byte little-endian record; reading and writing use the same field order, and the
    /// offset comments must stay in step with them.
    /// </summary>
    internal class INFORM_HEADER
    {
        public short inftyp = 1; //1 is MED .n42 version //Off 0, Bytes 2, fixed at 1, MCA inform header file type
        public short filtyp; //If 0, INFORM_HEADER record is not counted in the file
        public short contents_flg;
        public short res1;
        //The next the pointers each point to a byte in the file.
        public short acqirp;
        public short samdrp;
        public short detdrp;
        public short ebrdesc;
        public short anarp1;
        public short anarp2;
        public short anarp3;
        public short anarp4;
        public short srpdes;
        public short ieqdesc;
        public short geodes;
        public short mpcdesc;
        public short caldes;
        public short calrp1;
        public short calrp2;
        public short effprp; //Efficiency Parameter Record Pointer
        public short roirp1; //Region of Interest Record Pointer points to a byte in the file.
        public short epairs;
        public short nepairs;
        public short res2;
        public short decon;
        public short units;
        public short perptr;
        public short maxrcs;
        public short lstrec;
        public short effpnm;
        public short spctrp;
        public short spcrcn;
        /// <summary>
        /// The only unsigned field, so channel counts up to 65535 fit in it.
        /// </summary>
        public ushort spcchn;
        public short abstch;
        public float acqtim;
        public double acqti8;
        public short seqnum; //Currently not yet implemented.
        public short mcanum;
        public short segnum;
        public short mcadvt;
        public short chnsrt; //Currently not used.
        public float rltmdt;
        public float lvtmdt;
        public short mgaptr;
        public short framptr;
        public short trifidptr;
        public short naiptr;
        public short Loc_ptr;//Also aexp.bin, Home GPS position...
        public short nMCSdata;
        public short expHdr_ptr;//Pointer to expansion header record.
        /// <summary>
        /// Six shorts fill the 12 bytes between the header pointers and rrsfct.
        /// </summary>
        public short[] res3; //Off 112, Bytes 12
        public float rrsfct; //Off 124, Bytes 4

        /// <summary>
        /// Constructor
        /// </summary>
        public INFORM_HEADER()
        {
            res3 = new short[6];
        }

        /// <summary>
        /// Returns false after reporting through Err when the stream ends early; the header may
        /// then be only partly filled.
        /// </summary>
        public static bool ReadHeaderRecord(BinaryReader br, ref INFORM_HEADER header)
        {
            try
            {
                header.inftyp = br.ReadInt16(); //Off 0, Bytes 2
                header.filtyp = br.ReadInt16(); //Off 2, Bytes 2
                header.contents_flg = br.ReadInt16(); //Off 4, Bytes 2
                header.res1 = br.ReadInt16(); //Off 6, Bytes 2
                header.acqirp = br.ReadInt16(); //Off 8, Bytes 2
                header.samdrp = br.ReadInt16(); //Off 10, Bytes 2
                header.detdrp = br.ReadInt16(); //Off 12, Bytes 2
                header.ebrdesc = br.ReadInt16();//Off 14, Bytes 2
                header.anarp1 = br.ReadInt16();//Off 16, Bytes 2
                header.anarp2 = br.ReadInt16();//Off 18, Bytes 2
                header.anarp3 = br.ReadInt16();//Off 20, Bytes 2
                header.anarp4 = br.ReadInt16();//Off 22, Bytes 2
                header.srpdes = br.ReadInt16(); //Off 24, Bytes 2
                header.ieqdesc = br.ReadInt16();//Off 26, Bytes 2
                header.geodes = br.ReadInt16();//Off 28, Bytes 2
                header.mpcdesc = br.ReadInt16();//Off 30, Bytes 2
                header.caldes = br.ReadInt16();//Off 32, Bytes 2
                header.calrp1 = br.ReadInt16(); //Off 34, Bytes 2
                header.calrp2 = br.ReadInt16(); //Off 36, Bytes 2
                header.effprp = br.ReadInt16(); //Off 38, Bytes 2
                header.roirp1 = br.ReadInt16(); //Off 40, Bytes 2
                header.epairs = br.ReadInt16();//Off 42, Bytes 2
                header.nepairs = br.ReadInt16();//Off 44, Bytes 2
                header.res2 = br.ReadInt16();//Off 46, Bytes 2
                header.decon = br.ReadInt16();//Off 48, Bytes 2
                header.units = br.ReadInt16();//Off 50, Bytes 2
                header.perptr = br.ReadInt16(); //Off 52, Bytes 2
                header.maxrcs = br.ReadInt16();//Off 54, Bytes 2
                header.lstrec = br.ReadInt16(); //Off 56, Bytes 2
                header.effpnm = br.ReadInt16(); //Off 58, Bytes 2
                header.spctrp = br.ReadInt16(); //Off 60, Bytes 2
                header.spcrcn = br.ReadInt16(); //Off 62, Bytes 2
                header.spcchn = br.ReadUInt16(); //Off 64, Bytes 2
                header.abstch = br.ReadInt16();//Off 66, Bytes 2
                header.acqtim = br.ReadSingle(); //Off 68, Bytes 4
                header.acqti8 = br.ReadDouble(); //Off 72, Bytes 8
                header.seqnum = br.ReadInt16(); //Off 80, Bytes 2
                header.mcanum = br.ReadInt16(); //Off 82, Bytes 2
                header.segnum = br.ReadInt16(); //Off 84, Bytes 2
                header.mcadvt = br.ReadInt16();//Off 86, Bytes 2
                header.chnsrt = br.ReadInt16(); //Off 88, Bytes 2
                // These floats start at offsets 90 and 94, which are not 4-byte aligned, so the
                // layout cannot be read as a naturally aligned struct.
                header.rltmdt = br.ReadSingle(); //Off 90, Bytes 4
                header.lvtmdt = br.ReadSingle(); //Off 94, Bytes 4
                header.mgaptr = br.ReadInt16();//Off 98, Bytes 2
                header.framptr = br.ReadInt16();//Off 100, Bytes 2
                header.trifidptr = br.ReadInt16();//Off 102, Bytes 2
                header.naiptr = br.ReadInt16();//Off 104, Bytes 2, The preceeding 4 shorts are for LM comparator graphics.
                header.Loc_ptr = br.ReadInt16();//Off 106, Bytes 2, This and the following are for savings pre V1.24 data hd.seg.spc expansion bytes.
                header.nMCSdata = br.ReadInt16();//Off 108, Bytes 2
                header.expHdr_ptr = br.ReadInt16();//Off 110, Bytes 2
                // res3 must keep six elements or later fields shift.
                for (int i = 0; i < 6; i++)
                    header.res3[i] = br.ReadInt16(); //Off 112, Bytes 12
                header.rrsfct = br.ReadSingle(); //Off 124, Bytes 4
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_HEADER ReadHeaderRecord", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A res3 with fewer than six elements throws, and it is caught; a failure partway through
        /// leaves part of a record already written to the stream.
        /// </summary>
        public static bool WriteHeaderRecord(BinaryWriter bw, INFORM_HEADER header)
        {
            try
            {
                bw.Write(header.inftyp); //Off 0, Bytes 2
                bw.Write(header.filtyp); //Off 2, Bytes 2
                bw.Write(header.contents_flg); //Off 4, Bytes 2
                bw.Write(header.res1); //Off 6, Bytes 2
                bw.Write(header.acqirp); //Off 8, Bytes 2
                bw.Write(header.samdrp); //Off 10, Bytes 2
                bw.Write(header.detdrp); //Off 12, Bytes 2
                bw.Write(header.ebrdesc);//Off 14, Bytes 2
                bw.Write(header.anarp1);//Off 16, Bytes 2
                bw.Write(header.anarp2);//Off 18, Bytes 2
                bw.Write(header.anarp3);//Off 20, Bytes 2
                bw.Write(header.anarp4);//Off 22, Bytes 2
                bw.Write(header.srpdes); //Off 24, Bytes 2
                bw.Write(header.ieqdesc);//Off 26, Bytes 2
                bw.Write(header.geodes);//Off 28, Bytes 2
                bw.Write(header.mpcdesc);//Off 30, Bytes 2
                bw.Write(header.caldes);//Off 32, Bytes 2
                bw.Write(header.calrp1); //Off 34, Bytes 2
                bw.Write(header.calrp2); //Off 36, Bytes 2
                bw.Write(header.effprp); //Off 38, Bytes 2
                bw.Write(header.roirp1); //Off 40, Bytes 2
                bw.Write(header.epairs);//Off 42, Bytes 2
                bw.Write(header.nepairs);//Off 44, Bytes 2
                bw.Write(header.res2);//Off 46, Bytes 2
                bw.Write(header.decon);//Off 48, Bytes 2
                bw.Write(header.units);//Off 50, Bytes 2
                bw.Write(header.perptr); //Off 52, Bytes 2
                bw.Write(header.maxrcs);//Off 54, Bytes 2
                bw.Write(header.lstrec); //Off 56, Bytes 2
                bw.Write(header.effpnm); //Off 58, Bytes 2
                bw.Write(header.spctrp); //Off 60, Bytes 2
                bw.Write(header.spcrcn); //Off 62, Bytes 2
                bw.Write(header.spcchn); //Off 64, Bytes 2
                bw.Write(header.abstch);//Off 66, Bytes 2
                bw.Write(header.acqtim); //Off 68, Bytes 4
                bw.Write(header.acqti8); //Off 72, Bytes 8
                bw.Write(header.seqnum); //Off 80, Bytes 2
                bw.Write(header.mcanum); //Off 82, Bytes 2
                bw.Write(header.segnum); //Off 84, Bytes 2
                bw.Write(header.mcadvt);//Off 86, Bytes 2
                bw.Write(header.chnsrt); //Off 88, Bytes 2
                bw.Write(header.rltmdt); //Off 90, Bytes 4
                bw.Write(header.lvtmdt); //Off 94, Bytes 4
                bw.Write(header.mgaptr);//Off 98, Bytes 2
                bw.Write(header.framptr);//Off 100, Bytes 2
                bw.Write(header.trifidptr);//Off 102, Bytes 2
                bw.Write(header.naiptr);//Off 104, Bytes 2, The preceeding 4 shorts are for LM comparator graphics.
                bw.Write(header.Loc_ptr);//Off 106, Bytes 2, This and the following are for savings pre V1.24 data hd.seg.spc expansion bytes.
                bw.Write(header.nMCSdata);//Off 108, Bytes 2
                bw.Write(header.expHdr_ptr);//Off 110, Bytes 2
                for (int i = 0; i < 6; i++)
                    bw.Write(header.res3[i]); //Off 112, Bytes 12
                bw.Write(header.rrsfct); //Off 124, Bytes 4
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_HEADER WriteHeaderRecord", ex);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A 128-byte record: three shorts plus 61 reserved shorts (122 bytes).
    /// </summary>
    internal class Expansion_Header
    {
        public short OneEleven; //Offset 0, 2 bytes, number points to the next expansion header sequentially.
        public short GPSptr; //Offset 2 2 bytes, Position Record Pointer (Can be used elsewhere if required.) Currently not used.
        public short Rptptr; //Offset 4, 2 bytes, Report Parameters Pointer
        public short[] res1; //Offset 6, 122 bytes

        //Constructor
        public Expansion_Header()
        {
            res1 = new short[61];
        }

        /// <summary>
        /// Read in a MCAIO exansion header record from the input stream.
        /// </summary>
        /// <param name="br">Reader of the opened data file</param>
        /// <returns></returns>
        public static bool ReadExpansionHeader(BinaryReader br, ref Expansion_Header ExHeader)
        {
            // Unlike the other readers, this one has no try/catch, so end of stream propagates to
            // the caller.
            ExHeader.OneEleven = br.ReadInt16(); // 2 bytes, number points to the next expansion header sequentially.
            ExHeader.GPSptr = br.ReadInt16(); //Offset 2 2 bytes, Position Record Pointer (Can be used elsewhere if required.) Currently not used.
            ExHeader.Rptptr = br.ReadInt16(); //Offset 4, 2 bytes, Report Parameters Pointer
            for (int i = 0; i < 61; i++)
                ExHeader.res1[i] = br.ReadInt16(); //Offset 6, 122 bytes
            return true;
        }

        public static bool WriteExpansionHeader(BinaryWriter bw, Expansion_Header ExHeader)
        {
            bw.Write(ExHeader.OneEleven); // 2 bytes, number points to the next expansion header sequentially.
            bw.Write(ExHeader.GPSptr); //Offset 2 2 bytes, Position Record Pointer (Can be used elsewhere if required.) Currently not used.
            bw.Write(ExHeader.Rptptr); //Offset 4, 2 bytes, Report Parameters Pointer
            for (int i = 0; i < 61; i++)
                bw.Write(ExHeader.res1[i]); //Offset 6, 122 bytes
            return true;
        }
    }

    /// <summary>
    /// A 128-byte record: two shorts plus 124 bytes of text.
    /// </summary>
    internal class AppReport
    {
        public short nBytes; //Offset 0, 2 bytes,
        public short rptsource; //If rptsource 0 do not process.  If 1, process the following data as an IEEE 754 single precision float.
        public byte[] txt;

        private AppReport() // Let's keep the user from trying to instantiate this one.
        {
            // The local variable shadows the field, so the field txt stays null until
            // ReadAppReport sets it.
            byte[] txt = new byte[124];
        }

        public static bool ReadAppReport(BinaryReader br, ref AppReport report)
        {
            report.nBytes = br.ReadInt16(); //Offset 0, 2 bytes,
            report.rptsource = br.ReadInt16(); //Offset 2, 2 bytes, If rptsource 0 do not process.  If 1, process the following data as an IEEE 754 single precision float.
            report.txt = br.ReadBytes(124);
            return true;
        }
        public static bool WriteAppReport(BinaryWriter bw, AppReport report)
        {
            bw.Write(report.nBytes); //Offset 0, 2 bytes,
            bw.Write(report.rptsource); //Offset 2, 2 bytes, If rptsource 0 do not process.  If 1, process the following data as an IEEE 754 single precision float.
            // Writes as many bytes as txt holds, so the record is 128 bytes only when txt has 124;
            // a null txt throws.
            bw.Write(report.txt);
            return true;
        }
    }

    /// <summary>
    /// A 128-byte acquisition record of fixed-width byte fields; the sizes in the offset comments
    /// add up to 128.
    /// </summary>
    internal class INFORM_ACQ
    {
        public byte[] def_fname;             //offset 0, size 16
        public byte[] date;                  //offset 16, size 12
        public byte[] time;                  //offset 28, size 10
        public byte[] ltime;                 //offset 38, size 10
        public byte[] rtime;                 //offset 48, size 10
        public byte[] res1;                  //offset 58, size 34
        public byte[] startdate;             //offset 92, size 10
        public byte[] starttime;             //offset 102, size 8
        public byte[] stopdate;              //offset 110, size 10
        public byte[] stoptime;              //offset 120, size 8

        public INFORM_ACQ()
        {
            def_fname = new byte[16];
            date = new byte[12];
            time = new byte[10];
            ltime = new byte[10];
            rtime = new byte[10];
            res1 = new byte[34];
            startdate = new byte[10];
            starttime = new byte[8];
            stopdate = new byte[10];
            stoptime = new byte[8];
        }

        public static bool ReadAcqRecord(BinaryReader br, ref INFORM_ACQ acq)
        {
            try
            {
                // ReadBytes returns a shorter array at end of stream rather than throwing, so a
                // truncated file gives short fields and the method still returns true.
                acq.def_fname = br.ReadBytes(16);
                acq.date = br.ReadBytes(12);
                acq.time = br.ReadBytes(10);
                acq.ltime = br.ReadBytes(10);
                acq.rtime = br.ReadBytes(10);
                acq.res1 = br.ReadBytes(34);
                acq.startdate = br.ReadBytes(10);
                acq.starttime = br.ReadBytes(8);
                acq.stopdate = br.ReadBytes(10);
                acq.stoptime = br.ReadBytes(8);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_ACQ ReadAcqRecord", ex);
                return false;
            }
            return true;
        }

        public static bool WriteAcqRecord(BinaryWriter bw, INFORM_ACQ acq)
        {
            try
            {
                // Writes each array at its current length, so replacing a field with an array of
                // another size shifts every later offset.
                bw.Write(acq.def_fname);
                bw.Write(acq.date);
                bw.Write(acq.time);
                bw.Write(acq.ltime);
                bw.Write(acq.rtime);
                bw.Write(acq.res1);
                bw.Write(acq.startdate);
                bw.Write(acq.starttime);
                bw.Write(acq.stopdate);
                bw.Write(acq.stoptime);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_ACQ WriteAcqRecord", ex);
                return false;
            }
            return true;
        }
    }
}
