using Modbus.IO;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    /// <summary>
    /// Answer to MeterBusSlaveSelectRequest: the frame is [slave, answer byte], and the select
    /// succeeded when the answer is the M-Bus acknowledge 0xE5.
    /// </summary>
    public class MeterBusSlaveSelectResponse : BaseResponse
    {
        private bool result;

        public bool Result
        {
            get { return result; }
        }

        public override void DoInitialize()
        {
            result = frame.Length > 1 && frame[1] == MeterBusTransport.Acknowledge;
        }
    }
}
