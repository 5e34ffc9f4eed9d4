/*
 * Picks the total-image layout table by application version: up to 2.0.18 the 2_0_18 table, up to
 * 2.0.20 the 2_0_20 table, and later versions the 2_0_24 table. Decoding is left to
 * BaseTotalBinParser, whose db this constructor fills.
 */
using Dorvimex.FlowMeter.DataLogging.Parser;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Total
{
    public class M5000v2TotalBinParser : BaseTotalBinParser
    {
        public M5000v2TotalBinParser(Dorvimex.FlowMeter.Business.Controller.AppVersion appVersion)
        {
            if (appVersion.IsLowerOrEqualTo("2.0.18"))
                this.db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Total.M5000_TOTAL_BIN_2_0_18.csv");
            else
                if (appVersion.IsLowerOrEqualTo("2.0.20"))
                    this.db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Total.M5000_TOTAL_BIN_2_0_20.csv");
                else
                    this.db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Total.M5000_TOTAL_BIN_2_0_24.csv");
        }
    }
}
