/*
 * Decodes an iSonic totalizer image into TotalBinItem entries at fixed offsets. Parse checks the
 * leading 16-bit CRC over the rest of the file and throws on mismatch, then adds a 64-bit counter,
 * a double totalizer and a 32-bit power-up counter. Fields the file is too short for are still
 * listed with their placeholder value, and bytes after the last field become one final hex item.
 */
using DORVIMEX.FlowMeter.Devices.CRC;
using Dorvimex.FlowMeter.DataLogging.Parser;
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class iSonicTotalBinParser : BaseParser, ITotalParser
    {
        List<TotalBinItem> items;
        ushort crc;
        public List<TotalBinItem> Items
        {
            get { return this.items; }
        }

        public iSonicTotalBinParser()
        {
            this.items = new List<TotalBinItem>();
        }

        public void Parse(Stream stream)
        {
            // Replaced on each call, so earlier results are not mixed into the new list.
            this.items = new List<TotalBinItem>();

            BinaryReader reader = new BinaryReader(stream);
            // Crc
            this.crc = reader.ReadUInt16();
            stream.Seek(0,SeekOrigin.Begin);
            byte[] allBytes = reader.ReadBytes((int)reader.BaseStream.Length);
            // Checksum
            ushort crcComputed = Crc1021.Crc1021_Get(allBytes, 2, allBytes.Length - 2);
            if (this.crc != crcComputed)
                throw new Exception(String.Format("Crc není platný file = {0:X}, computed = {1:X}", this.crc, crcComputed));

            // 2-10
            TotalBinItem i = this.AddNewItem(allBytes, 2, 8);
            // A complete image needs 22 bytes; a shorter file leaves the later items with the
            // placeholder value.
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Counter";
                i.Value = BitConverter.ToUInt64(allBytes, i.Id).ToString();
                i.Format = "u64";
                i.SetHexValue(allBytes);
            }

            // 10-18
            i = this.AddNewItem(allBytes, 10, 8);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Totalizer";
                i.Value = BitConverter.ToDouble(allBytes, i.Id).ToString("G7");
                i.Format = "double";
                i.SetHexValue(allBytes);
            }

            // 18-22
            i = this.AddNewItem(allBytes, 18, 4);
            if (i.IsEnoughtDataToRead(allBytes))
            {
                i.Name = "Power Up Counter";
                i.Value = BitConverter.ToUInt32(allBytes, i.Id).ToString();
                i.Format = "u32";
                i.SetHexValue(allBytes);
            }

            // Starts right after the power-up counter at 22; a 30-byte file adds an item at 22 of
            // length 8.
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

        /// <summary>
        /// Appends before any length check, so Items keeps offset order.
        /// </summary>
        private TotalBinItem AddNewItem(byte[] allBytes, ushort address, int length)
        {
            TotalBinItem i = TotalBinItem.CreateNew(allBytes, address, length);
            items.Add(i);
            return i;
        }

    }
}
