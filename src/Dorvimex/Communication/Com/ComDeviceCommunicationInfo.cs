/*
 * Holds the settings for one serial port connection. These are the port name, the baud rate with
 * an autodetect flag, and the parity, data-bit and stop-bit wrapper objects from ComProperties.
 */
using System.IO.Ports;
namespace DORVIMEX.Communication.Com
{
    public class ComDeviceCommunicationInfo
    {
        /// <summary>
        /// Stores all six arguments as given, with no checks, and every property can still be set
        /// afterwards.
        /// </summary>
        public ComDeviceCommunicationInfo(string portName, ComProperties.Parity parity, int baudRate, ComProperties.DataBits dataBits, ComProperties.StopBits stopBits, bool isBaudRateAutodetect)
        {
            PortName = portName;
            Parity = parity;
            BaudRate = baudRate;
            DataBits = dataBits;
            StopBits = stopBits;
            IsBaudRateAutodetect = isBaudRateAutodetect;
        }

        public bool IsBaudRateAutodetect { get; set; }
        public string PortName { get; set; }
        public ComProperties.Parity Parity { get; set; }
        public int BaudRate { get; set; }
        public ComProperties.DataBits DataBits { get; set; }
        public ComProperties.StopBits StopBits { get; set; }
    }
}
