/*
 * Downloads a file in two phases, one DoExecute call at a time. While IsOpen is false, Execute
 * sends an open request for FileName and sets IsOpen from its result. Once the file is open, each
 * call reads Length bytes at Offset, using the values set at the moment of that call.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Modbus.Message;


namespace DORVIMEX.FlowMeter.Devices.State
{
    public class DownloadFileState : DeviceBaseState
    {
        private string fileName;
        private uint _offset;
        private ushort _length;
        private byte _functionCode;
        private byte _slaveAddress;

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }
        private bool isOpen = false;

        public DownloadFileState(BaseElectronics flowmeter) : base(flowmeter) { }

        public DownloadFileState() { }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        
        public uint Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public ushort Length
        {
            get { return _length; }
            set { _length = value; }
        }
        
        public byte FunctionCode
        {
            get { return _functionCode; }
            set { _functionCode = value; }
        }

        public byte SlaveAddress
        {
            get { return _slaveAddress; }
            set { _slaveAddress = value; }
        }

        /// <summary>
        /// Holds the last reply, which may be either an open reply or a read reply.
        /// </summary>
        private FilesystemAccessResponse response;

        public FilesystemAccessResponse Response
        {
            get { return response; }
            set { response = value; }
        }

        protected override void Execute()
        {
            if (isOpen)
            {
                FSAReadFileRequest read = new FSAReadFileRequest(fcom.ModbusAddress);
                read.Offset = this.Offset;
                read.Length = this.Length;
                response = fcom.Master.ExecuteAndReturnCustomMessage<FSAReadFileResponse>(read);
            }
            else
            {
                FSAOpenRequest open = new FSAOpenRequest(fcom.ModbusAddress, fileName, FSAOpenRequest.OpenMode.Read);
                response = fcom.Master.ExecuteAndReturnCustomMessage<FSAOpenResponse>(open);
                // A failed open leaves IsOpen false, so the next call tries to open again.
                this.isOpen = (response as FSAOpenResponse).Result;
            }
        }

        /// <summary>
        /// Only valid after a read: after an open call, Response is an FSAOpenResponse, the cast
        /// yields null and this throws NullReferenceException.
        /// </summary>
        public byte[] GetFileData()
        {
            return (response as FSAReadFileResponse).FileData;
        }
    }
}
