/*
 * Moves one fixed 128-byte record, kept as seven raw byte fields, between a binary stream and
 * memory. The reader fills the fields in stream order and the writer emits them in that same
 * order, so a written record reads back field for field. Failures go to Err.HandleException and
 * return false.
 */
using System;
using System.IO;

namespace MCAIOx
{
    internal class INFORM_CAL2
    {
        public byte[] calspc;
        public byte[] credat;
        public byte[] cretim;
        public byte[] res1;
        public byte[] effdat;
        public byte[] efftim;
        public byte[] res2;

        public INFORM_CAL2()
        {
            calspc = new byte[32];
            credat = new byte[10];
            cretim = new byte[8];
            res1 = new byte[14];
            effdat = new byte[10];
            efftim = new byte[8];
            res2 = new byte[46];
            
        }

        public static bool ReadCal2Record(BinaryReader br, ref INFORM_CAL2 cal2)
        {
            try
            {
                // ReadBytes returns a short array instead of throwing at end of stream, so a
                // truncated record still yields true.
                cal2.calspc = br.ReadBytes(32);
                cal2.credat = br.ReadBytes(10);
                cal2.cretim = br.ReadBytes(8);
                cal2.res1 = br.ReadBytes(14);
                cal2.effdat = br.ReadBytes(10);
                cal2.efftim = br.ReadBytes(8);
                cal2.res2 = br.ReadBytes(46);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_CAL2 ReadCal2Record", ex);
                return false;
            }
            return true;
        }

        public static bool WriteCal2Record(BinaryWriter bw, INFORM_CAL2 cal2)
        {
            try
            {
                // Each array is written at its current length, so only the constructor's sizes
                // keep later fields at their offsets.
                bw.Write(cal2.calspc);
                bw.Write(cal2.credat);
                bw.Write(cal2.cretim);
                bw.Write(cal2.res1);
                bw.Write(cal2.effdat);
                bw.Write(cal2.efftim);
                bw.Write(cal2.res2);
            }
            catch (Exception ex)
            {
                Err.HandleException("INFORM_CAL2 WriteCal2Record", ex);
                return false;
            }
            return true;
        }
    }
}
