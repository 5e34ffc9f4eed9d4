/*
 * Shared base for parsers of logger files that start with an ASCII header ended by a "DATA:"
 * marker.
 */
using System.Text;
using System.IO;
using Rennefen.Zenlebex.Common.Tools;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public abstract class BaseParser
    {
        protected const int bufferLen = 500;

        /// <summary>
        /// Searches at most the first 500 bytes. With the marker at offset 20, the header is bytes
        /// 0-18 and the stream is left at 25, where the data starts. Otherwise it returns null and
        /// leaves the stream where the read stopped.
        /// </summary>
        protected string GetInfoText(Stream stream)
        {
            byte[] buffer = new byte[bufferLen];
            int len = stream.Read(buffer, 0, bufferLen);
            int index = ArrayTools.FindString(buffer, "DATA:", 0);
            string info = null;
            if (index >= 0)
            {
                stream.Seek(0, SeekOrigin.Begin);
                info = Encoding.ASCII.GetString(buffer, 0, index - 1);
                stream.Seek(index + 5, SeekOrigin.Begin);
            }

            return info;
        }
    }
}
