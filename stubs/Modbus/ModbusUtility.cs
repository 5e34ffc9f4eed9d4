// Stand-in for the outside Modbus library, written from its callers: byte helpers and the RTU
// CRC.
using Modbus.Data;

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>
        /// size bytes from start as big-endian words; an odd last byte is dropped.
        /// </summary>
        public static RegisterCollection Slice(this byte[] src, int start, int size)
        {
            ushort[] words = new ushort[size / 2];
            for (int i = 0; i < words.Length; i++)
                words[i] = (ushort)(src[start + 2 * i] << 8 | src[start + 2 * i + 1]);
            return new RegisterCollection(words);
        }

        /// <summary>
        /// CRC-16/MODBUS (reflected poly 0xA001, init 0xFFFF). Sent low byte first.
        /// </summary>
        public static ushort CalculateCrc(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
