using Modbus.Device;
using Modbus.IO;

namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// A link to one meter. Connect may be called again after Disconnect; the master and its
    /// counters stay the same for the life of the link.
    /// </summary>
    public abstract class FlowMeterModbusCommunication
    {
        private readonly ModbusMaster master = new ModbusMaster(new ModbusTransport());
        private int timeout = 1000;
        private byte modbusAddress = 1;

        public ModbusMaster Master
        {
            get { return master; }
        }

        public bool IsConnected { get; set; }

        /// <summary>
        /// Serial M-Bus: the slave select is sent as a raw M-Bus frame.
        /// </summary>
        public bool IsMeterBus { get; set; }

        public byte ModbusAddress
        {
            get { return modbusAddress; }
            set { modbusAddress = value; }
        }

        public byte MeterBusAddress { get; set; }

        /// <summary>
        /// Resends after a timeout or an IO error, for requests that allow it.
        /// </summary>
        public int Retries
        {
            get { return master.Transport.Retries; }
            set { master.Transport.Retries = value; }
        }

        public abstract CommunicationMode Mode { get; }

        /// <summary>
        /// Read and write timeout of one request in milliseconds; used from the next Connect on,
        /// and at once when connected.
        /// </summary>
        public void SetTimeouts(int milliseconds)
        {
            timeout = milliseconds;
            if (IsConnected)
                ApplyTimeouts(milliseconds);
        }

        protected int Timeout
        {
            get { return timeout; }
        }

        public abstract void Connect();

        /// <summary>
        /// Closes the link. Safe to call when it is already closed.
        /// </summary>
        public abstract void Disconnect();

        protected abstract void ApplyTimeouts(int milliseconds);

        /// <summary>
        /// Hands an opened stream to the transport, with RTU or MBAP framing.
        /// </summary>
        protected void Attach(StreamResource resource, bool isRtu)
        {
            if (!isRtu)
                master.Transport.Framing = ModbusFraming.Tcp;
            else
                master.Transport.Framing = IsMeterBus ? ModbusFraming.MeterBus : ModbusFraming.Rtu;
            master.Transport.SerialResource = resource;
        }

        protected void Detach()
        {
            master.Transport.SerialResource = null;
            master.Transport.Reconnect = null;
        }
    }
}
