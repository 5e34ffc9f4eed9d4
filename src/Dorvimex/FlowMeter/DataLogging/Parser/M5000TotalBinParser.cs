/*
 * Wraps M5000TotalBin for a whole stream: Parse rewinds, clears earlier results and reads one
 * totals block, and ToString prints each counter as a name=value line ending in CRLF.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class M5000TotalBinParser
    {
        /// <summary>
        /// Holds one entry after a successful Parse; before any Parse, ToString returns an empty
        /// string.
        /// </summary>
        List<M5000TotalBin> totals = new List<M5000TotalBin>();

        public M5000TotalBinParser()
        {
        }

        public void Parse(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            this.totals.Clear();

            M5000TotalBin total = new M5000TotalBin();
            total.Parse(stream);
            this.totals.Add(total);
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            foreach (M5000TotalBin t in this.totals)
            {
                text.AppendFormat("PowerOn={0}\r\n", t.PowerOn);
                text.AppendFormat("Measure_Coil={0}\r\n", t.Measure_Coil);
                text.AppendFormat("Magnetic={0}\r\n", t.Magnetic);
                text.AppendFormat("Eeprom_Read={0}\r\n", t.Eeprom_Read);
                text.AppendFormat("Eeprom_Write={0}\r\n", t.Eeprom_Write);
                text.AppendFormat("Serial={0}\r\n", t.Serial);
                text.AppendFormat("Irda={0}\r\n", t.Irda);
                text.AppendFormat("IrLAP_Transmit={0}\r\n", t.IrLAP_Transmit);
                text.AppendFormat("OnTime={0}\r\n", t.OnTime);
            }

            return text.ToString();
        }
    }
}
