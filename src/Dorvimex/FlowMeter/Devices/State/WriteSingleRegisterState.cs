/*
 * Writes the base's current register to the meter. Only registers with the holding-register
 * function are accepted. A one-register value on a PrimoDevice is sent as a single-register write.
 * Every other accepted case is logged and sent as a multiple-register write that honours the
 * register's IsAutoRepeatOnError. Any other function throws NotSupportedException naming that
 * function.
 */
using System;
using Modbus.Device;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class WriteSingleRegisterState : DeviceBaseState
    {
        public WriteSingleRegisterState(BaseElectronics flowmeter) : base(flowmeter) { }

        public WriteSingleRegisterState() { }

        protected override void Execute()
        {
            if (register.Function == (byte)DeviceFunction.ReadHoldingRegisters)
                if (register.Quantity == 1 && FlowMeter is PrimoDevice)               
                    fcom.Master.WriteSingleRegister(fcom.ModbusAddress, register.Address, register.GetValue()[0]);                
                else
                {
                    log4net.LogManager.GetLogger("Communication").DebugFormat("WriteSingleRegisterState: {0},{1},{2}", register.Name, register.AddressHex, register.Value);
                    fcom.Master.WriteMultipleRegisters(fcom.ModbusAddress, register.Address, register.GetValue(), register.IsAutoRepeatOnError);
                }
            else
                throw new NotSupportedException("function: " + ((DeviceFunction)register.Function).ToString());

        }
    }
}
