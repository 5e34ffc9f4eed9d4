/*
 * Turns a logged stream of configuration-change events into a list of named records. Parse first
 * skips a text header that ends at the "DATA:" marker, then reads ConfigEventRecord entries back
 * to back until the stream ends. Each record's parameter id is resolved to a name in a fixed
 * order: the data-log parameter list, then the register list given to the constructor, then the
 * default parameter database, and failing all three the id itself in decimal and hex. A record
 * that fails to parse or resolve sets IsError and is dropped, and the loop carries on from
 * wherever the stream now stands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DORVIMEX.FlowMeter.Devices;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.Flowmeter.DataLogging.Parser.Default;
using Rennefen.Zenlebex.Common.Tools;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class ConfigEventParser : IParser
    {
        /// <summary>
        /// Only the first 500 bytes are searched for the "DATA:" marker, so a header longer than
        /// this is reported as a missing data section.
        /// </summary>
        private const int bufferLen = 500;
        List<RegisterValue> listRegisters;
        List<ConfigEventRecord> records = new List<ConfigEventRecord>();
        DataLogParametersList parametersList = new DataLogParametersList();
        /// <summary>
        /// Default parameter database, the last lookup tried before falling back to the numeric id.
        /// </summary>
        DefaultBinDB db;
        /// <summary>
        /// Reset at the start of each Parse and set when any record fails, so it reflects only the
        /// latest parse.
        /// </summary>
        bool isError = false;

        public bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }

        public List<ConfigEventRecord> Records
        {
            get { return this.records; }
        }

        /// <summary>
        /// Both lookup sources are loaded once here; the register list is kept by reference and
        /// searched for every record the parameter list cannot name.
        /// </summary>
        public ConfigEventParser(List<RegisterValue> listRegisters)
        {
            this.listRegisters = listRegisters;
            this.parametersList.Load();

            this.db = new DefaultBinDB();
            this.db.Load("Dorvimex.Flowmeter.DataLogging.Parser.Default.DEFAULT_BIN.CSV");
        }

        /// <summary>
        /// Reads up to bufferLen bytes, finds "DATA:" and returns the ASCII text before it, leaving
        /// the stream just past the five marker bytes so record parsing starts at the first record;
        /// with the marker at offset 120 the stream ends up at 125. Throws when the marker is not
        /// in that first block.
        /// </summary>
        protected string GetInfoText(Stream stream)
        {
            byte[] buffer = new byte[bufferLen];
            int count = stream.Read(buffer, 0, bufferLen);
            int dataPosition = ArrayTools.FindString(buffer, "DATA:", 0);
            string info;

            if (dataPosition >= 0)
            {
                stream.Seek(0, SeekOrigin.Begin);
                info = Encoding.ASCII.GetString(buffer, 0, dataPosition - 1);
                stream.Seek(dataPosition + 5, SeekOrigin.Begin);
            }
            else
                throw (new System.Exception("Bad data format, data section not found."));

            return info;
        }

        public void Parse(Stream stream)
        {
            isError = false;
            stream.Seek(0, SeekOrigin.Begin);
            string infoText = GetInfoText(stream);
            if (string.IsNullOrEmpty(infoText) == false)
                infoText = infoText.Substring(0, infoText.Length - 4); //cut out CRC

            // Cleared so that repeated Parse calls on one instance do not accumulate records.
            records.Clear();
            while (stream.Position < stream.Length)
            {
                ConfigEventRecord rec = new ConfigEventRecord();
                try
                {
                    rec.Parse(stream);

                    DataLogParametersInfo info = this.parametersList.Get(rec.ParameterId);
                    if (info == null)
                    {
                        // Takes the first register whose Address equals the parameter id.
                        RegisterValue reg = listRegisters.Find(r => r.Address == rec.ParameterId);
                        if (reg != null)
                        {
                            rec.Name = reg.Name;
                            rec.EnumTextId = reg.EnumTextId;
                        }
                        else
                        {
                            DefaultBinDB.Item item = this.db.GetItemById(rec.ParameterId);
                            if (item != null)
                            {
                                rec.Name = item.Name;
                                rec.EnumTextId = -1;
                                // Enum text is looked up from the value only when the database
                                // item defines enums; Convert.ToInt32 throws on text such as
                                // "1.5", which lands in the catch and drops the record.
                                if (item.Enums.Count > 0)
                                    rec.EnumText = item.GetItemValue(Convert.ToInt32(rec.Value));
                            }
                            else
                                rec.Name = String.Format("{0} (0x{0:X})", rec.ParameterId);
                        }
                    }
                    else
                    {
                        rec.Name = info.Name;
                        rec.EnumTextId = info.EnumTextId;
                    }

                    records.Add(rec);
                }
                catch (System.Exception)
                {
                    isError = true;
                }
            }
            return;
        }
    }
}
