/*
 * Configuration image parser using the M5000 offset map; the base constructor loads the default
 * parameter database before this map is loaded.
 */
namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class M5000ConfigBinParser : BaseConfigBinParser
    {
        public M5000ConfigBinParser(bool isBigEndian)
            : base(isBigEndian)
        {
            this.map.Load("Dorvimex.Flowmeter.DataLogging.Parser.ConfigBin.M5000_CONFIG_BIN.csv");
        }
    }
}
