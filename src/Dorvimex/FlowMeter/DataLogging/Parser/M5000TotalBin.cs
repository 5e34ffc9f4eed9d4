/*
 * Reads the M5000 totals block from a fixed layout: it seeks to byte 50 and reads three 64-bit
 * counters and six 32-bit counters, 48 bytes in all, little-endian. The stream must be seekable
 * and at least 98 bytes long, or a read throws.
 */
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class M5000TotalBin
    {
        public ulong PowerOn;
        public ulong Measure_Coil;
        public ulong Magnetic;
        public uint Eeprom_Read;
        public uint Eeprom_Write;
        public uint Serial;
        public uint Irda;
        public uint IrLAP_Transmit;
        public uint OnTime;

        public void Parse(Stream stream)
        {
            stream.Seek(50, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(stream);
            PowerOn = reader.ReadUInt64();
            Measure_Coil = reader.ReadUInt64();
            Magnetic = reader.ReadUInt64();
            Eeprom_Read = reader.ReadUInt32();
            Eeprom_Write = reader.ReadUInt32();
            Serial = reader.ReadUInt32();
            Irda = reader.ReadUInt32();
            IrLAP_Transmit = reader.ReadUInt32();
            OnTime = reader.ReadUInt32();
        }
    }
}
