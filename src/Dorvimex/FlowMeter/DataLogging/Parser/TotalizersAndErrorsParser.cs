/*
 * Reads a header that BaseParser.GetInfoText locates, then Record entries back to back until the
 * stream ends. There is no per-record error handling, so the first failing record ends Parse with
 * its exception and leaves the records read before it in Records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DORVIMEX.FlowMeter.Devices;
using Rennefen.Zenlebex.Common.Tools;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class TotalizersAndErrorsParser : BaseParser, IParser
    {
        List<Record> records = new List<Record>();
        public List<Record> Records
        {
            get { return this.records; }
        }

        public TotalizersAndErrorsParser(Dorvimex.FlowMeter.Electronic.ElectronicsType deviceTypeId)
        {
        }

        public void Parse(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            string infoText = GetInfoText(stream);
            // A null header is treated as a missing data section.
            if (infoText == null)
                throw (new System.Exception("Bad data format, data section not found."));


            if (string.IsNullOrEmpty(infoText) == false)
                infoText = infoText.Substring(0, infoText.Length - 4); //cut out CRC

            // Cleared so a repeated Parse does not append to earlier results.
            records.Clear();
            while (stream.Position < stream.Length)
            {
                Record rec = new Record();
                rec.Parse(stream);
                records.Add(rec);
            }
            return;
        }
    }
}
