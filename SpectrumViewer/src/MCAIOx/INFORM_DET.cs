/*
 * Moves one fixed-size detector record between a binary stream and its fields. The record is 128
 * bytes: two leading Int16 values, then reserved blocks of 8, 40, 42 and 26 bytes with four Int16
 * fields between them, read and written in the same order. Both methods report a failure through
 * Err.HandleException and return false.
 */
using System;
using System.IO;

namespace MCAIOx
{
    class INFORM_DET
    {
        public byte[] res1;
        public Int16 desptr;
        public byte[] res2;
        public Int16 maxever;
        public Int16 maxrec;
        public byte[] res3;
        public Int16 detid;
        public byte[] res4;
        public Int16 one = 1;
        public Int16 sixteen = 16;

        /// <summary>
        /// Sizes the reserved blocks to the record layout, so a fresh instance writes a full
        /// 128-byte record.
        /// </summary>
        public INFORM_DET()
        {
            res1 = new byte[8];
            res2 = new byte[40];
            res3 = new byte[42];
            res4 = new byte[26];
        }

        public static bool ReadDetRecord(BinaryReader br, ref INFORM_DET det)
        {
            try
            {
                det.one = br.ReadInt16();
                det.sixteen = br.ReadInt16();
               
                // At end of stream, ReadBytes returns a shorter array instead of throwing. The
                // next ReadInt16 then throws, so the method returns false with the record partly
                // updated.
                det.res1 = br.ReadBytes(8);
                det.desptr = br.ReadInt16();
                
                det.res2 = br.ReadBytes(40);
                det.maxever = br.ReadInt16();
                det.maxrec = br.ReadInt16();
                
                det.res3 = br.ReadBytes(42);
                det.detid = br.ReadInt16();
                det.res4 = br.ReadBytes(26);
            }
            catch (Exception e)
            {
               Err.HandleException("INFORM_DET ReadDetRecord", e);
               return false;
            }
            return true;
        }

        public static bool WriteDetRecord(BinaryWriter bw, INFORM_DET det)
        {
            try
            {
                bw.Write(det.one);
                bw.Write(det.sixteen);
                bw.Write(det.res1);
                bw.Write(det.desptr);
                bw.Write(det.res2);
                bw.Write(det.maxever);
                bw.Write(det.maxrec);
                bw.Write(det.res3);
                bw.Write(det.detid);
                bw.Write(det.res4);
            }
            catch (Exception e)
            {
                Err.HandleException("INFORM_DET WriteDetRecord", e);
                return false;
            }
            return true;
        }
    }
}
