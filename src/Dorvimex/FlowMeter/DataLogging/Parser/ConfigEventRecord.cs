/*
 * Decodes one variable-length configuration event: a size byte, six bytes of date and time, an
 * access level, a big-endian parameter id and a type code, then a value whose encoding the type
 * code selects. Name, EnumTextId and EnumText are not read from the stream; the caller fills them
 * after Parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Dorvimex.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class ConfigEventRecord
    {
        public DateTime CreateTime;
        public byte AccessLevel;
        public string AccessLevelAsString;
        public ushort ParameterId;
        public byte ParameterType;
        public string Value;
        public string Name;
        public int EnumTextId;
        public string EnumText;
        

        public ConfigEventRecord()
        {
        }

        /// <summary>
        /// The date bytes are year offset from 2000, month and day; the time bytes are hour, minute
        /// and second. Bytes outside valid ranges make the DateTime constructor throw.
        /// </summary>
        private DateTime GetDateTime(byte[] date, byte[] time)
        {
            return new DateTime(2000 + date[0], date[1], date[2], time[0], time[1], time[2]);
        }

        public void Parse(Stream stream)
        {
            // The reader and the direct ReadByte calls below work on the same stream, so the field
            // order here is the record layout.
            BinaryReaderBigEndian reader = new BinaryReaderBigEndian(stream);

            byte size = (byte)stream.ReadByte();
            byte[] date = new byte[3];
            byte[] time = new byte[3];
            stream.Read(date, 0, 3);
            stream.Read(time, 0, 3);
            this.CreateTime = GetDateTime(date, time);
            this.AccessLevel = (byte)stream.ReadByte();
            this.ParameterId = reader.ReadUInt16();
            this.ParameterType = (byte)stream.ReadByte();

            // The size counts the 10 bytes of fixed fields after it, so a size of 10 or less means
            // the record carries no value.
            if (size > 10)
            {
                // Type 0 is an unsigned 16-bit value, 1 a float shown with up to four decimals, 2
                // ASCII text of size minus 10 bytes, 3 an unsigned 32-bit value; any other code
                // throws. Only type 2 uses the size, so a size of 14 gives four characters. Value
                // stays null when size is 10 or less.
                switch (this.ParameterType)
                {
                    case 0:
                        this.Value = reader.ReadUInt16().ToString();
                        break;
                    case 1:
                        this.Value = reader.ReadSingle().ToString("0.####");
                        break;
                    case 2:
                        this.Value = ReadString(reader, size - 10);
                        break;
                    case 3:
                        this.Value = reader.ReadUInt32().ToString();
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        private byte[] ConvertToByteArray(ushort[] values)
        {
            List<byte> bytes = new List<byte>();
            foreach (ushort v in values)
            {
                ushort out1 = (ushort)IPAddress.NetworkToHostOrder((Int16)v);
                bytes.AddRange(BitConverter.GetBytes(out1));
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Reads the given number of bytes, fewer at the end of the stream, and decodes them as
        /// ASCII.
        /// </summary>
        private string ReadString(BinaryReader r, int lenght)
        {
            return Encoding.ASCII.GetString(r.ReadBytes(lenght));
        }
    }
}
