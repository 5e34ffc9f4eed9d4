// Stand-in for the outside Modbus library, written from its callers: the base of the meter's
// custom requests.
using System;
using System.Collections.Generic;

namespace Modbus.Message
{
    /// <summary>
    /// A request whose PDU is the function code followed by GetProtocolData().
    /// </summary>
    public abstract class BaseRequest : IModbusMessage
    {
        private bool isAutoRepeatOnError = true;

        protected BaseRequest(byte slaveAddress, byte functionCode)
        {
            SlaveAddress = slaveAddress;
            FunctionCode = functionCode;
        }

        /// <summary>
        /// The data after the function code.
        /// </summary>
        protected abstract byte[] GetProtocolData();

        /// <summary>
        /// Big-endian, the Modbus order.
        /// </summary>
        protected byte[] GetByteInRightOrder(ushort value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Big-endian, the Modbus order.
        /// </summary>
        protected byte[] GetByteInRightOrder(uint value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public byte[] ProtocolDataUnit
        {
            get
            {
                List<byte> pdu = new List<byte>();
                pdu.Add(FunctionCode);
                byte[] data = GetProtocolData();
                if (data != null)
                    pdu.AddRange(data);
                return pdu.ToArray();
            }
        }

        public byte[] MessageFrame
        {
            get
            {
                List<byte> frame = new List<byte>();
                frame.Add(SlaveAddress);
                frame.AddRange(ProtocolDataUnit);
                return frame.ToArray();
            }
        }

        public ushort TransactionID { get; set; }

        public byte FunctionCode { get; set; }

        public byte SlaveAddress { get; set; }

        public bool IsAutoRepeatOnError
        {
            get { return isAutoRepeatOnError; }
            set { isAutoRepeatOnError = value; }
        }

        /// <summary>
        /// Takes only the slave address and the function code from the frame.
        /// </summary>
        public void Initialize(byte[] frame, bool isWithoutCRC)
        {
            if (frame == null)
                throw new ArgumentNullException("frame");
            if (frame.Length < 2)
                throw new FormatException("Message frame does not contain enough bytes.");
            SlaveAddress = frame[0];
            FunctionCode = frame[1];
        }
    }
}
