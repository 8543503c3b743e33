/*
 * Reads or writes whole arrays of 32-bit ints, floats or bytes through a BinaryReader or
 * BinaryWriter, one element at a time. The array's length sets the count, so the caller allocates
 * it. Each Read/Write pair uses the same layout, so writing then reading in the same order gives
 * back the same values.
 */
using System.IO;

namespace MCAIOx
{
    class INFORM_DATA
    {
        private INFORM_DATA()
        {
        }

        /// <summary>
        /// Fills every slot from the stream. If the stream ends early, EndOfStreamException is
        /// thrown and the array is left partly filled.
        /// </summary>
        public static void Read_Int(BinaryReader br, int[] Idata)
        {
            for (int i = 0; i < Idata.Length; i++)
                Idata[i] = br.ReadInt32();
        }

        public static void Write_Int(BinaryWriter bw, int[] Idata)
        {
            for (int i = 0; i < Idata.Length; i++)
                bw.Write(Idata[i]);
        }

        public static void Read_Float(BinaryReader br, float[] Fdata)
        {
            for (int i = 0; i < Fdata.Length; i++)
                Fdata[i] = br.ReadSingle();
        }

        public static void Write_Float(BinaryWriter bw, float[] Fdata)
        {
            for (int i = 0; i < Fdata.Length; i++)
                bw.Write(Fdata[i]);
        }

        public static void Read_Byte(BinaryReader br, byte[] Bdata)
        {
            for (int i = 0; i < Bdata.Length; i++)
                Bdata[i] = br.ReadByte();
        }
        public static void Write_Byte(BinaryWriter bw, byte[] Bdata)
        {
            for (int i = 0; i < Bdata.Length; i++)
                bw.Write(Bdata[i]);
        }   
    }
}
