/*
 * Holds the offset table that links positions in a configuration image to ids in the default
 * parameter database. Load reads it from an embedded tab-separated resource and must be called
 * before Items is used, since Items is null until then; each Load replaces the previous table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class ConfigBinMap
    {
        public class Item
        {
            public int Id { get; set; }
            public int IdInDefaultDB { get; set; }

            public override string ToString()
            {
                return String.Format("{0}: {1}", Id, IdInDefaultDB);
            }
        }

        List<Item> items;
        public List<Item> Items
        {
            get
            {
                return this.items;
            }
        }

        public ConfigBinMap()
        {
        }

        /// <summary>
        /// The first two lines are headers and are skipped; every later line goes to ParseLine. A
        /// resource name that is not found makes GetManifestResourceStream return null and the
        /// StreamReader constructor throw.
        /// </summary>
        public void Load(string resourceName)
        {
            this.items = new List<Item>();

            Assembly assembly = Assembly.GetExecutingAssembly();
            using (StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                int lineNumber = 0;
                while (stream.Peek() >= 0)
                {
                    lineNumber++;
                    string line = stream.ReadLine();
                    if (lineNumber > 2)
                        ParseLine(line);
                }
            }
        }

        /// <summary>
        /// A line counts only when its first two columns are non-blank and the second has no '-';
        /// both columns are hex, so "1A\t2F" gives Id 26 and IdInDefaultDB 47. Non-hex text throws
        /// FormatException, ending Load.
        /// </summary>
        void ParseLine(string line)
        {

            string[] items = line.Split('\t');
            if (items.Length > 1)
            {
                if (string.IsNullOrWhiteSpace(items[0]) == false &&
                    string.IsNullOrWhiteSpace(items[1]) == false &&
                    items[1].Contains('-') == false)
                {
                    Item item = new Item();
                    item.Id = Convert.ToInt32(items[0], 16);
                    item.IdInDefaultDB = Convert.ToInt32(items[1], 16);
                    this.Items.Add(item);
                }
            }
        }
    }
}
