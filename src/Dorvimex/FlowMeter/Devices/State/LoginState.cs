/*
 * Logs in by answering a value read from the meter. The password's checksum and the value from two
 * registers at 299 are combined, checksummed again and written to two registers at 303. IsLogged
 * on the flowmeter reports the outcome.
 */
using System;
using DORVIMEX.FlowMeter.Devices.CRC;
using System.Collections.Generic;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Entities;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class LoginState : DeviceBaseState
    {
        public LoginState(BaseElectronics flowmeter) : base(flowmeter) { }

        public LoginState() { }

        private byte _functionCode;
        public byte FunctionCode
        {
            get { return _functionCode; }
            set { _functionCode = value; }
        }

        private byte _slaveAddress;

        public byte SlaveAddress
        {
            get { return _slaveAddress; }
            set { _slaveAddress = value; }
        }

        private FSADeleteResponse response;

        public FSADeleteResponse Response
        {
            get { return response; }
            set { response = value; }
        }

        private string password;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        protected override void Execute()
        {
            // Every exception is caught here, so DoExecute never sees a login failure; IsLogged
            // being false is the only signal.
            try
            {
                // Cleared first so that a failure partway through never leaves an earlier login
                // flagged.
                this.FlowMeter.IsLogged = false;
                CrcEDB88320 crc = new CrcEDB88320();
                uint psw = crc.Get(password);

                this.register = new RegisterValue();
                this.register.Quantity = 2;
                this.register.Address = 299;

                data = this.fcom.Master.ReadHoldingRegisters(this.fcom.ModbusAddress, this.register.Address, this.register.Quantity, true); 
                uint randomValue = Convertor.ToUInt32(data);

                List<byte> crcValuesToCalculate = new List<byte>();
                // BitConverter uses the machine's byte order, so the 8-byte input is the password
                // checksum bytes followed by the read value's bytes, each in that order.
                crcValuesToCalculate.AddRange(BitConverter.GetBytes(psw));
                crcValuesToCalculate.AddRange(BitConverter.GetBytes(randomValue));
                uint result = crc.Get(crcValuesToCalculate.ToArray());

                ushort[] value = Convertor.ToRegisters(result);
                this.register.Quantity = 2;
                this.register.Address = 303;
                this.fcom.Master.WriteMultipleRegisters(this.fcom.ModbusAddress, this.register.Address, value, true);
                // Set only after the write returns without an exception.
                this.FlowMeter.IsLogged = true;
            }
            catch (Exception)
            {
                this.FlowMeter.IsLogged = false;
            }
        }
    }
}
