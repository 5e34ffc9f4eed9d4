/*
 * Opens a TCP socket to DeviceInfo.Address and DeviceInfo.Port and hands its stream to the
 * transport of the shared Modbus master. Connect registers Reopen as the transport's reconnect
 * callback, and Detach clears it again on Disconnect. Open is used by both Connect and Reopen. A
 * socket is kept in client only once it is connected, so client is either null or a connected
 * socket.
 */
using System;
using System.Net.Sockets;
using DORVIMEX.Communication.Tcp;
using Modbus.IO;

namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// TCP link: Modbus TCP (MBAP) framing, or RTU frames with CRC when DeviceInfo.IsComOverTcp
    /// (a serial device server). A socket that breaks during a request is reopened before the
    /// resend, and counted in Master.Transport.ReconnectCount.
    /// </summary>
    public class TcpIpFlowMeterCommunication : FlowMeterModbusCommunication
    {
        private readonly TcpIpDeviceCommunicationInfo deviceInfo;
        private TcpClient client;

        public TcpIpFlowMeterCommunication(TcpIpDeviceCommunicationInfo deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public TcpIpDeviceCommunicationInfo DeviceInfo
        {
            get { return deviceInfo; }
        }

        public override CommunicationMode Mode
        {
            get { return CommunicationMode.TcpIp; }
        }

        public override void Connect()
        {
            // Disconnect comes first, so a repeated Connect closes the old socket and clears the
            // transport's stream and callback before it opens a new socket.
            Disconnect();
            Open();
            // This line runs only after Open succeeds, so a failed Connect leaves no callback and
            // IsConnected stays false.
            Master.Transport.Reconnect = Reopen;
            IsConnected = true;
        }

        public override void Disconnect()
        {
            Detach();
            CloseSocket();
            IsConnected = false;
        }

        protected override void ApplyTimeouts(int milliseconds)
        {
            if (client != null)
            {
                client.GetStream().ReadTimeout = milliseconds;
                client.GetStream().WriteTimeout = milliseconds;
            }
        }

        /// <summary>
        /// Waits at least 5 s for the TCP connection, longer when the request timeout is longer.
        /// </summary>
        private void Open()
        {
            TcpClient newClient = new TcpClient();
            IAsyncResult pending = newClient.BeginConnect(deviceInfo.Address, deviceInfo.Port, null, null);
            // The wait is Math.Max(Timeout, 5000), so a Timeout of 1000 waits 5000 ms and a
            // Timeout of 8000 waits 8000 ms.
            if (!pending.AsyncWaitHandle.WaitOne(Math.Max(Timeout, 5000)))
            {
                newClient.Close();
                throw new TimeoutException(string.Format("No connection to {0}:{1}.", deviceInfo.Address, deviceInfo.Port));
            }
            try
            {
                // EndConnect rethrows the connect error. The client is closed first, so client
                // never holds a failed socket.
                newClient.EndConnect(pending);
            }
            catch (Exception)
            {
                newClient.Close();
                throw;
            }

            // Disables Nagle's algorithm, so each short request frame is sent at once.
            newClient.NoDelay = true;
            client = newClient;
            // This call must follow the assignment to client, because ApplyTimeouts does nothing
            // while client is null.
            ApplyTimeouts(Timeout);
            Attach(new StreamResource(client.GetStream()), deviceInfo.IsComOverTcp);
        }

        private void Reopen()
        {
            // Clears the stream before the close. If Open then throws, the transport keeps no
            // closed stream.
            Master.Transport.SerialResource = null;
            CloseSocket();
            Open();
        }

        private void CloseSocket()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }
    }
}
