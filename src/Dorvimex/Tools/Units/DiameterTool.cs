/*
 * Maps a nominal pipe size text to a combined metric and inch description taken from a fixed
 * private table, falling back to the "Other" entry when nothing matches. GetDescriptionByDN
 * appends "mm" and hands the result to GetDescriptionByDNSearch, which returns the first table
 * entry, scanning from the end, whose text starts with that string.
 */
using System;

namespace Dorvimex.Tools.Units
{
    public static class DiameterTool
    {
        /// <summary>
        /// http://www.anvil.com/data/catalog/sp45-b.pdf is the only reference that everybody can use, all the other standards are not globally available!!!!
        /// Warning two acceptable sizes per inch ( 2in = DN50 in other standard)
        /// </summary>
     private static  string[] dnDesciption = new string [] { 
                                                "Other",
                                                "DN6mm - 1/8inch", //DN6mm
                                                "DN8mm - 1/4inch", //DN8mm
                                                "DN10mm - 3/8inch", //DN10mm
                                                "DN15mm - 1/2inch", //DN15mm
                                                "DN20mm - 3/4inch", //DN20mm
                                                "DN25mm - 1inch", //DN25mm
                                                "DN32mm - 1 1/4inch", //DN32mm
                                                "DN40mm - 1 1/2inch", //DN40mm
                                                "DN50mm - 2inch", //DN50mm
                                                "DN65mm - 2 1/2inch", //DN65mm
                                                "DN80mm - 3inch", //DN80mm
                                                "DN100mm - 4inch", //DN100mm
                                                "DN125mm - 5inch",
                                                "DN150mm - 6inch",
                                                "DN200mm - 8inch",
                                                "DN250mm - 10inch",
                                                "DN300mm - 12inch",
                                                "DN350mm - 14inch",
                                                "DN400mm - 16inch",
                                                "DN450mm - 18inch",
                                                "DN500mm - 20inch",
                                                "DN550mm - 22inch",
                                                "DN600mm - 24inch",
                                                "DN700mm - 28inch",
                                                "DN750mm - 30inch",
                                                "DN800mm - 32inch",
                                                "DN900mm - 36inch",
                                                "DN1000mm - 40inch",
                                                "DN1050mm - 42inch",
                                                "DN1200mm - 48inch",
                                                "DN1400mm - 54inch",
                                                "DN1600mm - 64inch",
                                                "DN1800mm - 72inch",
                                                "DN2000mm - 80inch", 
                                                "DN1500mm - 60inch" };
        /// <summary>
        /// Calling this directly with null throws at dn.ToString(); the search is a prefix match,
        /// so the caller decides how much of an entry must match.
        /// </summary>
        public static string GetDescriptionByDNSearch(string dn)
        {
            string cDN = dn.ToString();
            // Scans from the last entry down and stops before index 0, so "Other" is never matched
            // by prefix and later table entries are checked first.
            for (int i = dnDesciption.Length - 1; i > 0; i--)
            { 
                if (dnDesciption[i].StartsWith(cDN))
                    return dnDesciption[i];
            }
            // Reached when no entry has the prefix, for example for "50mm", since all sized
            // entries begin with "DN".
            return dnDesciption[0];
        }
        /// <summary>
        /// Input is expected in the "DN50" form; appending "mm" makes "DN50mm", which matches
        /// "DN50mm - 2inch" but not "DN500mm - 20inch", where a digit follows "DN50" instead of
        /// "mm".
        /// </summary>
        public static string GetDescriptionByDN(string dns)
        {
            try
            {
                return GetDescriptionByDNSearch(dns + "mm");
            }
            catch (Exception)
            {
                // If the search throws, the caller gets back its own input text unchanged instead
                // of an exception.
                return dns;
            }
        }
    }
}
