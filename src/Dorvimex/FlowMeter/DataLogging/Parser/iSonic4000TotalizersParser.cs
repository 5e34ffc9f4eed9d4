/*
 * Parses an iSonic 4000 totalizer log. The "DATA:" header is required, and the data after it is
 * read as back-to-back records until the end of the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class iSonic4000TotalizersParser : BaseParser, IParser
    {
        #region Properties

        List<iSonic4000Record> records = new List<iSonic4000Record>();

        public List<iSonic4000Record> Records
        {
            get { return records; }
        }
        #endregion

        #region Methods

        #endregion

        #region IParser Members

        public void Parse(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            string info = GetInfoText(stream);
            if (info == null)
                throw new Exception("Bad data format, data section not found.");
            // The trimmed header is not used again; only the stream position set by GetInfoText
            // matters here.
            if (!string.IsNullOrEmpty(info))
                info = info.Substring(0, info.Length - 4);

            records.Clear();
            // Each record's Parse must move the stream forward, or this loop never ends.
            while (stream.Position < stream.Length)
            {
                iSonic4000Record rec = new iSonic4000Record();
                rec.Parse(stream);
                records.Add(rec);
            }

        }
        #endregion
    }
}
