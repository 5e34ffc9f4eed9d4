// Stand-in for the outside Modbus library, written from its callers: the message interfaces
// that the custom requests and responses of the meter implement.
namespace Modbus.Message
{
    /// <summary>
    /// One request or response. Frame = slave address + PDU; PDU = function code + data.
    /// </summary>
    public interface IModbusMessage
    {
        byte[] MessageFrame { get; }

        byte[] ProtocolDataUnit { get; }

        ushort TransactionID { get; set; }

        byte FunctionCode { get; set; }

        byte SlaveAddress { get; set; }

        /// <summary>
        /// When true the transport resends on a timeout or an IO error.
        /// </summary>
        bool IsAutoRepeatOnError { get; set; }

        /// <summary>
        /// Fills the message from a received frame: [slave] + PDU, followed by the 2 CRC bytes
        /// unless isWithoutCRC is true.
        /// </summary>
        void Initialize(byte[] frame, bool isWithoutCRC);
    }

    /// <summary>
    /// A response that carries a data array.
    /// </summary>
    public interface IModbusMessageWithData<T> : IModbusMessage
    {
        T[] Data { get; }
    }
}
