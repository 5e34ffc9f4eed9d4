using System;
using System.Net.Sockets;

namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// IrDA link. IrDA is not available on this machine, so Connect always fails.
    /// </summary>
    public class IrdaFlowMeterCommunication : FlowMeterModbusCommunication
    {
        public IrdaFlowMeterCommunication(IrDADeviceInfo deviceInfo)
        {
        }

        public override CommunicationMode Mode
        {
            get { return CommunicationMode.IrDA; }
        }

        public override void Connect()
        {
            throw new NotSupportedException("IrDA is not available on this machine.");
        }

        public override void Disconnect()
        {
            IsConnected = false;
        }

        protected override void ApplyTimeouts(int milliseconds)
        {
        }
    }
}
