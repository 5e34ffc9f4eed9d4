/*
 * Reads Register.Quantity holding registers from Register.Address into Data, passing on the
 * register's auto-repeat flag. Registers with any other function throw NotSupportedException.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using System;


namespace DORVIMEX.FlowMeter.Devices.State
{
    public class ReadHoldingRegisterState : DeviceBaseState
    {
        public ReadHoldingRegisterState(BaseElectronics flowmeter) : base(flowmeter) { }

        public ReadHoldingRegisterState() { }

        protected override void Execute()
        {
            if (this.register.Function == (byte)DeviceFunction.ReadHoldingRegisters)
               data = this.fcom.Master.ReadHoldingRegisters(this.fcom.ModbusAddress, this.register.Address, this.register.Quantity,
                        this.register.IsAutoRepeatOnError);
            else throw new NotSupportedException("function: "+((DeviceFunction)this.register.Function).ToString());
        }
    }
}
