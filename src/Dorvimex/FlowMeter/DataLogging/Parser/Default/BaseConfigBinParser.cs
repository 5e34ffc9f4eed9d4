/*
 * Parses a configuration image into DefaultBinValues by checking its CRC and then reading each
 * field at the offset a ConfigBinMap gives. Subclasses load the map, which selects the
 * device-specific layout; each map entry links a byte offset in the file to an item in the default
 * parameter database, and that item supplies the field's length and how DefaultBinItem decodes it.
 * Bytes after the point where the last read stopped are reported as one trailing item holding
 * their hex.
 */
using DORVIMEX.FlowMeter.Devices.CRC;
using Dorvimex.FlowMeter.DataLogging.Parser;
using Dorvimex.IO;
using Dorvimex.ToolsLibrary;
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class BaseConfigBinParser : BaseParser, IParser
    {
        protected DefaultBinValues values;
        protected DefaultBinDB db;
        protected ConfigBinMap map;

        public DefaultBinValues Values
        {
            get
            {
                return values;
            }
        }
        /// <summary>
        /// Passed to DefaultBinItem.Parse for decoding each field; the reads in this class take raw
        /// bytes and do not depend on it.
        /// </summary>
        protected bool isBigEndian = false;

        public BaseConfigBinParser(bool isBigEndian)
        {
            this.isBigEndian = isBigEndian;
            values = new DefaultBinValues();
            db = new DefaultBinDB();
            db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Default.DEFAULT_BIN.CSV");
            map = new ConfigBinMap();
        }

        public void Parse(Stream stream)
        {
            // A new list on each call, so Values holds only the latest parse.
            this.values.Items = new List<DefaultBinItem>();
            BinaryReaderBigEndian reader = new BinaryReaderBigEndian(stream);

            // The first two bytes are the CRC and the rest of the stream is read into bufferData
            // for checking, which assumes the stream starts at position 0.
            byte[] bufferCrc = reader.ReadBytes(2);
            this.values.Crc = BitConverter.ToUInt16(bufferCrc, 0);
            byte[] bufferData = reader.ReadBytes((int)reader.BaseStream.Length - 2);

            ushort crcComputed = Crc1021.Crc1021_Get(bufferData, 0, bufferData.Length);
            if (this.values.Crc != crcComputed)
                throw new Exception(String.Format("Crc není platný file = {0:X}, computed = {1:X}", this.values.Crc, crcComputed));

            // Map offsets are absolute positions in the file, CRC bytes included, since Seek uses
            // i.Id as given.
            foreach (ConfigBinMap.Item i in this.map.Items)
            {
                DefaultBinItem item = new DefaultBinItem();
                DefaultBinDB.Item dbItem = this.db.GetItemById(i.IdInDefaultDB);
                // When the database lacks the item, a placeholder covering the bytes from the
                // offset to the end of the data is added and the loop stops, so later map entries
                // are not read; with 300 data bytes and offset 100 its Length is 200.
                if (dbItem == null)
                {
                    item.Id = (ushort)i.Id;
                    item.IdAsString = String.Format("{0} (0x{0:X}) def.id=0x{1:X}", i.Id, i.IdInDefaultDB);
                    item.Name = "Parsing failed. Record not found in default params DB.";
                    item.Length = bufferData.Length - item.Id;
                    this.values.Items.Add(item);
                    break;
                }

                item.IdAsString = String.Format("{0} (0x{0:X}) def.id=0x{1:X}", i.Id, i.IdInDefaultDB);
                // An offset at or past the end gives a named placeholder instead of a read; an
                // offset near the end reads whatever bytes remain, fewer than dbItem.Length.
                if (i.Id < reader.BaseStream.Length)
                {
                    reader.BaseStream.Seek(i.Id, SeekOrigin.Begin);
                    byte[] data = reader.ReadBytes(dbItem.Length);
                    item.Parse((ushort)i.IdInDefaultDB, data, this.db, this.isBigEndian);
                }
                else
                {
                    item.Name = "Data are shorter than address.";
                }
                this.values.Items.Add(item);
            }


            // The position is wherever the last read ended, and with an empty map it is the end of
            // the stream, so nothing is added; with a 200-byte file and the last read ending at
            // 180 the trailing item has Length 20.
            int pos = (int)reader.BaseStream.Position;
            if (pos < bufferData.Length)
            {
                DefaultBinItem item = new DefaultBinItem();
                item.Id = (ushort)pos;
                item.IdAsString = String.Format("Offset {0} (0x{0:X})", pos);
                item.Name = "Unmapped bytes in the end.";
                item.Length = (int)reader.BaseStream.Length - pos;
                item.Value = StringTool.ByteArrayToHexText(bufferData, pos - 2, bufferData.Length, " ");
                item.HexValue = item.Value;
                this.values.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns the largest map offset, or 0 for an empty list.
        /// </summary>
        private int GetMax(List<ConfigBinMap.Item> items)
        {
            int max = 0;
            foreach (ConfigBinMap.Item i in items)
            {
                if (i.Id > max)
                    max = i.Id;
            }

            return max;
        }


    }
}
