// Stand-in for the outside Modbus library, written from its callers: M-Bus helpers. On an
// M-Bus link (ModbusFraming.MeterBus) ModbusTransport sends frames that start with
// StartOfFrame raw and reads the one-byte acknowledge.
using System.Collections.Generic;

namespace Modbus.IO
{
    public static class MeterBusTransport
    {
        /// <summary>
        /// First byte of an M-Bus long frame; the select request uses it as its function code.
        /// </summary>
        public const byte StartOfFrame = 0x68;

        /// <summary>
        /// Single-character M-Bus acknowledge.
        /// </summary>
        public const byte Acknowledge = 0xE5;

        /// <summary>
        /// M-Bus checksum: sum of the bytes from startIndex, modulo 256.
        /// </summary>
        public static byte GetCheckSum(List<byte> bytes, int startIndex)
        {
            int sum = 0;
            for (int i = startIndex; i < bytes.Count; i++)
                sum += bytes[i];
            return (byte)sum;
        }
    }
}
