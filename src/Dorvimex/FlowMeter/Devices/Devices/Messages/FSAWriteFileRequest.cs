/*
 * Builds a Write request whose payload is the Offset, then a 16-bit byte count, then the bytes
 * themselves.
 */
using System;
using System.Collections.Generic;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAWriteFileRequest : FilesystemAccessRequest
    {
        private uint _offset;
        public uint Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        private byte[] fileData;
        public byte[] FileData
        {
            get { return fileData; }
            set { fileData = value; }
        }

        public FSAWriteFileRequest(byte slaveAddress)
            : base(slaveAddress, FilesystemAccessFunction.Write)
        {

        }

        public override byte[] GetFilesystemAccessData()
        {
            List<byte> ret = new List<byte>();
            ret.AddRange(base.GetByteInRightOrder(_offset));
            // FileData must be set before the frame is built. Arrays longer than 65535 bytes make
            // Convert.ToUInt16 throw OverflowException, and 100 bytes give a count of 100.
            ushort dataLen = Convert.ToUInt16(fileData.Length);
            ret.AddRange(base.GetByteInRightOrder(dataLen));
            ret.AddRange(fileData);
            return ret.ToArray();
        }
    }
}
