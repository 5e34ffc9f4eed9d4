// Device stand-in for the flow meter, not the real device: one TCP connection. It sniffs the
// framing (MBAP or RTU), optionally plays an AT modem first, and passes each request to
// MeterDevice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    internal class MeterConnection
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly MeterDevice device;
        private readonly MeterServer server;
        private readonly bool modem;
        private readonly bool verbose;
        private readonly string peer;
        private readonly List<byte> buffer = new List<byte>();
        private string framing;
        private bool isAtMode;

        public MeterConnection(TcpClient client, MeterDevice device, MeterServer server, bool modem, bool verbose)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.device = device;
            this.server = server;
            this.modem = modem;
            this.verbose = verbose;
            this.peer = client.Client.RemoteEndPoint.ToString();
            this.isAtMode = modem;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    if (isAtMode)
                        HandleAt();
                    else if (modem && StartsWithEscape())
                        isAtMode = true;
                    else if (framing == null)
                        Sniff();
                    else if (framing == "MBAP")
                        HandleMbap();
                    else
                        HandleRtu();
                }
            }
            catch (Exception ex)
            {
                // The client closed the connection, or a reset closed it.
                if (!(ex is IOException || ex is ObjectDisposedException || ex is SocketException))
                    throw;
            }
            finally
            {
                server.Remove(client);
                client.Close();
            }
        }

        /// <summary>
        /// MBAP when bytes 2-3 are 0 and bytes 4-5 hold a plausible length, unless the first 8
        /// bytes are a valid RTU read or single write (e.g. a read at address 0).
        /// </summary>
        private void Sniff()
        {
            Fill(1);
            Thread.Sleep(30);
            while (stream.DataAvailable)
                Fill(buffer.Count + 1);
            byte[] b = buffer.ToArray();
            framing = "RTU";
            if (b.Length >= 6 && b[2] == 0 && b[3] == 0 && (b[4] << 8 | b[5]) >= 2 && (b[4] << 8 | b[5]) <= 254)
            {
                bool isRtu = b.Length >= 8 && (b[1] == 0x03 || b[1] == 0x06) && Modbus.Utility.ModbusUtility.CalculateCrc(b, 0, 8) == 0;
                framing = isRtu ? "RTU" : "MBAP";
            }
        }

        private void HandleMbap()
        {
            Fill(7);
            int length = buffer[4] << 8 | buffer[5];
            if (buffer[2] != 0 || buffer[3] != 0 || length < 2 || length > 254)
                throw new IOException("Invalid MBAP header.");
            Fill(6 + length);
            byte[] request = Take(6 + length);
            byte[] pdu = request.Skip(7).ToArray();

            bool reset;
            byte[] reply = Process(pdu, out reset);
            List<byte> frame = new List<byte> { request[0], request[1], 0, 0, (byte)((reply.Length + 1) >> 8), (byte)(reply.Length + 1), request[6] };
            frame.AddRange(reply);
            Send(frame.ToArray(), reset);
        }

        private void HandleRtu()
        {
            Fill(2);
            if (buffer[0] == 0x68 && IsMeterBusFrame())
                return;

            int length;
            switch (buffer[1])
            {
                case 0x03:
                case 0x06:
                    length = 8;
                    break;
                case 0x10:
                    Fill(7);
                    length = 9 + buffer[6];
                    break;
                case Modbus.Message.ModbusFunction.FilesystemAccess:
                    Fill(4);
                    length = 6 + (buffer[2] << 8 | buffer[3]);
                    break;
                case 0x41:
                    length = 5;
                    break;
                case 0x2B:
                    length = 7;
                    break;
                default:
                    // The request gets no reply here, while a Modbus server answers an unsupported
                    // function code with exception code 01, illegal function.
                    Drop("unknown function code");
                    return;
            }
            if (length > 260)
            {
                Drop("frame too long");
                return;
            }
            Fill(length);
            if (Modbus.Utility.ModbusUtility.CalculateCrc(buffer.ToArray(), 0, length) != 0)
            {
                Drop("CRC error");
                return;
            }
            byte[] request = Take(length);
            byte[] pdu = request.Skip(1).Take(length - 3).ToArray();

            bool reset;
            byte[] reply = Process(pdu, out reset);
            List<byte> frame = new List<byte> { request[0] };
            frame.AddRange(reply);
            ushort crc = Modbus.Utility.ModbusUtility.CalculateCrc(frame.ToArray(), 0, frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            Send(frame.ToArray(), reset);
        }

        /// <summary>
        /// M-Bus long frame 68 L L 68 C A CI ... CS 16: a select is acknowledged with E5.
        /// </summary>
        private bool IsMeterBusFrame()
        {
            Fill(4);
            if (buffer[3] != 0x68 || buffer[1] != buffer[2])
                return false;
            int length = buffer[1] + 6;
            Fill(length);
            byte[] frame = Take(length);
            int sum = 0;
            for (int i = 4; i < length - 2; i++)
                sum += frame[i];
            bool isValid = (byte)sum == frame[length - 2] && frame[length - 1] == 0x16;
            Log("M-Bus", frame, isValid ? new byte[] { 0xE5 } : new byte[0]);
            if (isValid)
                Send(new byte[] { 0xE5 }, false);
            return true;
        }

        /// <summary>
        /// "+++" and "AT..." lines get OK, "ATD..." gets CONNECT 9600 and ends the modem part.
        /// Command lines are echoed first, as a modem does by default.
        /// </summary>
        private void HandleAt()
        {
            Fill(1);
            string text = Encoding.ASCII.GetString(buffer.ToArray());
            if (text.StartsWith("+"))
            {
                if (text.Length < 3)
                {
                    Fill(buffer.Count + 1);
                    return;
                }
                if (text.StartsWith("+++"))
                {
                    Take(3);
                    Answer("+++", "OK\r\n");
                    return;
                }
            }
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            if (end < 0)
            {
                Fill(buffer.Count + 1);
                return;
            }
            Take(end + 1);
            while (buffer.Count > 0 && (buffer[0] == '\r' || buffer[0] == '\n'))
                buffer.RemoveAt(0);
            string line = text.Substring(0, end).Trim();
            if (line.Length == 0)
                return;
            Send(Encoding.ASCII.GetBytes(text.Substring(0, end + 1)), false);
            if (line.StartsWith("ATD", StringComparison.OrdinalIgnoreCase))
            {
                // CONNECT is answered at once, whatever number is dialled, while a real modem
                // answers only after it has found a carrier.
                Answer(line, "CONNECT 9600\r\n");
                isAtMode = false;
            }
            else if (line.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
                Answer(line, "OK\r\n");
            else
                Answer(line, "ERROR\r\n");
        }

        /// <summary>
        /// Only the first three buffered bytes are compared with "+++". No guard time of silence is
        /// needed before or after them, unlike the Hayes escape sequence of a real modem.
        /// </summary>
        private bool StartsWithEscape()
        {
            Fill(3);
            return buffer[0] == '+' && buffer[1] == '+' && buffer[2] == '+';
        }

        private byte[] Process(byte[] pdu, out bool reset)
        {
            byte[] reply = device.Handle(pdu, out reset);
            Log(framing, pdu, reply);
            return reply;
        }

        private void Send(byte[] data, bool reset)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
            if (reset)
                server.RequestReset();
        }

        private void Answer(string command, string answer)
        {
            if (verbose)
                Console.WriteLine("{0} AT {1} -> {2}", peer, command, answer.Trim());
            byte[] data = Encoding.ASCII.GetBytes(answer);
            Send(data, false);
        }

        /// <summary>
        /// Throws away the received bytes so the next request starts clean.
        /// </summary>
        private void Drop(string reason)
        {
            if (verbose)
                Console.WriteLine("{0} {1} dropped {2} bytes: {3}", peer, framing, buffer.Count, reason);
            buffer.Clear();
        }

        private void Log(string kind, byte[] request, byte[] reply)
        {
            if (verbose)
                Console.WriteLine("{0} {1} {2} -> {3}", peer, kind, ToHex(request), ToHex(reply));
        }

        private static string ToHex(byte[] data)
        {
            string hex = BitConverter.ToString(data.Take(24).ToArray()).Replace('-', ' ');
            return data.Length > 24 ? hex + " ..." : hex;
        }

        /// <summary>
        /// Blocks until the buffer holds at least count bytes.
        /// </summary>
        private void Fill(int count)
        {
            byte[] chunk = new byte[512];
            while (buffer.Count < count)
            {
                int n = stream.Read(chunk, 0, chunk.Length);
                if (n <= 0)
                    throw new EndOfStreamException();
                buffer.AddRange(chunk.Take(n));
            }
        }

        private byte[] Take(int count)
        {
            byte[] data = buffer.Take(count).ToArray();
            buffer.RemoveRange(0, count);
            return data;
        }
    }
}
