/*
 * Sends a GetValue request for the current Register and stores the returned values in Data. It
 * runs only when the register's function is GetValue and its command type is Read; any other
 * register throws NotSupportedException, which DoExecute flags and rethrows.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using System;


namespace DORVIMEX.FlowMeter.Devices.State
{
    public class ExecuteState : DeviceBaseState
    {
        public ExecuteState(BaseElectronics flowmeter) : base(flowmeter) { }

        public ExecuteState() { }

        protected override void Execute()
        {
            if (this.register.Function == (byte)DeviceFunction.GetValue && this.register.CommandType == (byte)CommandType.Read)
            {
                GetValueRequest request = new GetValueRequest(this.fcom.ModbusAddress, this.register.Function, this.register.Instruction);

                data = this.fcom.Master.ExecuteCustomMessage<GetValueResponse, ushort>(request);
            }
            else throw new NotSupportedException("function: "+ ((DeviceFunction)this.register.Function).ToString());
        }
    }
}
