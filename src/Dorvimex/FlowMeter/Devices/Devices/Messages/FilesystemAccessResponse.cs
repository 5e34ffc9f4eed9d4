/*
 * Base for filesystem replies. DoInitialize reads the 16-bit length at offset 2 and the subcode at
 * offset 4 before calling the subclass parse, so DataLength is already set when subclasses use it.
 */
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public abstract class FilesystemAccessResponse : BaseResponse
    {
        private ushort dataLength;
        public ushort DataLength
        {
            get { return dataLength; }
        }

        private byte subCode;

        public override void DoInitialize()
        {
            dataLength = base.GetUInt16(2);
            subCode  = frame[4];
            ParseFilesystemAccessData();
        }

        public abstract void ParseFilesystemAccessData();
        

    }
}
