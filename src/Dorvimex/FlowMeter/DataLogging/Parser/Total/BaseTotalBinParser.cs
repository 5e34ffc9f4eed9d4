/*
 * Parses a memory image laid out by the RAMBCK_DTA table: each table ID is a byte offset and each
 * length is the item's size. After a CRC check it builds one item per table line, in table order,
 * and decodes values where the file is long enough. A final item covers any bytes past the last
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dorvimex.Flowmeter.DataLogging.Parser.Default;
namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class BaseTotalBinParser : Dorvimex.FlowMeter.DataLogging.Parser.BaseParser, Dorvimex.FlowMeter.DataLogging.Parser.ITotalParser, Dorvimex.FlowMeter.DataLogging.Parser.IParser
    {
        protected List<TotalBinItem> items;
        protected DefaultBinDB db;
        protected ushort crc;
		
		public List<TotalBinItem> Items
		{
			get
			{
				return items;
			}
		}

        public BaseTotalBinParser()
        {
            items = new List<TotalBinItem>();
            db = new DefaultBinDB();
            db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Total.RAMBCK_DTA.CSV");
        }

        #region IParser Members

        public void Parse(System.IO.Stream stream)
        {
            items = new List<TotalBinItem>();
            BinaryReader br = new BinaryReader(stream);
            // The CRC is the first two bytes, little-endian, and covers every byte from offset 2
            // to the end.
            crc = br.ReadUInt16();
            stream.Seek(0, SeekOrigin.Begin);
            byte[] allBytes = br.ReadBytes((int)br.BaseStream.Length);
            ushort myCrc = DORVIMEX.FlowMeter.Devices.CRC.Crc1021.Crc1021_Get(allBytes, 2, allBytes.Length - 2);
            if (crc != myCrc)
                throw new Exception(string.Format("Crc není platný file = {0:X}, computed = {1:X}", crc, myCrc));

            TotalBinItem lastItem = null;
			foreach (DefaultBinDB.Item item in db.Items)
			{
				lastItem = AddNewItem(allBytes, (ushort)item.IdAsInt, item.Length);
                lastItem.Name = item.Name;
				// An item that would run past the end of the file keeps its name but gets no hex,
				// format or value.
				if (lastItem.IsEnoughtDataToRead(allBytes))
				{
					lastItem.SetHexValue(allBytes);
					lastItem.Format = item.Format;
                    lastItem.Value = lastItem.GetValueByFormat(allBytes);
				}
			}
            if (lastItem != null)
            {
                // The rest is measured from the end of the table's last line. If that line is at
                // 0x100 with length 4 and the file is 0x110 bytes, a 12-byte item starts at 0x104.
                if (allBytes.Length > (lastItem.Id + lastItem.Length))
                {
                    ushort restAddress = (ushort)(lastItem.Id + lastItem.Length);
                    int restLength = allBytes.Length - (lastItem.Id + lastItem.Length);
                    lastItem = AddNewItem(allBytes, restAddress, restLength);
                    lastItem.Value = "Rest to end of file";
                    lastItem.SetHexValue(allBytes);
                }
            }
        }
		protected TotalBinItem AddNewItem(byte[] allBytes, ushort address, int length)
		{
			TotalBinItem newItem = TotalBinItem.CreateNew(allBytes, address, length);
			items.Add(newItem);
			return newItem;
		}
        #endregion
    }
}
