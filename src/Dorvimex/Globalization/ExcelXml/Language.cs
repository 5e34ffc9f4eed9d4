/*
 * Reads a translation table stored as an Excel XML spreadsheet beside the running assembly and
 * serves its strings by key. LoadLanguages fills the inherited languages list from header rows 1
 * to 3, giving each language its column index, name, key and code. Load then copies one language's
 * column from every later row into a dictionary keyed by column 0, which Get reads.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using Dorvimex.Globalization.Languages;

namespace Dorvimex.Globalization.ExcelXml
{
	/// <summary>
	/// Represents a language class.
	/// </summary>
	public class Language : BaseLanguage
	{
		public string LanguageFile
		{
			get { return languageFile; }
			set { languageFile = value; }
		}
		/// <summary>
		/// Resolved against the executing assembly's directory by both Load and LoadLanguages.
		/// </summary>
		private string languageFile = @"Language\languages.xml";
		/// <summary>
		/// Holds only the language picked by the latest Load; each load clears it first.
		/// </summary>
		private Dictionary<string, string> strings = new Dictionary<string, string>();



		protected string GetAttr(XmlNode node, string attribute)
		{
			return node.Attributes[attribute].Value;
		}
		public void Load(LanguageInfo language)
		{
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + languageFile;
			XmlDocument doc = new XmlDocument();
			// A null resolver stops the loader from fetching external DTDs or entities that the
			// file references.
			doc.XmlResolver = null;
			doc.Load(path);
			strings.Clear();

			// Expects the layout Worksheet, Table, Row, Cell, Data and uses the first Worksheet;
			// if none exists, the next line throws.
			XmlNode node = doc.DocumentElement["Worksheet"];
			node = node["Table"];
			int row = 0;

			foreach(XmlNode child in node.ChildNodes) {
				if(child.Name == "Row")
				{
					// Rows from index 4 onward go to ReadCell; rows 0 to 3 (title, language names,
					// keys and codes) are skipped.
					if(row>3) ReadCell(child, language);
					row++;
				}
			}
		}
		public void LoadLanguages()
		{
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + languageFile;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			strings.Clear();
			// Clears both collections, so Get reports every key missing until Load runs again.
			languages.Clear();

			XmlNode node = doc.DocumentElement["Worksheet"];
			node = node["Table"];
			int row = 0;

			foreach(XmlNode child in node.ChildNodes) {
				if(child.Name == "Row")
				{
					// Languages names
					if(row == 1)
					{
						ReadLanguagesName(child);
					}

					// Language keys
					if(row == 2)
					{
						ReadLanguagesKey(child);
					}

					// Language codes
					if(row == 3)
					{
						ReadLanguagesCode(child);
					}

					row++;
					// Stops after the codes row, leaving translation rows to Load.
					if(row > 3) break;
				}
			}
		}
		private void ReadLanguagesName(XmlNode rowNode)
		{
			int col = 0;

			foreach(XmlNode cellNode in rowNode.ChildNodes)
			{
				if(cellNode.Name == "Cell")
				{
					XmlNode dataNode = cellNode["Data"];
					// Column 0 holds the string keys, so the first language gets ColumnIndex 1.
					if(dataNode != null && col > 0)
					{
						LanguageInfo language = new LanguageInfo();
						language.ColumnIndex = col;
						language.Name = dataNode.InnerText;
						languages.Add(language);
					}
					col++;
				}
			}
		}


		private void ReadLanguagesKey(XmlNode rowNode)
		{
			int col = 0;

			foreach(XmlNode cellNode in rowNode.ChildNodes)
			{
				if(cellNode.Name == "Cell")
				{
					XmlNode dataNode = cellNode["Data"];
					if(dataNode != null && col > 0)
					{
						// Column col maps to entry col-1, which holds while every name cell in row
						// 1 held data.
						LanguageInfo language = languages[col-1];
						language.Key = dataNode.InnerText;
					}
					col++;
				}
			}
		}

		private void ReadLanguagesCode(XmlNode rowNode)
		{
			int col = 0;

			foreach(XmlNode cellNode in rowNode.ChildNodes)
			{
				if(cellNode.Name == "Cell")
				{
					XmlNode dataNode = cellNode["Data"];
					if(dataNode != null && col > 0)
					{
						LanguageInfo language = languages[col-1];
						language.Code = dataNode.InnerText;
					}
					col++;
				}
			}
		}
		/// <summary>
		/// Example: with ColumnIndex 2, the row "Hello | Ciao | Hallo&lt;br&gt;!" stores
		/// strings["Hello"] as "Hallo" plus a newline plus "!".
		/// </summary>
		private void ReadCell(XmlNode rowNode, LanguageInfo language)
		{
			int col = 0;
			string key = null;

			foreach(XmlNode cellNode in rowNode.ChildNodes)
			{
				// Per ogni node di tipo Cell
				if(cellNode.Name == "Cell")
				{
					XmlNode dataNode = cellNode["Data"];
					if(dataNode != null)
					{
						// Cells whose text starts with "---" are ignored as data but still advance
						// the column count, as do cells without data.
						if(dataNode.InnerText.IndexOf("---") != 0)
						{
							if(col == 0)
							{
								key = dataNode.InnerText;
							}
							else if(col == language.ColumnIndex && key != null)
							{
								// The key comes from column 0 of this row; if a key appears twice,
								// the later row wins. A row without a key is skipped.
								strings[key] = dataNode.InnerText;
								strings[key] = strings[key].Replace("<br>", "\n");
							}
						}
					}
					col++;
				}
			}
		}

		public override string Get(string key)
		{
			if(strings.ContainsKey(key))
				return strings[key];
			// A missing key yields a visible marker instead of null, e.g. Get("Title") returns
			// "LngErr[Title]".
			return string.Format("LngErr[{0}]", key);
		}


		public void LoadByKey(string key)
		{
			// Passes the LanguageInfo that GetLanguageByKey returns directly to Load.
			Load(GetLanguageByKey(key));
		}
	}
}
