/*
 * Reads one directory entry from the meter on each Execute. The base's Index, converted to a byte,
 * selects the entry. The master returns an FSADirResponse, which is kept in Response. GetLine and
 * GetFile expose that reply as a text line or as a parsed file entry.
 */
using System;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class DirListState : DeviceBaseState
    {
        private byte _functionCode;

        private byte _slaveAddress;

        private FSADirResponse response;

        public DirListState(BaseElectronics flowmeter) : base(flowmeter) { }

        public DirListState() { }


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


        public FSADirResponse Response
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

        protected override void Execute()
        {

            FSADirRequest request = new FSADirRequest(fcom.ModbusAddress);
            // Convert.ToByte throws rather than wrapping when Index does not fit in a byte, and
            // then nothing is sent.
            request.Index = Convert.ToByte(Index);
            response = fcom.Master.ExecuteAndReturnCustomMessage<FSADirResponse>(request);
          
        }


        /// <summary>
        /// Both readers need a prior Execute; before one has run, response is null.
        /// </summary>
        public string GetLine()
        {
            return response.GetAsLine(); 
        }

        public Dorvimex.FlowMeter.DataLogging.Parser.File GetFile() 
        { 
            return response.File; 
        
        }
    }


}
