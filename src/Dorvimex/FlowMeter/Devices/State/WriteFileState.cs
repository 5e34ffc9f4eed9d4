/*
 * Uploads a local file to the meter in two phases, chosen by IsOpen. The first Execute opens
 * TargetFileName on the meter for writing and records in IsOpen whether that succeeded. It also
 * deletes the target when the open reply reports an existing file. Later Executes read up to
 * GetMaxDataLength bytes of the local FileName, starting at Offset, and send them in one write
 * request. The number of bytes sent is left in Length, and the caller moves Offset between calls.
 * Response holds the last reply received.
 */
using System;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class WriteFileState : DeviceBaseState
    {

        private string fileName;

        private uint _offset;

        private ushort _length;

        private byte _functionCode;

        private byte _slaveAddress;

        private FilesystemAccessResponse response;

        bool isOpen = false;
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
            set
            {
                isOpen = value;
            }
        }

        private string targetFileName;

        public WriteFileState(BaseElectronics flowmeter) : base(flowmeter) { }

        public WriteFileState() { }
   

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public uint Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }

        public ushort Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
            }
        }

        public byte FunctionCode
        {
            get
            {
                return _functionCode;
            }
            set
            {
                _functionCode = value;
            }
        }


        public byte SlaveAddress
        {
            get { return _slaveAddress; }
            set { _slaveAddress = value; }
        }


        public FilesystemAccessResponse Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
            }
        }


        public string TargetFileName
        {
            get
            {
                return targetFileName;
            }
            set
            {
                targetFileName = value;
            }
        }

        protected override void Execute()
        {
            if (isOpen)
            {
                // The device sets the chunk size, so each write request carries at most that many
                // bytes.
                byte[] buf = new byte[FlowMeter.GetMaxDataLength()];

                System.IO.FileStream reader = System.IO.File.OpenRead(fileName);
                // Seeking past the end of the file is allowed. Read then returns 0, and an empty
                // chunk is sent.
                reader.Seek(Offset, System.IO.SeekOrigin.Begin);
                int bytesWasRead = reader.Read(buf, 0, buf.Length);

                // A short read, such as the last chunk, is trimmed so no zero padding is sent. For
                // example, 70 bytes left with a 128-byte buffer sends 70.
                if (bytesWasRead < buf.Length)
                {
                    byte[] trimmedBuf = new byte[bytesWasRead];
                    Array.Copy(buf, trimmedBuf, bytesWasRead);
                    buf = trimmedBuf;
                }

                reader.Close();

                FSAWriteFileRequest request = new FSAWriteFileRequest(fcom.ModbusAddress);
                request.Offset = Offset;
                request.FileData = buf;
                // Records how many bytes this call sent, so the caller can add it to Offset for
                // the next chunk.
                _length = (ushort)buf.Length;
                response = fcom.Master.ExecuteAndReturnCustomMessage<FSAWriteFileResponse>(request);
            
            
            
            }
            else 
            {
                // The open carries no file data, so the caller's Offset starts at 0 on every upload.
                _length = 0;
                FSAOpenRequest request = new FSAOpenRequest(fcom.ModbusAddress, targetFileName, FSAOpenRequest.OpenMode.Write);
                response = fcom.Master.ExecuteAndReturnCustomMessage<FSAOpenResponse>(request);

                // Only the open result decides the next branch; when it is false, the next Execute
                // sends another open.
                isOpen =  ((FSAOpenResponse)response).Result;


                // The open reply is read here, before Response is replaced by the delete reply
                // below.
                if (((FSAOpenResponse)response).File.Length > 0)
                {
                    //delete existing file
                    FSADeleteRequest deleteRequest = new FSADeleteRequest(fcom.ModbusAddress, targetFileName);
                    response = fcom.Master.ExecuteAndReturnCustomMessage<FSADeleteResponse>(deleteRequest);
                }

            }
        }

        public byte[] GetFileData()
        {
        

            return (response as FSAReadFileResponse).FileData;
        }


    }
}
