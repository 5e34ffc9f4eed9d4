// Device stand-in for the flow meter, NOT the real device. It answers the program's Modbus
// traffic on 127.0.0.1 so the tool can be run and tested without a meter. Written from what
// the program sends and expects: the device states and messages in src/Dorvimex/FlowMeter/Devices and the
// register table FlowMeterToolDB.csv.
//
// Usage: mono MeterStandIn.exe [options]
//   --port N          TCP port, on 127.0.0.1 only (default 5020)
//   --model NAME      identity reported to the auto-detect: M1000, M2000, M5000 (v1),
//                     M5000v2 (BP015 M-Bus), M5000v2RS485, WaterMeter, iSonic4000
//                     (default M5000v2)
//   --files DIR       folder served by the file system function 0x42; created if missing
//                     (default ./meterfiles)
//   --password TEXT   password the login (write of 2 registers at 0x012F) accepts; without
//                     it every login write is refused with exception code 4
//   --modem           each connection first acts as an AT modem: "+++" and "AT..." get
//                     "OK\r\n", "ATD..." gets "CONNECT 9600\r\n", then Modbus follows;
//                     command lines are echoed before the answer
//   --verbose         print one line per request on stdout
//   --help            print this text
//
// Each connection is sniffed: Modbus TCP (MBAP header) or RTU frames with CRC-16 (the
// program's "COM over TCP"). Every unit/slave address is answered. An M-Bus select frame
// (68 L L 68 ... 16) over RTU is acknowledged with E5. Writing 0x17 (reset) to 0x0125 closes
// every connection and refuses new ones for 3 s.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MeterStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5020;
            string model = "M5000v2";
            string files = "meterfiles";
            string password = null;
            bool modem = false;
            bool verbose = false;

            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": port = int.Parse(args[++i]); break;
                        case "--model": model = args[++i]; break;
                        case "--files": files = args[++i]; break;
                        case "--password": password = args[++i]; break;
                        case "--modem": modem = true; break;
                        case "--verbose": verbose = true; break;
                        case "--help": PrintUsage(); return 0;
                        default: throw new ArgumentException("Unknown option " + args[i]);
                    }
                }
                MeterDevice device = new MeterDevice(model, files, password);
                new MeterServer(port, device, modem, verbose).Run();
                return 0;
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("Cannot listen on 127.0.0.1:{0}: {1}", port, ex.Message);
                return 1;
            }
            catch (Exception ex)
            {
                if (!(ex is ArgumentException || ex is FormatException || ex is IndexOutOfRangeException))
                    throw;
                Console.Error.WriteLine(ex.Message);
                PrintUsage();
                return 2;
            }
        }

        private static void PrintUsage()
        {
            Console.Error.WriteLine("Usage: mono MeterStandIn.exe [--port N] [--model M1000|M2000|M5000|M5000v2|"
                + "M5000v2RS485|WaterMeter|iSonic4000] [--files DIR] [--password TEXT] [--modem] [--verbose]");
        }
    }

    /// <summary>
    /// Accepts connections on 127.0.0.1 and runs each one on its own thread.
    /// </summary>
    internal class MeterServer
    {
        private readonly int port;
        private readonly MeterDevice device;
        private readonly bool modem;
        private readonly bool verbose;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private volatile bool resetRequested;

        public MeterServer(int port, MeterDevice device, bool modem, bool verbose)
        {
            this.port = port;
            this.device = device;
            this.modem = modem;
            this.verbose = verbose;
        }

        public void Run()
        {
            bool isFirst = true;
            while (true)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, port);
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
                if (isFirst)
                    Console.WriteLine("Meter stand-in {0} listening on 127.0.0.1:{1}", device.Model, port);
                isFirst = false;
                while (!resetRequested)
                {
                    if (listener.Pending())
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        lock (clients)
                            clients.Add(client);
                        Thread thread = new Thread(new MeterConnection(client, device, this, modem, verbose).Run);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    else
                        Thread.Sleep(20);
                }

                listener.Stop();
                lock (clients)
                {
                    foreach (TcpClient client in clients)
                        client.Close();
                    clients.Clear();
                }
                device.Reset();
                if (verbose)
                    Console.WriteLine("reset: connections closed, accepting again in 3 s");
                Thread.Sleep(3000);
                resetRequested = false;
            }
        }

        /// <summary>
        /// Called after the reply to the reset command was sent.
        /// </summary>
        public void RequestReset()
        {
            resetRequested = true;
        }

        public void Remove(TcpClient client)
        {
            lock (clients)
                clients.Remove(client);
        }
    }
}
