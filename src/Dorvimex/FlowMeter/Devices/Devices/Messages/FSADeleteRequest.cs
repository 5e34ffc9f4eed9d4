/*
 * Builds the Delete filesystem request. Its payload is only the file name as ASCII bytes, with no
 * terminator or length of its own; the base class adds the length and subcode.
 */
using System.Collections.Generic;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSADeleteRequest : FilesystemAccessRequest
    {
        string fileName;

        public FSADeleteRequest(byte slaveAddress, string fileName)
            : base(slaveAddress, FilesystemAccessFunction.Delete)
        {
            this.fileName = fileName;
        }

        public override byte[] GetFilesystemAccessData()
        {
            List<byte> ret = new List<byte>();

            ret.AddRange(GetStringAsBytes(fileName));

            return ret.ToArray();
        }
    }
}
