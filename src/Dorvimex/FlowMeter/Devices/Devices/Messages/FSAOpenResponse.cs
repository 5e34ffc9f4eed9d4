/*
 * Reads an open reply as a directory entry and reports success when the parsed file name is
 * non-empty, so an empty entry gives false.
 */
using System.IO;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAOpenResponse : FSADirResponse
    {
        private bool result = false;

        public bool Result
        {
            get { return result; }
        }

        public override void ParseFilesystemAccessData()
        {
            base.ParseFilesystemAccessData();
            this.result = File.FileName.Length>0;
        }
    }
}
