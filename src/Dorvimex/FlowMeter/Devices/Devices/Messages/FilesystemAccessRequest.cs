/*
 * Base for all filesystem requests: subclasses supply only their payload. GetProtocolData frames
 * that payload as a 16-bit length, then the subcode byte, then the payload, under the
 * FilesystemAccess function code.
 */
using Modbus.Message;
using System;
using System.Collections.Generic;
using System.Text;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public abstract class FilesystemAccessRequest : BaseRequest
    {
        public enum FilesystemAccessFunction
        {
            Dir = 0x00,
            Open = 0x01,
            Read = 0x02,
            Write = 0x03,
            Delete = 0x04,
            MakeDir = 0x05,
            ChangeDir = 0x06
        }

        FilesystemAccessFunction subcode;
        ushort dataLength;

        public abstract byte[] GetFilesystemAccessData();

        public FilesystemAccessRequest(byte slaveAddress, FilesystemAccessFunction subcode)
            : base(slaveAddress, (byte)ModbusFunction.FilesystemAccess)
        {
            this.subcode = subcode;
        }

        protected override byte[] GetProtocolData()
        {
            List<byte> data = new List<byte>();
            byte[] fsadata = GetFilesystemAccessData();

            // The length also counts the subcode byte: deleting "A.TXT" gives 5 + 1 = 6, and a
            // null payload gives 1.
            dataLength = fsadata != null ? Convert.ToUInt16(fsadata.Length + 1) : (ushort)1;

            data.AddRange(base.GetByteInRightOrder(dataLength));
            data.Add(Convert.ToByte(subcode));
            if (fsadata != null) data.AddRange(fsadata);

            return data.ToArray();

        }

        /// <summary>
        /// Encoding.ASCII replaces characters outside 7-bit ASCII with '?'.
        /// </summary>
        protected byte[] GetStringAsBytes(string text)
        {
            return  Encoding.ASCII.GetBytes(text);
        }

    }
}
