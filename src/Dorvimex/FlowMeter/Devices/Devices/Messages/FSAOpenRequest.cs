/*
 * Builds the filesystem-access Open request. The constructor stores a file name and mode, and
 * GetFilesystemAccessData emits one mode byte followed by the name's bytes from the base's
 * GetStringAsBytes.
 */
using System.Collections.Generic;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAOpenRequest : FilesystemAccessRequest
    {
        public enum OpenMode { Read = 0, Write = 1 }

        private string fileName;

        private OpenMode mode = OpenMode.Read;


        public FSAOpenRequest(byte slaveAddress, string fileName, OpenMode mode)
            : base(slaveAddress, FilesystemAccessFunction.Open)
        {
            this.fileName = fileName;
            this.mode = mode;
        }


        #region override in concrete implementation
        public override byte[] GetFilesystemAccessData()
        {
            var data = new List<byte>();
            // The mode byte comes first: Read encodes as 0 and Write as 1.
            data.Add((byte)mode);
            data.AddRange(GetStringAsBytes(fileName));
            return data.ToArray();
        }
        #endregion

    }
}
