/*
 * Wraps a BaseElectronics device with typed register reads and writes, plus state objects for
 * login, files, directory listing and connecting. Each typed Save or Read method fills the one
 * shared RegisterValue r with function 3, address, label, type, register count and retry flag. It
 * then hands r to the write or read state object and runs DoExecute. Writes report success as the
 * inverse of IsError, and reads turn the returned Data back into a value through r. When write
 * testing is on, writes are read back and compared, and SetDevice points every state object at
 * another device.
 */
using System;
using System.Globalization;
using log4net;
using Dorvimex.FlowMeter;
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Devices;
using DORVIMEX.FlowMeter.Devices.State;

namespace Dorvimex.FlowMeter.Business.Controller
{
    public abstract class BaseFlowMeterController
    {
        /// <summary>
        /// Static, so one logger named "Communication" serves every controller instance and
        /// subclass.
        /// </summary>
        protected static readonly ILog _log = LogManager.GetLogger("Communication");

        /// <summary>
        /// Device the state objects were built for; SetDevice replaces it together with their
        /// targets.
        /// </summary>
        protected BaseElectronics device;

        public BaseElectronics Device
        {
            get {
                return device;
            }
        }

        protected Dorvimex.FlowMeter.Electronic.ElectronicsType deviceType;
        public Dorvimex.FlowMeter.Electronic.ElectronicsType DeviceType
        {
            get
            {
                return deviceType;
            }
            set
            {
                deviceType = value;
            }
        }

        protected int defaultWaitTime = 5500; // ms

        /// <summary>
        /// Scratch register reused by every typed Save and Read method. Each call overwrites its
        /// function, address, name, type, quantity and value, so anything read from r must be taken
        /// before the next call.
        /// </summary>
        protected RegisterValue r;
        /// <summary>
        /// Together with readHoldingRegisterState, this carries all register traffic; TestWrite and
        /// ReadRegister reuse the read state as well.
        /// </summary>
        private WriteSingleRegisterState writeSingleRegisterState;
        private ReadHoldingRegisterState readHoldingRegisterState;

        /// <summary>
        /// The remaining states are only created and retargeted here; subclasses drive them through
        /// these protected fields.
        /// </summary>
        protected LoginState loginState;
        protected WriteFileState writeFileState;
        protected DirListState dirListState;
        protected DeleteFileState deleteFileState;
        protected ConnectState connectState;
        protected DownloadFileState downloadFileState;

        /// <summary>
        /// Every state object receives the same device passed in here.
        /// </summary>
        public BaseFlowMeterController(BaseElectronics device)
        {
            this.device = device;
            this.r = new RegisterValue();
            writeSingleRegisterState = new WriteSingleRegisterState(device);
            readHoldingRegisterState = new ReadHoldingRegisterState(device);
            loginState = new LoginState(device);
            writeFileState = new WriteFileState(device);
            dirListState = new DirListState(device);
            deleteFileState = new DeleteFileState(device);
            connectState = new ConnectState(device);
            downloadFileState = new DownloadFileState(device);
        }

        // ****** Public Methods ***********************************************

        public virtual void Disconnect()
        {
            // Virtual, so subclasses can add steps around closing the device's communication
            // channel.
            device.GetCommunication().Disconnect();
        }

