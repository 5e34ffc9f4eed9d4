/*
 * Reads only the file header to tell whether the device reported iSonic hardware; the data section
 * is not parsed.
 */
using System;
using System.IO;
namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class CommonParser : BaseParser, IParser
    {        
        bool isiSonic4000 = false;
       
        public bool IsiSonic4000
        {
            get { return isiSonic4000; }
            set { isiSonic4000 = value; }
        }
        #region IParser Members

        public void Parse(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            string info = GetInfoText(stream);
            if (info == null)
                throw new Exception("Bad data format, data section not found.");
            // The last four header characters are dropped before the "Hw=iSonic" check; an empty
            // header skips the trim and gives false.
            if (!string.IsNullOrEmpty(info))
                info = info.Substring(0, info.Length - 4);
            isiSonic4000 = info.Contains("Hw=iSonic");
        }

        #endregion
    }
}
