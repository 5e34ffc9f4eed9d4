/*
 * Performs the same GetValue exchange as ExecuteState but checks only the function code, so
 * registers of any command type pass. Registers with any other function throw
 * NotSupportedException.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using System;


namespace DORVIMEX.FlowMeter.Devices.State
{
    public class GetValueState : DeviceBaseState
    {
        public GetValueState(BaseElectronics flowmeter) : base(flowmeter) { }

        public GetValueState() { }

        protected override void Execute()
        {
            if (this.register.Function == (byte)DeviceFunction.GetValue)
            {
                GetValueRequest request = new GetValueRequest(this.fcom.ModbusAddress, this.register.Function, this.register.Instruction);

                data = this.fcom.Master.ExecuteCustomMessage<GetValueResponse, ushort>(request);
            }
            else throw new NotSupportedException("function: "+ ((DeviceFunction)this.register.Function).ToString());
        }
    }
}
