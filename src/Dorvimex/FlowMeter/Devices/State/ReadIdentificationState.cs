/*
 * Sends an identification request for the current Register with the fixed arguments 0x0E, 0x01 and
 * 0, and stores the returned values in Data. Registers whose function is not ReadIdentification
 * throw NotSupportedException, which DoExecute flags and rethrows.
 */
using System;

using DORVIMEX.FlowMeter.Devices.Devices;
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Communication;
using FlowMeter.Entities;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class ReadIdentificationState : DeviceBaseState
    {
        public ReadIdentificationState(BaseElectronics flowmeter) : base(flowmeter) { }

        public ReadIdentificationState() { }

        protected override void Execute()
        {
            if (this.register.Function ==(byte) DeviceFunction.ReadIdentification)
            {
                ReadIdentificationRequest request = new ReadIdentificationRequest(this.fcom.ModbusAddress, 
                    this.register.Function, 0x0E, 0x01, 0);

                data = this.fcom.Master.ExecuteCustomMessage<ReadIdentificationResponse, ushort>(request);
            }
            else throw new NotSupportedException("function: "+ ((DeviceFunction)this.register.Function).ToString());
        }
    }
}
