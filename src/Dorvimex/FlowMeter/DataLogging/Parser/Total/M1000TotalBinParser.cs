/*
 * Decodes an M1000 totalizer image into TotalBinItem entries at fixed offsets. Parse reads the
 * leading 16-bit CRC, rereads the whole stream, checks the CRC over everything after the first two
 * bytes and throws on mismatch, then adds a write counter, six double totalizers and a power-up
 * counter. Every field is added even when the file is too short for it, in which case it keeps the
 * placeholder value from TotalBinItem.CreateNew. Bytes after the power-up counter become one final
 * item holding their hex.
 */
using DORVIMEX.FlowMeter.Devices.CRC;
using Dorvimex.FlowMeter.DataLogging.Parser;
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class M1000TotalBinParser : BaseParser, ITotalParser
    {
        /// <summary>
        /// Replaced by a new list on each Parse, so a list taken from Items earlier keeps the
        /// previous results.
        /// </summary>
        List<TotalBinItem> items;
        ushort crc;
        public List<TotalBinItem> Items
        {
            get { return this.items; }
        }

        public M1000TotalBinParser()
        {
            this.items = new List<TotalBinItem>();
        }

        /// <summary>
        /// Appends before the caller checks the length, so Items always lists fields in offset
        /// order, short or not.
        /// </summary>
        private TotalBinItem AddNewItem(byte[] allBytes, ushort address, int length)
        {
            TotalBinItem i = TotalBinItem.CreateNew(allBytes, address, length);
            items.Add(i);
            return i;
        }

        public void Parse(Stream stream)
        {
            this.items = new List<TotalBinItem>();

            // The CRC is read little-endian; rewinding and reading Length bytes needs a seekable
            // stream whose length fits an int.
            BinaryReader reader = new BinaryReader(stream);
            // Crc
            this.crc = reader.ReadUInt16();
            stream.Seek(0, SeekOrigin.Begin);
            byte[] allBytes = reader.ReadBytes((int)reader.BaseStream.Length);
            // Checksum
            ushort crcComputed = Crc1021.Crc1021_Get(allBytes, 2, allBytes.Length - 2);
            if (this.crc != crcComputed)
                throw new Exception(String.Format("Crc není platný file = {0:X}, computed = {1:X}", this.crc, crcComputed));

            // 2-9
            TotalBinItem i = this.AddNewItem(allBytes, 2, 8);
            // For a 40-byte file the item at 34 with length 8 needs 42 bytes, so it keeps its
            // placeholder and gets no name.
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Counter (number of writes to totalizer)";
                // The counter is a 64-bit unsigned integer.
                i.Value = BitConverter.ToUInt64(allBytes, i.Id).ToString();
                i.Format = "u64";
                i.SetHexValue(allBytes);
            }


            // 10-17
            i = this.AddNewItem(allBytes, 10, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T1+ [m³]";
                // G7 shows up to seven significant digits.
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 18-25
            i = this.AddNewItem(allBytes, 18, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T1- [m³]";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 26-33
            i = this.AddNewItem(allBytes, 26, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T1n [m³]";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 34-41
            i = this.AddNewItem(allBytes, 34, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T2+ [m³]";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 42-49
            i = this.AddNewItem(allBytes, 42, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T2- [m³]";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 50-57
            i = this.AddNewItem(allBytes, 50, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer T2n [m³]";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 58-
            i = this.AddNewItem(allBytes, 58, 4);
            // The power-up counter takes bytes 58 to 61, so a complete image is 62 bytes.
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Power Up Counter";
                i.Value = BitConverter.ToUInt32(allBytes, i.Id).ToString();
                i.Format = "u32";
                i.SetHexValue(allBytes);
            }

            // Uses the power-up item's end, 62; a 70-byte file gets a trailing item at 62 with
            // length 8, whose Name stays unset.
            if (allBytes.Length > i.Id + i.Length)
            {
                ushort address = (ushort)(i.Id + i.Length);
                int len = allBytes.Length - (i.Id + i.Length);
                i = AddNewItem(allBytes, address, len);
                i.Value = "Rest to end of file";
                i.Format = "unknown";
                i.SetHexValue(allBytes);
            }

        }
    }
}
