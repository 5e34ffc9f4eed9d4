/*
 * Result of a configuration image parse: the CRC read from the file and the decoded items in the
 * order the parser produced them. Both are plain settable values that the parser fills.
 */
using System.Collections.Generic;
using DORVIMEX.FlowMeter.Entities;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class DefaultBinValues
    {
        ushort crc;
        List<DefaultBinItem> items;

        public ushort Crc
        {
            get { return crc; }
            set { crc = value; }
        }

        public List<DefaultBinItem> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
