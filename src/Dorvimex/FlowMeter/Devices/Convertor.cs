/*
 * Splits 32-bit floats and unsigned integers into pairs of 16-bit words with the high word first,
 * and joins such a pair back into an unsigned integer; ToUInt32 undoes ToRegisters(UInt32).
 */
using System;
using System.Text;

namespace DORVIMEX.FlowMeter.Devices {
    public static class Convertor {
        /// <summary>
        /// Separa un valor en dos registros.
        /// </summary>
        public static UInt16[] ToRegisters(this float f32) {
            UInt16 high, low;
            byte[] bytes = BitConverter.GetBytes(f32);
            // On a little-endian host bytes[0] is the least significant byte, so low gets the
            // float's lower 16 bits.
            low  = (UInt16)(bytes[0] + (bytes[1] << 8));
            high = (UInt16)(bytes[2] + (bytes[3] << 8));

            UInt16[] result = { high, low };
            return result;
        }

        /// <summary>
        /// Converts only f32[0] and f32[1], giving high, low, high, low; an array with fewer than
        /// two elements throws.
        /// </summary>
        public static UInt16[] ToRegisters(float[] f32) {
            UInt16 high, low, high2, low2;
            byte[] bytes = BitConverter.GetBytes(f32[0]);
            low = (UInt16)(bytes[0] + (bytes[1] << 8));
            high = (UInt16)(bytes[2] + (bytes[3] << 8));
            bytes = BitConverter.GetBytes(f32[1]);
            low2 = (UInt16)(bytes[0] + (bytes[1] << 8));
            high2 = (UInt16)(bytes[2] + (bytes[3] << 8));

            UInt16[] result = { high, low, high2, low2 };
            return result;
        }

        public static UInt16[] ToRegisters(this UInt32 u32) {
            UInt16 low = (UInt16)(u32 & 0xFFFF);
            UInt16 high = (UInt16)((u32 & 0xFFFF0000) >> 16);
            // For example 0x12345678 gives {0x1234, 0x5678}, and ToUInt32 on that pair returns
            // 0x12345678.
            UInt16[] result = { high, low };
            return result;
        }

        public static UInt32 ToUInt32(ushort[] values) {
            UInt32 result = values[0];
            result <<= 16;
            result |= values[1];
            return result;
        }

    }
}
