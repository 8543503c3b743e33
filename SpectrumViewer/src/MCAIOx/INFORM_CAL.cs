/*
 * Maps one fixed-size binary calibration record to fields and back: ReadCalRecord fills an
 * existing instance from a BinaryReader and WriteCalRecord emits the same fields in the same
 * order, so the two must stay in step. The on-disk layout is two shorts, 28 bytes, seven shorts, 8
 * bytes, three shorts and 68 bytes, 128 bytes in all, which differs from the field declaration
 * order. Both methods report failure as false after passing the exception to Err.HandleException.
 */
using System;

using System.IO;
namespace MCAIOx
{
    class INFORM_CAL
    {
        public byte[] res1;
        public short desptr;
        public short cal1ptr;
        public short cal2ptr;
        public short efprptr;
        public short res2;
        public short enprptr;
        public short neppr;
        public byte[] res3;
        public short maxever;
        public short maxrec;
        public short numpairs;
        public byte[] res4;
        public short one =1;
        public short twofiftysix = 256;

        /// <summary>
        /// The byte arrays are pre-sized to their record widths, so a new instance written before
        /// any read still produces the full 128 bytes.
        /// </summary>
        public INFORM_CAL()
        {
            res1 = new byte[28];
            res3 = new byte[8];
            res4 = new byte[68];
        }

        public static bool ReadCalRecord(BinaryReader br, ref INFORM_CAL cal)
        {
            try
            {
                cal.one = br.ReadInt16();
                cal.twofiftysix = br.ReadInt16();
                // ReadBytes returns a shorter array instead of throwing when the stream ends
                // early, while ReadInt16 throws; only the latter reaches the catch.
                cal.res1 = br.ReadBytes(28);
                cal.desptr = br.ReadInt16();
                cal.cal1ptr = br.ReadInt16();
                cal.cal2ptr = br.ReadInt16();
                cal.efprptr = br.ReadInt16();
                cal.res2 = br.ReadInt16();
                cal.enprptr = br.ReadInt16();
                cal.neppr = br.ReadInt16();
                cal.res3 = br.ReadBytes(8);
                cal.maxever = br.ReadInt16();
                cal.maxrec = br.ReadInt16();
                cal.numpairs = br.ReadInt16();
                cal.res4 = br.ReadBytes(68);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_CAL ReadCalRecord", ex);
                return false;
            }
            return true;
        }
        public static bool WriteCalRecord(BinaryWriter bw, INFORM_CAL cal)
        {
            try
            {
                bw.Write(cal.one);
                bw.Write(cal.twofiftysix);
                bw.Write(cal.res1);

                bw.Write(cal.desptr);
                bw.Write(cal.cal1ptr);
                bw.Write(cal.cal2ptr);
                bw.Write(cal.efprptr);
                bw.Write(cal.res2);
                bw.Write(cal.enprptr);
                bw.Write(cal.neppr);
                bw.Write(cal.res3);
                bw.Write(cal.maxever);
                bw.Write(cal.maxrec);
                bw.Write(cal.numpairs);
                bw.Write(cal.res4);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_CAL WriteCalRecord", ex);
                return false;
            }
            return true;
        }

    }
}
