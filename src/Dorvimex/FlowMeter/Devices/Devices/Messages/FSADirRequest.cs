/*
 * Builds a Dir request with a one-byte payload taken from Index, which stays 0 unless it is set
 * before the frame is built.
 */
using System;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSADirRequest : FilesystemAccessRequest
    {
        byte index;
        public byte Index
        {
            get { return index; }
            set { index = value; }
        }

        public FSADirRequest(byte slaveAddress)
            : base(slaveAddress, FilesystemAccessFunction.Dir)
        {
        }

        public override byte[] GetFilesystemAccessData()
        {
            byte[] arrByte = new byte[1];
            arrByte[0] = index;
            return arrByte;
        }
    }
}
