/*
 * Reads one error counter entry: a one-byte id followed by a 16-bit count in the little-endian
 * order BinaryReader uses. The reader is not disposed, so the stream stays open for the next
 * entry.
 */
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class ErrorCounter
    {
        public byte ErrorId;
        public ushort Value;

        public void Parse(Stream stream)
        {
            ErrorId = (byte)stream.ReadByte();
            BinaryReader reader = new BinaryReader(stream);
            Value = reader.ReadUInt16();
        }
    }
}
