// Stand-in for the outside Modbus library, written from its callers: the byte stream under a
// transport (a serial port or a TCP socket). The modem code uses it directly for AT commands.
using System.IO.Ports;
using System.Net.Sockets;

namespace Modbus.IO
{
    public class StreamResource
    {
        private readonly SerialPort port;
        private readonly NetworkStream stream;

        public StreamResource(SerialPort port)
        {
            this.port = port;
        }

        public StreamResource(NetworkStream stream)
        {
            this.stream = stream;
        }

        public int ReadTimeout
        {
            get { return port != null ? port.ReadTimeout : stream.ReadTimeout; }
            set
            {
                if (port != null)
                    port.ReadTimeout = value;
                else
                    stream.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Drops the bytes already received.
        /// </summary>
        public void DiscardInBuffer()
        {
            if (port != null)
            {
                port.DiscardInBuffer();
                return;
            }
            byte[] buffer = new byte[256];
            while (stream.DataAvailable)
                stream.Read(buffer, 0, buffer.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (port != null)
                port.Write(buffer, offset, count);
            else
                stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Blocks up to ReadTimeout; returns 0 when a socket was closed by the other side.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            return port != null ? port.Read(buffer, offset, count) : stream.Read(buffer, offset, count);
        }

        public bool GetDataAvailable()
        {
            return port != null ? port.BytesToRead > 0 : stream.DataAvailable;
        }
    }
}
