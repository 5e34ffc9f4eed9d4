using System;
using System.Collections.Generic;
using Modbus.Message;
using Modbus.Data;
using Modbus.Utility;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
	/// <summary>
	/// Response to a GetValue request. The fixed header is slave address, function code,
	/// instruction code and data type; the rest is read as 16-bit registers.
	/// </summary>
	public class GetValueResponse: IModbusMessageWithData<ushort>
    {
        private bool isAutoRepeatOnError = true;
        private byte _functionCode;
        private byte _slaveAddress;
        private byte _instructionCode;
        private ushort _transactionID;
        private RegisterCollection _data;
        private byte[] framex;
        private byte _dataType;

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

        public ushort[] Data
        {
            get { return _data.ToArray(); }
        }

        #endregion

        #region IModbusMessage Members

        public byte[] MessageFrame
        {
            get
            {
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
                frame.Add(_functionCode);
                frame.Add(this.InstructionCode);
                frame.Add(this.DataType);
                frame.AddRange(framex);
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

        public byte DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }


        /// <summary>
        /// this message have remainder
        /// first 6 bytes is standard 4 bytes of crc, sa and fc and 2 bytes of instructioncode and datatype
        /// after instructioncode and datatype we have registers
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="isWithoutCRC"></param>
        public void Initialize(byte[] frame, bool isWithoutCRC)
        {
            if (frame == null)
                throw new ArgumentNullException("frame");
            // Six bytes is the smallest frame: four header bytes plus the two trailing CRC bytes.
            if (frame.Length < 6)
                throw new ArgumentException("Message frame does not contain enough bytes.", "frame");

            this.SlaveAddress = frame[0];
            this.FunctionCode = frame[1];
            this.InstructionCode = frame[2];
            this.DataType = frame[3];

            // framex keeps everything from index 4 up to, but not including, the two CRC bytes
            // (the end of the frame when it has no CRC). It is kept so ProtocolDataUnit can rebuild
            // the frame. A 10-byte frame with a CRC gives a 4-byte framex.
            framex = new byte[frame.Length - 4 - (isWithoutCRC ? 0 : 2)];
            Array.Copy(frame, 4, framex, 0, framex.Length);

            //last two bytes is crc
            int crcLength = frame.Length - 2;

            if (isWithoutCRC)
                crcLength = frame.Length;

            // The frame length is padded to even so the register slice splits into whole 16-bit
            // words.
            if (frame.Length % 2 == 1) crcLength++;

            byte[] new_frame = new byte[crcLength];
            // With a CRC, the last two bytes are left out of the copy. Any padding byte stays
            // zero.
            if (isWithoutCRC)
                Array.Copy(frame, new_frame, frame.Length);
            else
                Array.Copy(frame, new_frame, frame.Length - 2);

            //handle odd data
            if (frame.Length % 2 == 1)
            {
                byte tempb = new_frame[new_frame.Length - 1];

                new_frame[new_frame.Length - 1] = new_frame[new_frame.Length - 2];
                new_frame[new_frame.Length - 2] = tempb;
            }

            frame = new_frame;
            // Registers start at index 4, right after the header. An exact 6-byte frame with a CRC
            // gives no registers.
            _data = new RegisterCollection((frame.Slice(4, frame.Length - 4) as RegisterCollection).ToArray());

        }
        #endregion
    }
}
