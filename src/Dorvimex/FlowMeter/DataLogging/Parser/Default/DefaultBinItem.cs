/*
 * Decodes one ID-tagged value from a device dump into display text. A value comes either from a
 * big-endian reader, as a two-byte ID, a one-byte length and that many data bytes, or as an ID
 * with its bytes already split out. Both paths look the ID up in the description table and choose
 * a decoder by the item's format name. Unknown IDs and formats still show the bytes as hex.
 */
using System;
using System.Linq;
using System.Text;
using Dorvimex.IO;
using Dorvimex.ToolsLibrary;
using Dorvimex.Flowmeter.DataLogging.Parser.Base;
using Rennefen.Zenlebex.Common.Tools;
using FlowMeterTool.Entities;
namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
	public class DefaultBinItem
	{
		public ushort Id { get; set; }
		public string IdAsString { get; set; }
		public int Length { get; set; }
		public byte[] Data { get; set; }
		public string Name { get; set; }
		public string Value { get; set; }
		public string HexValue { get; set; }
		public string Format { get; set; }

		/// <summary>
		/// Moves the reader forward 3 + len bytes. The ID is read most significant byte first, so
		/// bytes 21 0F give 8463 and IdAsString "8463 (0x210F)".
		/// </summary>
		internal void Parse(BinaryReaderBigEndian r, DefaultBinDB db, bool isBigEndian)
		{
			Id = r.ReadUInt16();
			IdAsString = string.Format("{0} (0x{0:X})", Id);
			byte len = r.ReadByte();
			byte[] data = r.ReadBytes(len);
			Length = len;
			// The hex dump is taken before decoding because the DOUBLE and U16 cases reverse the
			// byte array in place.
			HexValue = StringTool.ByteArrayToHexText(data, 0, -1, " ");
			SetNameAndValue(db, len, data, isBigEndian);
		}

		internal void Parse(ushort id, byte[] data, DefaultBinDB db, bool isBigEndian)
		{
			Id = id;
			IdAsString = string.Format("{0} (0x{0:X})", Id);
			Length = data.Length;
			HexValue = StringTool.ByteArrayToHexText(data, 0, -1, " ");
			SetNameAndValue(db, data.Length, data, isBigEndian);
		}
		private void SetNameAndValue(DefaultBinDB db, int len, byte[] data, bool isBigEndian)
		{
			DefaultBinDB.Item rec = db.GetItemById(Id);
			if (rec == null)
			{
				Name = "Unknown";
				Value = StringTool.ByteArrayToHexText(data, 0, -1, " ");
				Format = "Unknown";
			}
			else
			{
				Name = rec.Name;
				Format = rec.Format;
				// Format names are matched case-insensitively. Each case reads fixed offsets, so
				// the data must hold at least the bytes its format uses.
				switch (rec.Format.ToUpper())
				{
					case "HEX":
						Value = StringTool.ByteArrayToHexText(data, 0, -1, " ");
						break;
					case "ENUM":
                        if (rec.Enums.Count > 0)
                        {
                            // Only the first byte picks the label: a value of 1 with labels
                            // "0:RMS;1:Average" shows "Average". An empty label list falls back to
                            // hex.
                            byte enumValue = data[0];
                            if (rec.Enums.Keys.Contains(enumValue))
                            {
                                Value = rec.Enums[enumValue];
                            }
                            else
                            {
                                Value = string.Format("Unknown enum value: {0}", enumValue);
                            }
                        }
                        else
                        {
                            Value = StringTool.ByteArrayToHexText(data, 0, -1, " ");
                        }
						break;
					case "ASCIIZ":
                        Value = ParserTool.ReadAsciiZ(data, 0, len);
						break;
					case "LATIN-1":
                        Value = Encoding.GetEncoding("iso-8859-1").GetString(data, 0, len);
                        int index = Value.IndexOf('\0');
                        if (index >= 0)
                            Value = Value.Substring(0, index);
						break;
					case "UTF-8":
                        Value = Encoding.UTF8.GetString(data, 0, len);
                        index = Value.IndexOf('\0');
                        if (index >= 0)
                            Value = Value.Substring(0, index);
						break;
					case "FLOAT":
                        Value = ParserTool.ReadFloat(data, 0, isBigEndian).ToString("G7");
						break;
                    case "FLOAT_FLOAT":
                        // Two floats sit back to back in bytes 0-3 and 4-7 and are joined with " |
                        // ".
                        float singlePart1 = ParserTool.ReadFloat(data, 0, isBigEndian);
                        float singlePart2 = ParserTool.ReadFloat(data, 4, isBigEndian);
                        Value = singlePart1.ToString("G7") + " | " + singlePart2.ToString("G7");
                        break;
                    case "FLOAT_S32":
                    case "S32_FLOAT":
                        // The format name gives the order: FLOAT_S32 has the float in bytes 0-3 and
                        // the int in bytes 4-7, S32_FLOAT the int first.
                        bool isIntFirst = rec.Format.ToUpper() == "S32_FLOAT";
                        int intPart = ParserTool.ReadInt32(data, isIntFirst ? 0 : 4, isBigEndian);
                        float floatPart = ParserTool.ReadFloat(data, isIntFirst ? 4 : 0, isBigEndian);
                        // The float is always printed before the integer, whatever order they were
                        // stored in.
                        Value = floatPart.ToString("G7") + " | " +intPart.ToString();
                        break;

					case "U8U32":
						Value = StringTool.ByteArrayToHexText(data, 0, -1, " ");
						break;
					case "DOUBLE":
						// For big-endian data the array is reversed and passed to
						// Swap4BytesInDouble before BitConverter reads it.
						if (isBigEndian)
						{
							Array.Reverse(data);
							Rennefen.Zenlebex.Common.Tools.ArrayTools.Swap4BytesInDouble(data);
						}

						Value = BitConverter.ToDouble(data, 0).ToString("G7");
						break;
					// Big-endian bytes 01 02 are reversed to 02 01, so BitConverter gives 258 on a
					// little-endian host.
					case "U16":
						if (isBigEndian)
							Array.Reverse(data);
						Value = BitConverter.ToUInt16(data, 0).ToString();
						break;
					case "U8":
						Value = data[0].ToString();
						break;
					case "IP":
						Value = string.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
						break;
					// Byte 0 is the day, byte 1 the month and byte 2 the years past 1900. The year
					// comes first, with month and day padded to two digits.
					case "DATE":
						Value = string.Format("{2}-{1:00}-{0:00}", data[0], data[1], data[2] + 1900);
						break;
					case "PACKED":
                        Value = StringTool.UnpackAscii(data, 0, data.Length);
                        break;
                    // The last three bytes hold a date in the DATE layout. The bytes before them
                    // are unpacked as text, and the two parts are joined with " | ".
                    case "PACKED_DATE":
                        Value = StringTool.UnpackAscii(data, 0, data.Length - 3);
                        Value += " | " + string.Format("{2}-{1:00}-{0:00}", data[len-3], data[len-2], data[len-1] + 1900);
                        break;
					// The two bytes are joined in the file's byte order, so 12 34 big-endian gives
					// 0x1234, and MBUSTools turns that number into text.
					case "MANUFACTURER_ID":
						ushort mid;
						if (isBigEndian)
							mid = (ushort)((data[0] << 8) | data[1]);
						else
							mid = (ushort)((data[1] << 8) | data[0]);

						Value = MBUSTools.GetMBUSManufacturer(mid);
						break;

					default:
                        Value = "Unknown format " + rec.Format + ": " + StringTool.ByteArrayToHexText(data, 0, -1, " ");
						break;
				}
			}
		}

        public override string ToString()
        {
            return string.Format("{0}:{1}={2}", Id, Name, Value);
        }
    }
}
