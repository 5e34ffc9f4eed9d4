// Stand-in for the outside Modbus library, written from its callers: the base of the meter's
// custom responses.
using System;
using System.Text;

namespace Modbus.Message
{
    /// <summary>
    /// Keeps the received frame ([slave] + PDU, CRC removed) in frame and lets the subclass parse
    /// it in DoInitialize.
    /// </summary>
    public class BaseResponse : IModbusMessage
    {
        protected byte[] frame;
        private bool isAutoRepeatOnError = true;

        public BaseResponse()
        {
        }

        /// <summary>
        /// Called by Initialize once frame is set.
        /// </summary>
        public virtual void DoInitialize()
        {
        }

        /// <summary>
        /// Strips the 2 CRC bytes unless isWithoutCRC, stores the frame, then calls DoInitialize.
        /// </summary>
        public void Initialize(byte[] frame, bool isWithoutCRC)
        {
            if (frame == null)
                throw new ArgumentNullException("frame");
            int length = isWithoutCRC ? frame.Length : frame.Length - 2;
            if (length < 2)
                throw new FormatException("Message frame does not contain enough bytes.");

            this.frame = new byte[length];
            Array.Copy(frame, this.frame, length);
            SlaveAddress = this.frame[0];
            FunctionCode = this.frame[1];
            DoInitialize();
        }

        /// <summary>
        /// Big-endian word at index of the frame (index 0 is the slave address).
        /// </summary>
        protected ushort GetUInt16(int index)
        {
            return (ushort)(frame[index] << 8 | frame[index + 1]);
        }

        /// <summary>
        /// ASCII text from start to the end of the frame, cut at the first NUL.
        /// </summary>
        protected string GetDataAsString(int start)
        {
            if (start >= frame.Length)
                return string.Empty;
            string text = Encoding.ASCII.GetString(frame, start, frame.Length - start);
            int end = text.IndexOf('\0');
            return end >= 0 ? text.Substring(0, end) : text;
        }

        public byte[] MessageFrame
        {
            get { return frame; }
        }

        public byte[] ProtocolDataUnit
        {
            get
            {
                byte[] pdu = new byte[frame.Length - 1];
                Array.Copy(frame, 1, pdu, 0, pdu.Length);
                return pdu;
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
    }
}
