using System;
using System.Text;

namespace SpectrumViewer
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) of a string, used for the registration code.
    /// </summary>
    public static class CRC32
    {
        private static readonly uint[] table = MakeTable();

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        /// <summary>
        /// CRC-32 of the string's ASCII bytes, e.g. "123456789" gives 0xCBF43926.
        /// </summary>
        public static uint CRC32String(string s)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.ASCII.GetBytes(s))
                crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
