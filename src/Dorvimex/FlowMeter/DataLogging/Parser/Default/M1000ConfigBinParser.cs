/*
 * Configuration image parser using the M1000R offset map; the base constructor loads the default
 * parameter database before this map is loaded.
 */
namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class M1000ConfigBinParser : BaseConfigBinParser
    {
        public M1000ConfigBinParser(bool isBigEndian)
            : base(isBigEndian)
        {
            this.map.Load("Dorvimex.Flowmeter.DataLogging.Parser.ConfigBin.M1000R_CONFIG_BIN.CSV");
        }
    }
}
