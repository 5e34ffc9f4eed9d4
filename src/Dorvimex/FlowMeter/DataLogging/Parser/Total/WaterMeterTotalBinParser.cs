/*
 * Total-image parser for water meters: it only loads the RAMBCK_DTA layout table into the base
 * class's db, and BaseTotalBinParser does the decoding.
 */
using Dorvimex.FlowMeter.DataLogging.Parser;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class WaterMeterTotalBinParser : BaseTotalBinParser
    {
        public WaterMeterTotalBinParser()
            : base()
        {
            this.db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Total.RAMBCK_DTA.CSV");
        }
    }
}
