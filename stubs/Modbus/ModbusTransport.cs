// Stand-in for the outside Modbus library, written from its callers: frames requests, reads
// the replies, resends on errors and keeps the counters shown in the status bar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.IO
{
    /// <summary>
    /// Rtu: slave + PDU + CRC-16 (low byte first). Tcp: MBAP header (TID, 0, LEN, unit) + PDU.
    /// MeterBus: like Rtu, but requests whose PDU starts with an M-Bus start byte are sent raw.
    /// </summary>
    public enum ModbusFraming
    {
        Rtu,
        Tcp,
        MeterBus
    }

    public class ModbusTransport
    {
        private readonly object sync = new object();
        private ushort transactionId;
        private int retries = 3;

        public ModbusFraming Framing { get; set; }

        /// <summary>
        /// The open stream; null while the link is disconnected.
        /// </summary>
        public StreamResource SerialResource { get; set; }

        /// <summary>
        /// How many times a request is resent after a timeout or an IO error.
        /// </summary>
        public int Retries
        {
            get { return retries; }
            set { retries = value; }
        }

        /// <summary>
        /// Called before a resend that follows an IO error (not a timeout); it should reopen the
        /// link and set SerialResource. Null when the link cannot reopen itself.
        /// </summary>
        public Action Reconnect { get; set; }

        public int MessagesWriten { get; set; }

        public int ErrCount { get; set; }

        public int ReconnectCount { get; set; }

        /// <summary>
        /// Sends the request and returns the reply frame for IModbusMessage.Initialize: with the
        /// CRC on Rtu (isWithoutCRC false), [unit] + PDU on Tcp and for the M-Bus acknowledge.
        /// Throws SlaveException for an exception reply.
        /// </summary>
        public byte[] UnicastMessage(IModbusMessage request, out bool isWithoutCRC)
        {
            lock (sync)
            {
                if (SerialResource == null)
                    throw new IOException("The link is not connected.");

                for (int attempt = 0; ; attempt++)
                {
                    try
                    {
                        byte[] frame = Exchange(request, out isWithoutCRC);
                        if (frame.Length > 2 && frame[1] == (request.FunctionCode | 0x80))
                            throw new SlaveException(frame[1], frame[2]);
                        return frame;
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is IOException || ex is TimeoutException || ex is SocketException))
                            throw;
                        ErrCount++;
                        if (!request.IsAutoRepeatOnError || attempt >= Retries)
                            throw;
                        if (!IsTimeout(ex) && Reconnect != null)
                            TryReconnect();
                    }
                }
            }
        }

        private byte[] Exchange(IModbusMessage request, out bool isWithoutCRC)
        {
            StreamResource resource = SerialResource;
            if (resource == null)
                throw new IOException("The link is not connected.");

            byte[] pdu = request.ProtocolDataUnit;
            bool isRaw = Framing == ModbusFraming.MeterBus && pdu[0] == MeterBusTransport.StartOfFrame;
            List<byte> frame = new List<byte>();
            if (Framing == ModbusFraming.Tcp)
            {
                request.TransactionID = ++transactionId;
                frame.Add((byte)(transactionId >> 8));
                frame.Add((byte)transactionId);
                frame.Add(0);
                frame.Add(0);
                frame.Add((byte)((pdu.Length + 1) >> 8));
                frame.Add((byte)(pdu.Length + 1));
                frame.Add(request.SlaveAddress);
                frame.AddRange(pdu);
            }
            else if (isRaw)
            {
                frame.AddRange(pdu);
            }
            else
            {
                frame.Add(request.SlaveAddress);
                frame.AddRange(pdu);
                ushort crc = ModbusUtility.CalculateCrc(frame.ToArray(), 0, frame.Count);
                frame.Add((byte)crc);
                frame.Add((byte)(crc >> 8));
            }

            resource.DiscardInBuffer();
            resource.Write(frame.ToArray(), 0, frame.Count);
            MessagesWriten++;

            if (Framing == ModbusFraming.Tcp)
            {
                isWithoutCRC = true;
                return ReadTcpFrame(resource, request.TransactionID, request.FunctionCode);
            }
            if (isRaw)
            {
                isWithoutCRC = true;
                return new byte[] { request.SlaveAddress, Read(resource, 1)[0] };
            }
            isWithoutCRC = false;
            return ReadRtuFrame(resource, request.SlaveAddress, request.FunctionCode);
        }

        private byte[] ReadTcpFrame(StreamResource resource, ushort tid, byte functionCode)
        {
            while (true)
            {
                byte[] header = Read(resource, 7);
                int length = header[4] << 8 | header[5];
                if (header[2] != 0 || header[3] != 0 || length < 2)
                    throw new IOException("Invalid MBAP header.");

                List<byte> frame = new List<byte>();
                frame.Add(header[6]);
                frame.AddRange(Read(resource, length - 1));
                // A late reply to an earlier try carries an older transaction id.
                if ((header[0] << 8 | header[1]) != tid)
                    continue;
                CheckFunctionCode(frame, functionCode);
                return frame.ToArray();
            }
        }

        private byte[] ReadRtuFrame(StreamResource resource, byte slave, byte functionCode)
        {
            List<byte> frame = new List<byte>(Read(resource, 2));
            if (frame[0] != slave)
                throw new IOException("Reply from another slave address.");
            CheckFunctionCode(frame, functionCode);

            byte code = frame[1];
            if ((code & 0x80) != 0)
                frame.AddRange(Read(resource, 1 + 2));
            else if (code == 0x03)
            {
                frame.AddRange(Read(resource, 1));
                frame.AddRange(Read(resource, frame[2] + 2));
            }
            else if (code == 0x06 || code == 0x10)
                frame.AddRange(Read(resource, 4 + 2));
            else if (code == ModbusFunction.FilesystemAccess)
            {
                frame.AddRange(Read(resource, 2));
                frame.AddRange(Read(resource, (frame[2] << 8 | frame[3]) + 2));
            }
            else
                frame.AddRange(ReadUntilSilence(resource));

            byte[] result = frame.ToArray();
            ushort crc = ModbusUtility.CalculateCrc(result, 0, result.Length - 2);
            if (result.Length < 4 || result[result.Length - 2] != (byte)crc || result[result.Length - 1] != (byte)(crc >> 8))
                throw new IOException("CRC error in the reply.");
            return result;
        }

        private static void CheckFunctionCode(List<byte> frame, byte functionCode)
        {
            if (frame.Count < 2 || (frame[1] & 0x7F) != functionCode)
                throw new IOException("Reply to another function code.");
        }

        /// <summary>
        /// Reads exactly count bytes.
        /// </summary>
        private static byte[] Read(StreamResource resource, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = resource.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new IOException("The connection was closed.");
                done += n;
            }
            return buffer;
        }

        /// <summary>
        /// For replies of unknown length: reads until 100 ms pass without a byte.
        /// </summary>
        private static List<byte> ReadUntilSilence(StreamResource resource)
        {
            List<byte> data = new List<byte>();
            byte[] buffer = new byte[256];
            int quiet = 0;
            while (quiet < 100)
            {
                if (resource.GetDataAvailable())
                {
                    int n = resource.Read(buffer, 0, buffer.Length);
                    for (int i = 0; i < n; i++)
                        data.Add(buffer[i]);
                    quiet = 0;
                }
                else
                {
                    Thread.Sleep(20);
                    quiet += 20;
                }
            }
            return data;
        }

        private void TryReconnect()
        {
            try
            {
                Reconnect();
                ReconnectCount++;
            }
            catch (Exception)
            {
                // The next try fails on the missing stream and is counted there.
            }
        }

        private static bool IsTimeout(Exception ex)
        {
            if (ex is TimeoutException)
                return true;
            SocketException socketError = ex.InnerException as SocketException;
            return socketError != null && (socketError.SocketErrorCode == SocketError.TimedOut
                || socketError.SocketErrorCode == SocketError.WouldBlock);
        }
    }
}
