using System;

namespace DORVIMEX.FlowMeter.Devices.CRC
{
    /// <summary>
    /// CRC-16 with polynomial 0x1021, initial value 0xFFFF, not reflected; checks firmware images
    /// and the meter's binary files.
    /// </summary>
    public static class Crc1021
    {
        public static ushort Crc1021_Get(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
