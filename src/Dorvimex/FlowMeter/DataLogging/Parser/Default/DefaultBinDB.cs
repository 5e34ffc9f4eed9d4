/*
 * Loads a tab-separated description table from an embedded resource into a list of items. Each
 * item has a hex ID, a name, a byte length, a format name and optional enum labels. Parsers look
 * items up by numeric ID to decide how to decode raw bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace Dorvimex.Flowmeter.DataLogging.Parser.Default
{
    public class DefaultBinDB
    {
        private List<Item> items;

        public List<Item> Items
        {
            get { return items; }
        }
        /// <summary>
        /// Replaces any earlier list. If the name matches no embedded resource of this assembly,
        /// GetManifestResourceStream gives null and the StreamReader constructor throws.
        /// </summary>
        public void Load(string resourceName)
        {
			items = new List<Item>();
			Assembly assembly = Assembly.GetExecutingAssembly();
			using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
			{
				while (sr.Peek() >= 0)
				{
                    ParseLine(sr.ReadLine());
				}
			}
        }

		private void ParseLine(String text)
        {
            //210F	Total Non-Resettable RAMBCK DTA"	26	HEX
            string[] itemsLine = text.Split('\t');
            // Lines with fewer than four fields are skipped silently; an optional fifth field
            // holds the enum labels.
            if (itemsLine.Length > 3)
            {
                Item rec = new Item();
                rec.Id = itemsLine[0];
                // The ID is hex text, so "210F" becomes 8463.
                rec.IdAsInt = Convert.ToInt32(rec.Id, 16);
                rec.Name = itemsLine[1];
                rec.Length = Convert.ToInt32(itemsLine[2]);
                rec.Format = itemsLine[3];
                if (itemsLine.Length > 4)
                {
                    string[] subItemsLine = itemsLine[4].Split(';');
                    if (subItemsLine.Length > 0)
                    {
                        foreach (string subLine in subItemsLine)
                        {
                            if (!string.IsNullOrWhiteSpace(subLine))
                            {
                                //168:Celsius;169:Fahrenheit
                                //0:RMS;1:Average
                                string[] subLineParts = subLine.Split(':');
                                // Entries look like "0:RMS"; a repeated value makes Dictionary.Add
                                // throw and stops the load.
                                int enumValue = Convert.ToInt32(subLineParts[0]);
                                string enumName = subLineParts[1];
                                rec.Enums.Add(enumValue, enumName);
                            }
                        }
                    }
                }

                Items.Add(rec);
            }
        }
		/// <summary>
		/// Returns the first item with a matching ID, or null if there is none, so with duplicate
		/// IDs the earlier line wins.
		/// </summary>
		public Item GetItemById(int id)
		{
			return Items.Find(i => i.IdAsInt == id);
		}
        public class Item
        {
            public string Id { get; set; }
            public int IdAsInt { get; set; }
            public string Name { get; set; }
            public int Length { get; set; }
			public string Format { get; set; }
            public Dictionary<int, string> Enums { get; set; }
            
            public Item()
            {
                Enums = new Dictionary<int, string>();
            }
            public override string ToString()
            {
                return string.Format("{0}: {1}", Id, Name);
            }

            /// <summary>
            /// Gives the label for an enum value, or null when it has none, since FirstOrDefault
            /// then returns an empty pair.
            /// </summary>
            internal string GetItemValue(int index)
            {
                return Enums.FirstOrDefault(i => i.Key == index).Value;
            }
        }
    }
}