        /// <summary>
        /// Sends the caller's own RegisterValue unchanged, with no read-back test, unlike the Save
        /// methods that build r.
        /// </summary>
        public bool WriteRegister(RegisterValue r)
        {
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();
            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// Off by default; when set, the Save methods read the register back after writing and
        /// throw on a mismatch.
        /// </summary>
        protected bool isWriteTestEnabled = false;
        public bool IsWriteTestEnabled
        {
            get
            {
                return isWriteTestEnabled;
            }
            set
            {
                isWriteTestEnabled = value;
            }
        }

        public bool SaveUInt16(ushort address, ushort value, bool isAutoRepeatOnError = true, string name = null, bool? isWriteTestEnabledTemp = null)
        {
            r.Function = 3;
            r.Address = address;
            // The name is built after Address is assigned, so AddressHex reflects the register
            // being written.
            if (name == null)
                r.Name = "SaveUInt16:" + r.AddressHex;
            else
                r.Name = string.Format("SaveUInt16 ({0} : 0x{1}) ", name, r.AddressHex);
            r.Type = Entities.RegisterType.UInt16;
            r.Quantity = 1;
            r.Value = value.ToString();
            r.IsAutoRepeatOnError = isAutoRepeatOnError;
            
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();

            // The class flag must be on, and the per-call override must not be false. With the
            // flag on, null or true runs TestWrite and false skips it; with the flag off, the
            // override cannot force a test.
            if (isWriteTestEnabled && (!isWriteTestEnabledTemp.HasValue || isWriteTestEnabledTemp.Value))
                TestWrite();

            // The result reflects only the write. A failed read-back throws out of this method
            // instead of returning false.
            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// Convert.ToUInt16 throws for text that is not a number or lies outside 0 to 65535, for
        /// example "70000".
        /// </summary>
        public bool SaveUInt16(ushort address, string value)
        {
            return SaveUInt16(address, Convert.ToUInt16(value));
        }

        public bool SaveUInt16(Entities.Registers address, string value)
        {
            return SaveUInt16((ushort)address, Convert.ToUInt16(value));
        }

        public bool SaveUInt16(Entities.Registers address, ushort value, bool isAutoRepeatOnError = true, string name = null, bool? isWriteTestEnabledTemp = null)
        {
            // The caller's label is joined with the enum member name, so "Limit" and member X
            // become "Limit, X", which the inner overload formats as "SaveUInt16 (Limit, X : 0x…)
            // ".
            string nameTemp = name == null ? address.ToString() : name + ", " + address.ToString();
            return SaveUInt16((ushort)address, value, isAutoRepeatOnError, nameTemp, isWriteTestEnabledTemp);
        }

        /// <summary>
        /// A 32-bit float spans two 16-bit registers. Retry is always on here, and there is no
        /// per-call override of the write test.
        /// </summary>
        public bool SaveFloat32(ushort address, double value, string name = null)
        {
            r.Function = 3;
            r.Address = address;
            if (name == null)
                r.Name = "SaveFloat32:" + r.AddressHex;
            else
                r.Name = string.Format("SaveFloat32 ({0} : 0x{1}) ", name, r.AddressHex);
            r.Type = Entities.RegisterType.Float32;
            r.Quantity = 2;
            r.IsAutoRepeatOnError = true;
            // The double is narrowed to float and formatted in the current culture. The comma is
            // then swapped for a dot, so 1.5 printed as "1,5" under a comma-decimal culture is
            // sent as "1.5".
            r.Value = ((float)value).ToString();
            r.Value = r.Value.Replace(',', '.');
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();

            if (isWriteTestEnabled)
                TestWrite();

            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// Two floats take four registers. The array is stored through SetObjvalue rather than as
        /// text.
        /// </summary>
        public bool SaveFloat32Float32(ushort address, float[] value)
        {
            r.Function = 3;
            r.Address = address;
            r.Name = "SaveFloat32Float32:" + r.AddressHex;
            r.Type = Entities.RegisterType.Float32Float32;
            r.Quantity = 4;
            r.IsAutoRepeatOnError = true;
            r.SetObjvalue(value);
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();

            if (isWriteTestEnabled)
                TestWrite();

            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// Saves the text that was written, reads the same register back into r and compares as
        /// strings. The check passes only if SetValue yields exactly the written text, and it
        /// leaves r holding the read-back value.
        /// </summary>
        private void TestWrite()
        {
            string test = r.Value;

            this.readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);

            if (test != r.Value)
            {
                // A plain Exception, so callers of the Save methods must catch it themselves.
                throw new Exception(string.Format("Write failed! expected: {0} != readed: {1}", test, r.Value));
            }
        }

        /// <summary>
        /// The enum member name becomes the register label.
        /// </summary>
        public bool SaveFloat32(Entities.Registers address, double value)
        {
            return SaveFloat32((ushort)address, value, address.ToString());
        }

        /// <summary>
        /// The caller supplies quantity as a number of registers, and the text is passed on as
        /// given.
        /// </summary>
        public bool SaveString(Entities.Registers address, string text, ushort quantity)
        {
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "SaveString:" + r.AddressHex;
            r.Type = Entities.RegisterType.String;
            r.Quantity = quantity;
            r.Value = text;
            r.IsAutoRepeatOnError = true;
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();

            if (isWriteTestEnabled)
                TestWrite();

            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// Six registers carry the date. The value is formatted with the current culture, and
        /// unlike the other Save methods no read-back test runs even when testing is enabled.
        /// </summary>
        protected bool SaveDateTime(Entities.Registers address, DateTime dateTime)
        {
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "SaveDateTime:" + r.AddressHex;
            r.Type = Entities.RegisterType.DateTime;
            r.Quantity = 6;
            r.IsAutoRepeatOnError = true;
            r.Value = dateTime.ToString();
            this.writeSingleRegisterState.Register = r;
            writeSingleRegisterState.DoExecute();

            return !writeSingleRegisterState.IsError;
        }

        /// <summary>
        /// The "as" cast returns null when the decoded object is not a byte array.
        /// </summary>
        public byte[] ReadHex(Entities.Registers address, ushort quantity)
		{
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "ReadHex:" + r.AddressHex;
            r.Type = Entities.RegisterType.Hex;
            r.Quantity = quantity;
            r.IsAutoRepeatOnError = true;
            this.readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return r.GetValueAsObject() as byte[];
        }

        /// <summary>
        /// Two registers are read and decoded through GetValueAsFloat.
        /// </summary>
        public float ReadFloat(Entities.Registers address)
        {
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "ReadFloat:" + r.AddressHex;
            r.Type = Entities.RegisterType.Float32;
            r.Quantity = 2;
            r.IsAutoRepeatOnError = true;
            this.readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return r.GetValueAsFloat();
        }

        /// <summary>
        /// Parses with the invariant culture, so the result does not depend on the machine's
        /// locale. The caller may turn off automatic retry.
        /// </summary>
        protected ushort ReadUInt16(Entities.Registers address, bool isAutoRepeatOnError = true)
        {
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "ReadUInt16:" + r.AddressHex;
            r.Type = Entities.RegisterType.UInt16;
            r.Quantity = 1;
            r.IsAutoRepeatOnError = isAutoRepeatOnError;
            this.readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return Convert.ToUInt16(r.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Four 16-bit registers give the 64 bits of the value.
        /// </summary>
        protected ulong ReadUInt64(Entities.Registers address)
        {
            r.Function = 3;
            r.Address = (ushort)address;
            r.Name = "ReadUInt64:" + r.AddressHex;
            r.Type = Entities.RegisterType.UInt64;
            r.Quantity = 4;
            r.IsAutoRepeatOnError = true;
            this.readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return Convert.ToUInt64(r.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The direct cast throws InvalidCastException when the decoded object is not a float
        /// array, where ReadHex returns null instead.
        /// </summary>
        public float[] ReadFloat32Float32(ushort address)
        {
            r.Function = 3;
            r.Address = address;
            r.Name = "ReadFloat32Float32:" + r.AddressHex;
            r.Type = Entities.RegisterType.Float32Float32;
            r.Quantity = 4;
            r.IsAutoRepeatOnError = true;
            readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return (float[])r.GetValueAsObject();
        }

        public string ReadString(Entities.Registers address, ushort quantity)
        {
            return ReadString((ushort)address, quantity);
        }

        /// <summary>
        /// Quantity counts registers, not characters.
        /// </summary>
        public string ReadString(ushort address, ushort quantity)
        {
            r.Function = 3;
            r.Address = address;
            r.Name = "ReadString:" + r.AddressHex;
            r.Type = Entities.RegisterType.String;
            r.Quantity = quantity;
            r.IsAutoRepeatOnError = true;
            readHoldingRegisterState.Register = r;
            readHoldingRegisterState.DoExecute();
            r.SetValue(readHoldingRegisterState.Data);
            return r.Value;
        }

        /// <summary>
        /// The returned text may be an error message, because ReadRegister stores errors in Value.
        /// </summary>
        public string ReadRegisterValue(Entities.Registers register)
        {
            return ReadRegister(register).Value;
        }

        /// <summary>
        /// Works on the device's own RegisterValue definitions, not the scratch field. The r inside
        /// the lambda is its own parameter and shadows the field.
        /// </summary>
        public RegisterValue ReadRegister(Entities.Registers register)
        {
            RegisterValue rr = device.RegisterValues.Find(r => r.Address == (ushort)register);

            try
            {
                // Read errors are swallowed here; the outcome stays on rr, where the catch below
                // or ReadRegister(RegisterValue) has written the error message into Value.
                ReadRegister(rr);
            }
            catch (Exception ex)
            {
                rr.Value = string.Format("ERROR: {0}", ex.Message);
                rr.IsError = true;
            }

            return rr;
        }

        /// <summary>
        /// Uses the definition passed in, so its type and quantity decide how many registers are
        /// read and how they are decoded.
        /// </summary>
        public void ReadRegister(RegisterValue r)
        {
            readHoldingRegisterState.Register = r;
            // Clears any error left by an earlier read, so only the current outcome is recorded.
            r.IsError = false;
            readHoldingRegisterState.DoExecute();
            if (readHoldingRegisterState.IsError)
            {
                r.Value = readHoldingRegisterState.LastErrorMessage;
                r.IsError = true;
            }
            else
            {
                r.SetValue(readHoldingRegisterState.Data);
            }
        }

        /// <summary>
        /// Only the device and the state objects change; deviceType and the scratch register r keep
        /// their current contents.
        /// </summary>
        public void SetDevice(BaseElectronics device)
        {
            // The state objects built in the constructor are moved to the new device as well.
            this.device = device;
            writeSingleRegisterState.FlowMeter = device;
            readHoldingRegisterState.FlowMeter = device;
            loginState.FlowMeter = device;
            writeFileState.FlowMeter = device;
            dirListState.FlowMeter = device;
            deleteFileState.FlowMeter = device;
            connectState.FlowMeter = device;
            downloadFileState.FlowMeter = device;
        }

    }
}
