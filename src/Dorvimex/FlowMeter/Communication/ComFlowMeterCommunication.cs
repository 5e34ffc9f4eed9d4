using System.IO.Ports;
using DORVIMEX.Communication.Com;
using Modbus.IO;

namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// Serial link with RTU framing. The port settings are read from DeviceInfo at each Connect,
    /// because the baud rate detection changes them between tries.
    /// </summary>
    public class ComFlowMeterCommunication : FlowMeterModbusCommunication
    {
        private readonly ComDeviceCommunicationInfo deviceInfo;
        private SerialPort port;

        public ComFlowMeterCommunication(ComDeviceCommunicationInfo deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public ComDeviceCommunicationInfo DeviceInfo
        {
            get { return deviceInfo; }
        }

        public override CommunicationMode Mode
        {
            get { return CommunicationMode.COM; }
        }

        /// <summary>
        /// Missing or unusable settings fall back to 9600 8E1, the program's default.
        /// </summary>
        public override void Connect()
        {
            Disconnect();

            SerialPort newPort = new SerialPort(deviceInfo.PortName);
            newPort.BaudRate = deviceInfo.BaudRate > 0 ? deviceInfo.BaudRate : 9600;
            newPort.Parity = deviceInfo.Parity != null ? deviceInfo.Parity.Value : Parity.Even;
            newPort.DataBits = deviceInfo.DataBits != null && deviceInfo.DataBits.Value >= 5 && deviceInfo.DataBits.Value <= 8
                ? deviceInfo.DataBits.Value : 8;
            newPort.StopBits = deviceInfo.StopBits != null && deviceInfo.StopBits.Value != StopBits.None
                ? deviceInfo.StopBits.Value : StopBits.One;
            newPort.ReadTimeout = Timeout;
            newPort.WriteTimeout = Timeout;
            newPort.Open();

            port = newPort;
            Attach(new StreamResource(port), true);
            IsConnected = true;
        }

        public override void Disconnect()
        {
            Detach();
            if (port != null)
            {
                try
                {
                    port.Close();
                }
                catch (System.IO.IOException)
                {
                    // The port may already be gone (USB adapter unplugged).
                }
                port = null;
            }
            IsConnected = false;
        }

        protected override void ApplyTimeouts(int milliseconds)
        {
            if (port != null)
            {
                port.ReadTimeout = milliseconds;
                port.WriteTimeout = milliseconds;
            }
        }
    }
}
