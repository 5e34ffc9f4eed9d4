// Stand-in for the outside Modbus library, written from its callers: the master that the
// device states call through FlowMeterModbusCommunication.Master.
using System;
using System.IO;
using Modbus.IO;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.Device
{
    public class ModbusMaster
    {
        private readonly ModbusTransport transport;

        public ModbusMaster(ModbusTransport transport)
        {
            this.transport = transport;
        }

        public ModbusTransport Transport
        {
            get { return transport; }
        }

        /// <summary>
        /// Function 03.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints, bool isAutoRepeatOnError)
        {
            byte[] reply = Execute(slaveAddress, 0x03, isAutoRepeatOnError,
                (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints);
            if (reply.Length != 3 + 2 * numberOfPoints || reply[2] != 2 * numberOfPoints)
                throw new IOException("Wrong byte count in the reply.");
            return reply.Slice(3, 2 * numberOfPoints).ToArray();
        }

        /// <summary>
        /// Function 16.
        /// </summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data, bool isAutoRepeatOnError)
        {
            byte[] request = new byte[5 + 2 * data.Length];
            request[0] = (byte)(startAddress >> 8);
            request[1] = (byte)startAddress;
            request[2] = (byte)(data.Length >> 8);
            request[3] = (byte)data.Length;
            request[4] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                request[5 + 2 * i] = (byte)(data[i] >> 8);
                request[6 + 2 * i] = (byte)data[i];
            }
            byte[] reply = Execute(slaveAddress, 0x10, isAutoRepeatOnError, request);
            CheckEcho(reply, request, 4);
        }

        /// <summary>
        /// Function 06.
        /// </summary>
        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] request = new byte[] { (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value };
            byte[] reply = Execute(slaveAddress, 0x06, true, request);
            CheckEcho(reply, request, 4);
        }

        public TResponse ExecuteAndReturnCustomMessage<TResponse>(IModbusMessage request)
            where TResponse : IModbusMessage, new()
        {
            bool isWithoutCRC;
            byte[] frame = transport.UnicastMessage(request, out isWithoutCRC);
            TResponse response = new TResponse();
            response.Initialize(frame, isWithoutCRC);
            response.TransactionID = request.TransactionID;
            return response;
        }

        public T[] ExecuteCustomMessage<TResponse, T>(IModbusMessage request)
            where TResponse : IModbusMessageWithData<T>, new()
        {
            return ExecuteAndReturnCustomMessage<TResponse>(request).Data;
        }

        /// <summary>
        /// Sends a standard request and returns the reply as [slave] + PDU.
        /// </summary>
        private byte[] Execute(byte slaveAddress, byte functionCode, bool isAutoRepeatOnError, params byte[] data)
        {
            Request request = new Request(slaveAddress, functionCode, data);
            request.IsAutoRepeatOnError = isAutoRepeatOnError;
            bool isWithoutCRC;
            byte[] frame = transport.UnicastMessage(request, out isWithoutCRC);
            if (!isWithoutCRC)
                Array.Resize(ref frame, frame.Length - 2);
            return frame;
        }

        private static void CheckEcho(byte[] reply, byte[] request, int count)
        {
            if (reply.Length != 2 + count)
                throw new IOException("Wrong length of the reply.");
            for (int i = 0; i < count; i++)
                if (reply[2 + i] != request[i])
                    throw new IOException("The reply does not echo the request.");
        }

        private class Request : BaseRequest
        {
            private readonly byte[] data;

            public Request(byte slaveAddress, byte functionCode, byte[] data)
                : base(slaveAddress, functionCode)
            {
                this.data = data;
            }

            protected override byte[] GetProtocolData()
            {
                return data;
            }
        }
    }
}
