/*
 * Device state that deletes one file on the meter. FileName must be set before Execute runs.
 * Execute builds a delete request addressed to the meter's Modbus address from fcom and runs it
 * through the master. It stores the typed reply in Response for the caller to inspect.
 */
using DORVIMEX.FlowMeter.Devices.Devices.Messages;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class DeleteFileState : DeviceBaseState
    {
        private byte _functionCode;

        private byte _slaveAddress;

        private FSADeleteResponse response;

        private string fileName;

        public DeleteFileState(BaseElectronics flowmeter): base(flowmeter) { }

        public DeleteFileState() { }


        public byte FunctionCode
        {
            get
            {
                return _functionCode;
            }
            set
            {
                _functionCode = value;
            }
        }


        public byte SlaveAddress
        {
            get { return _slaveAddress; }
            set { _slaveAddress = value; }
        }


        public FSADeleteResponse Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
            }
        }



        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        protected override void Execute()
        {

            FSADeleteRequest request = new FSADeleteRequest(fcom.ModbusAddress, fileName);           
            // The generic argument fixes the reply type, so Response holds an FSADeleteResponse,
            // and each Execute replaces the previous one.
            response = fcom.Master.ExecuteAndReturnCustomMessage<FSADeleteResponse>(request);
          
        }


    }
}
