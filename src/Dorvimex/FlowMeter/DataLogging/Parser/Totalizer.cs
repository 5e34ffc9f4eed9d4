/*
 * One totalizer entry: an ID byte followed by a four-byte little-endian float.
 */
using System;
using System.IO;
namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class Totalizer
    {
        public byte TotalizerId;
        public double Value;
        private bool isError;
        public bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }
        #region Methods
        #endregion
        public void Parse(Stream stream)
        {
            isError = false;
            try
            {
                TotalizerId = (byte)stream.ReadByte();
                // The reader is not disposed, so the shared stream stays open. If fewer than four
                // float bytes remain, EndOfStreamException sets IsError instead of escaping.
                BinaryReader br = new BinaryReader(stream);
                Value = br.ReadSingle();
            }
            catch (Exception)
            {
                isError = true;
            }
        }
    }
}
