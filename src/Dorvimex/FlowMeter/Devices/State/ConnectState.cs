/*
 * Opens the link, and on a Meter-Bus link also sends a slave-select request. A false result marks
 * the link as disconnected and closes it without throwing, so callers must check IsConnected
 * afterwards.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class ConnectState : DeviceBaseState
    {
        public ConnectState(BaseElectronics flowmeter) : base(flowmeter) { }

        public ConnectState() { }

        protected override void Execute()
        {
            fcom.Connect();
            
            if (fcom.IsMeterBus)
            {
                MeterBusSlaveSelectRequest select = new MeterBusSlaveSelectRequest(fcom.ModbusAddress);
                MeterBusSlaveSelectResponse response = fcom.Master.ExecuteAndReturnCustomMessage<MeterBusSlaveSelectResponse>(select);
                if (!response.Result)
                {
                    fcom.IsConnected = false;
                    fcom.Disconnect();
                }
            }
        }
    }
}
