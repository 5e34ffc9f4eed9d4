/*
 * A Read Identification request whose PDU is four bytes: function code, MeiType, ReadDevIdCode and
 * ObjectId. The slave address is put in front of the PDU to form MessageFrame. The constructor
 * sets all five bytes, and Initialize reverses MessageFrame by accepting only a five-byte frame
 * and assigning its bytes in frame order. Both frame properties are rebuilt from the current
 * property values on every get, so any setter changes what the next frame sends. TransactionID and
 * IsAutoRepeatOnError are kept alongside the message and never enter the bytes.
 */
using System;
using System.Collections.Generic;
using Modbus.Message;
using Modbus.Data;
using Modbus.Utility;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class ReadIdentificationRequest : IModbusMessage
    {

        private bool isAutoRepeatOnError = true;

        private byte _functionCode;

        private byte _slaveAddress;

        private byte _meiType;

        private byte _readDevIdCode;

        private byte _objectId;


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


        public byte ReadDevIdCode
        {
            get
            {
                return _readDevIdCode;
            }
            set
            {
                _readDevIdCode = value;
            }
        }
        public byte ObjectId
        {
            get
            {
                return _objectId;
            }
            set
            {
                _objectId = value;
            }
        }




        #endregion

        /// <summary>
        /// None of the bytes is fixed here. Whatever function code the caller passes becomes the
        /// first PDU byte.
        /// </summary>
        public ReadIdentificationRequest(byte slaveAddress, byte functionCode, byte meiType, byte readDevIdCode, byte objectId)
        {
            _functionCode = functionCode;
            _slaveAddress = slaveAddress;
            _meiType = meiType;
            _readDevIdCode = readDevIdCode;
            _objectId = objectId;
        }

        #region IModbusMessage Members

        public byte[] MessageFrame
        {
            get
            {
                // Example: address 1, function 0x2B, MeiType 2, ReadDevIdCode 3 and ObjectId 4
                // yield 01 2B 02 03 04.
                var frame = new List<byte>();
                frame.Add(this.SlaveAddress);
                frame.AddRange(this.ProtocolDataUnit);
                return frame.ToArray();
            }
        }

        /// <summary>
        /// The order here must match the indexes Initialize reads, so the two stay in step when a
        /// field is added.
        /// </summary>
        public byte[] ProtocolDataUnit
        {
            get
            {
                var frame = new List<byte>();
                frame.Add(this.FunctionCode);
                frame.Add(this.MeiType);
                frame.Add(this.ReadDevIdCode);
                frame.Add(this.ObjectId);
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

        public byte MeiType
        {
            get { return _meiType; }
            set { _meiType = value; }
        }



        public void Initialize(byte[] frame, bool isWithoutCRC)
        {
            if (frame == null)
                throw new ArgumentNullException("frame");
            // The length must be exactly five, the size MessageFrame produces, so passing a built
            // frame back to Initialize restores the same fields.
            if (!(frame.Length == 5))
                throw new ArgumentException("Invalid frame.", "frame");
            this.SlaveAddress = frame[0];
            this.FunctionCode = frame[1];
            this.MeiType = frame[2];
            this.ReadDevIdCode = frame[3];
            this.ObjectId = frame[4];
        }

        #endregion
    }
}
