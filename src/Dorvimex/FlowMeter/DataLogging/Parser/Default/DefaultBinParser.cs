/*
 * Parses a whole DEFAULT binary dump. It checks the two-byte CRC against the rest of the file,
 * then reads ID, length and data items back to back until the end. Each item is decoded with the
 * DEFAULT_BIN table loaded in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dorvimex.IO;
namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
	public class DefaultBinParser :  Dorvimex.FlowMeter.DataLogging.Parser.BaseParser, Dorvimex.FlowMeter.DataLogging.Parser.IParser
	{
		private DefaultBinValues values;
		private DefaultBinDB db;
		
		public DefaultBinValues Values { get { return values; } }

		public DefaultBinParser()
		{
			values = new DefaultBinValues();
			db = new DefaultBinDB();
			db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Default.DEFAULT_BIN.CSV");
		}

		#region IParser Members

		public void Parse(System.IO.Stream stream)
		{
            values.Items = new List<DefaultBinItem>();
            BinaryReaderBigEndian r = new BinaryReaderBigEndian(stream);
            byte[] crcData = r.ReadBytes(2);
            // The stored CRC is read in host byte order and covers every byte after it. A mismatch
            // throws before any item is parsed.
            values.Crc = BitConverter.ToUInt16(crcData, 0);
            byte[] allBytes = r.ReadBytes((int)r.BaseStream.Length - 2);
            ushort myCrc = DORVIMEX.FlowMeter.Devices.CRC.Crc1021.Crc1021_Get(allBytes, 0, allBytes.Length);
            if (values.Crc != myCrc)
                throw new Exception(string.Format("Crc není platný file = {0:X}, computed = {1:X}", values.Crc, myCrc));
            // Computing the checksum used up the whole stream, so it goes back to just after the
            // CRC.
            r.BaseStream.Seek(2, SeekOrigin.Begin);
            while (stream.Position < stream.Length)
            {
                DefaultBinItem item = new DefaultBinItem();
                item.Parse(r, db, true);
                values.Items.Add(item);
            }


		}

		#endregion
	}
}
