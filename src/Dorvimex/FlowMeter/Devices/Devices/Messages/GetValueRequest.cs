/*
 * A request whose PDU is two bytes, function code then instruction code; the slave address is put
 * in front of it to form the message frame. The constructor fills the three bytes, and Initialize
 * parses them back from a frame of exactly three bytes. MessageFrame and ProtocolDataUnit rebuild
 * the bytes from the current property values on every read, so changing a property changes the
 * next frame. TransactionID and IsAutoRepeatOnError travel with the message but are not part of
 * the frame.
 */
using System;
using System.Collections.Generic;
using Modbus.Message;
using Modbus.Data;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
	public class GetValueRequest : IModbusMessage
    {
        private bool isAutoRepeatOnError = true;
        private byte _functionCode;
        private byte _slaveAddress;
        private byte _instructionCode;
        private ushort _transactionID;
        #region IModbusMessageWithData<ushort> Members

        public bool IsAutoRepeatOnError
        {
            get
            {
                return isAutoRepeatOnError;
            }
            set
            {
                isAutoRepeatOnError = value;
            }
        }
       
        #endregion

        /// <summary>
        /// Arguments are stored as given; the function code is not forced to
        /// DeviceFunction.GetValue.
        /// </summary>
        public GetValueRequest(byte slaveAddress, byte functionCode, byte instructionCode)
        {
            _functionCode = functionCode;
            _slaveAddress = slaveAddress;
            _instructionCode = instructionCode;
        }

        #region IModbusMessage Members

        public byte[] MessageFrame
        {
            get
            {
                // A new list is built on each get. For example, slave 5, function 0x41 and
                // instruction 2 give 05 41 02.
                var frame = new List<byte>();
                frame.Add(this.SlaveAddress);
                frame.AddRange(this.ProtocolDataUnit);
                return frame.ToArray();
            }
        }

        public byte[] ProtocolDataUnit
        {
            get
            {
                var frame = new List<byte>();
                frame.Add(this.FunctionCode);
                frame.Add(this.InstructionCode);

                return frame.ToArray();
            }
        }

        public ushort TransactionID
        {
            get { return _transactionID; }
            set { _transactionID = value; }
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

        public byte InstructionCode
        {
            get { return _instructionCode; }
            set { _instructionCode = value; }
        }



        public void Initialize(byte[] frame, bool isWithoutCRC)
        {
            if (frame == null)
                throw new ArgumentNullException("frame");
            // Only a three-byte frame is accepted: address, function and instruction, with nothing
            // after them.
            if (!(frame.Length == 3))
                throw new ArgumentException("Invalid frame.", "frame");
            this.SlaveAddress = frame[0];
            this.FunctionCode = frame[1];
            this.InstructionCode = frame[2];
        }

        #endregion
    }
}
