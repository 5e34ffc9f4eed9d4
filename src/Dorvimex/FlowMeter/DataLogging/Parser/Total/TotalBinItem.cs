/*
 * One field of a totalizer image: byte offset Id, byte length, name, a Format code, the decoded
 * value as text and the raw bytes as hex. Parsers create it through CreateNew, check
 * IsEnoughtDataToRead before decoding, then fill Value either directly or through
 * GetValueByFormat.
 */
using System;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.ToolsLibrary;
using Dorvimex.Flowmeter.DataLogging.Parser.Base;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class TotalBinItem
    {
        public ushort Id { get; set; }
        public string IdAsString { get; set; }
        public string Format { get; set; }
        public int Length { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string HexValue { get; set; }

        /// <summary>
        /// The field must end within the data; Id 58 with Length 4 needs at least 62 bytes.
        /// </summary>
        public bool IsEnoughtDataToRead(byte[] data)
        {
            return (this.Id + this.Length) <= data.Length;
        }

        /// <summary>
        /// The end index is Id plus Length, so call this only after the bounds check.
        /// </summary>
        public void SetHexValue(byte[] data)
        {
            this.HexValue = StringTool.ByteArrayToHexText(data, this.Id, this.Id + this.Length, " ");
        }
        
        public override string ToString()
        {
            return String.Format("{0}:{1}={2}", this.Id, this.Name, this.Value);
        }

        /// <summary>
        /// Value starts as a placeholder that stays when the data is too short to decode;
        /// IdAsString shows the offset in decimal and hex, so 26 becomes "26 (0x1A)".
        /// </summary>
        public static TotalBinItem CreateNew(byte[] allBytes, ushort address, int length)
        {
            TotalBinItem item = new TotalBinItem();
            item.Id = address;
            item.IdAsString = String.Format("{0} (0x{0:X})", item.Id);
            item.Value = "Data are shorter than address.";
            item.Length = length;
            return item;
        }

        /// <summary>
        /// Numeric formats read at Id in the machine's byte order through BitConverter and throw if
        /// the field runs past the array; ASCIIZ uses Length as its limit, and an unknown code
        /// yields explanatory text instead of throwing.
        /// </summary>
        internal string GetValueByFormat(byte[] allBytes)
        {
            switch (this.Format)
            {
                case "s32":
                    return BitConverter.ToInt32(allBytes, this.Id).ToString();
                case "u32":
                    return BitConverter.ToUInt32(allBytes, this.Id).ToString();
                case "u64":
                    return BitConverter.ToUInt64(allBytes, this.Id).ToString();
                case "double":
                    return BitConverter.ToDouble(allBytes, this.Id).ToString("G7");
                case "float":
                    return ParserTool.ReadFloat(allBytes, this.Id, false).ToString("G7");
                case "u16":
                    return BitConverter.ToUInt16(allBytes, this.Id).ToString();
                case "u8":
                    return allBytes[this.Id].ToString();
                case "ASCIIZ":
                    return ParserTool.ReadAsciiZ(allBytes, this.Id, this.Length);
                case "sRTC":
                    return ParserTool.ReadsRTC(allBytes, this.Id);
                default:
                    return "Unknown format: " + this.Format;
            }
        }
    }
}
