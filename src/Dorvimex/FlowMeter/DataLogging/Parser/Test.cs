/*
 * Console entry point that runs the DEFAULT and iSonic total parsers on sample files at fixed
 * paths and discards the results. A CRC mismatch or format error ends the run as an unhandled
 * exception.
 */
using System;
using System.IO;
using Dorvimex.Flowmeter.DataLogging.Parser.Default;
using Dorvimex.Flowmeter.DataLogging.Parser.Total;

namespace Dorvimex.Flowmeter.DataLogging.Parser
{
    static class Test
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace.
        /// </summary>
        [STAThread]
        static void Main()
        {
            TestDefaultBin();
            iSonicTestTotalBin();
        }

        private static void iSonicTestTotalBin()
        {
            iSonicTotalBinParser p = new iSonicTotalBinParser();
            // The using block closes the file even if Parse throws.
            using (FileStream fs = File.OpenRead(@"c:\Develop\Dorvimex\sw\dorvimex\Flowmeter\DataLogging\Parser\Data\iSonicTotal.BIN"))
                p.Parse(fs);
        }

		private static void TestDefaultBin()
		{
			DefaultBinParser binParser = new DefaultBinParser();
			using (FileStream fs = File.OpenRead(@"c:\Develop\Dorvimex\sw\dorvimex\Flowmeter\DataLogging\Parser\Data\DEFAULT.BIN"))
				binParser.Parse(fs);
		}

    }
}
