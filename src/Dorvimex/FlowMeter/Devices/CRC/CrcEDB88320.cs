using System;
using System.Text;

namespace DORVIMEX.FlowMeter.Devices.CRC
{
    /// <summary>
    /// CRC-32, reflected polynomial 0xEDB88320, initial value and final xor 0xFFFFFFFF; a string
    /// is taken as its ASCII bytes.
    /// </summary>
    public class CrcEDB88320
    {
        public uint Get(string text)
        {
            return Get(Encoding.ASCII.GetBytes(text));
        }

        public uint Get(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
