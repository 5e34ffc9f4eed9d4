/*
 * Holds the flow meter tool's shared state and manages the link to one meter. Connect builds a
 * Modbus communication from the saved lastComPort setting (COM, IrDA or TCP/IP) and picks a device
 * type or probes for it. It then connects a FlowMeterController, checks the modem log, logs in if
 * needed and reads the product name and serial number. Later register reads, file listing, the
 * family flags and the window description all go through that controller and the device's
 * RegisterValue list. They need a successful Connect first, because they dereference controler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using DORVIMEX.Communication.Com;
using DORVIMEX.Communication.Tcp;
using DORVIMEX.FlowMeter.Devices;
using log4net;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Entities;
using Entities;
using FlowMeter.Entities;
using Dorvimex.FlowMeter.DataLogging.Parser;
using Dorvimex.Configs;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.Electronic;
using System.Windows.Forms;
using static DORVIMEX.Communication.Com.ComProperties;
using FlowMeterTool.Business;
using Dorvimex.Globalization.Languages;
using System.Security.Principal;

namespace FlowMeterTool
{
    public class FmToolApp
    {
//Communication parameters list
        private List<DORVIMEX.Communication.Com.ComProperties.DataBits> databits;
        private List<DORVIMEX.Communication.Com.ComProperties.StopBits> stopBits;
        private List<DORVIMEX.Communication.Com.ComProperties.Parity> parities;
        /// <summary>
        /// Replaced twice during Connect: first by a default M5000 device, then by the device
        /// matching the chosen or detected type.
        /// </summary>
        private BaseElectronics device;
        /// <summary>
        /// Set only once a connection succeeds. Disconnect and a failed Connect set it back to
        /// null.
        /// </summary>
        private FlowMeterController controler;
        /// <summary>
        /// Filled by ReloadIrdaDevices and null until a discovery succeeds.
        /// </summary>
        private IrDADeviceInfo[] irDADevices;
        private String timeOfStoreRegisters;
        private Boolean isManufacturingTool;
        private String appName;
        private String appVersion3, appVersion4;
        private String databasePath;
        private String userProfileDir;
        private String appDir;
        private Boolean isDebug;
        /// <summary>
        /// Both AT command lists stay null when modem.txt is absent, and are passed that way to the
        /// controller.
        /// </summary>
        List<string> atCommandsStart;
        List<string> atCommandsEnd;

        private log4net.ILog log;

        public FmToolApp(log4net.ILog log)
        {
            this.log = log;
            // Debug mode is switched on by the presence of a file named "debug" in the current
            // working directory.
            isDebug = System.IO.File.Exists("debug");
            databits = DataBits.GetValues();
            stopBits = StopBits.GetValues();
            parities = Parity.GetValues();
            timeOfStoreRegisters = String.Empty;
            // The static RegisterValue.EnumText now shares this list, so texts loaded later by
            // LoadFromDB reach every register value. This holds only while the EnumText setter is
            // not used to swap the list.
            RegisterValue.EnumText = enumTextList;
            LoadATCommands();
        }

        /// <summary>
        /// Lines not starting with '&lt;' are start commands until a '&lt;' line containing
        /// "&lt;endSequence&gt;" is read, and end commands after it. Empty lines and other '&lt;'
        /// lines are skipped. For example, "ATZ", "ATDT", "&lt;endSequence&gt;", "ATH" gives start
        /// [ATZ, ATDT] and end [ATH].
        /// </summary>
        private void LoadATCommands()
        {
            if (System.IO.File.Exists("modem.txt"))
            {
                String[] lines = System.IO.File.ReadAllLines("modem.txt");
                atCommandsStart = new List<string>();
                atCommandsEnd = new List<string>();
                Boolean loadStart = true;

                foreach (String line in lines)
                {
                    if (line.Length > 0 && line[0] != '<')
                    {
                        if (loadStart)
                        {
                            atCommandsStart.Add(line);
                        }
                        else
                        {
                            atCommandsEnd.Add(line);
                        }
                    }
                    else
                    {
                        if (line.Contains("<endSequence>"))
                        { 
                            loadStart = false;
                        }
                    }
                }
            }
        }

        public void LoadFromDB()
        {
            enumTextList.Load();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this list exists when the
        /// constructor hands it to RegisterValue.
        /// </summary>
        private EnumTextList enumTextList = new EnumTextList();
        List<File> files = new List<File>();
        List<RegisterValue> storedRegisters = new List<RegisterValue>();
        public String ElectronicsSN { get; set; }
        public String ProductName { get; set; }

        public BaseElectronics Device
        {
            get { return device; }
            set { device = value; }
        }

        public FlowMeterController Controler
        {
            get
            {
                return controler;
            }

        }

        public EnumTextList EnumText
        {
            get { return enumTextList; }
            set { enumTextList = value; }
        }

        public List<File> Files
        {
            get { return files; }
            set { files = value; }
        }

        /// <summary>
        /// Counts only entries that are not directories.
        /// </summary>
        public int GetFilesCount()
        {
            int res = 0;
            foreach (var file in files)
            {
                if (!file.IsDirectory)
                    res++;
            }
            return res;
        }

        public int GetIrdaDevicesCount()
        {
            return irDADevices == null ? 0 : irDADevices.Length;
        }

        /// <summary>
        /// Returns null when no discovery has succeeded or nothing was found.
        /// </summary>
        public IrDADeviceInfo GetFirstIrdaDevice()
        {
            if (irDADevices == null || irDADevices.Length == 0)
                return null;
            return irDADevices[0];
        }

        public List<RegisterValue> StoredRegisters
        {
            get { return storedRegisters; }
            set { storedRegisters = value; }
        }

        public String GetSNFromStoredRegisters()
        {
            // Looks up the serial-number register by address among the stored registers, and
            // returns null when it is absent.
            RegisterValue snReg = storedRegisters.Find(r => r.Address == (ushort)Registers.SerialNumber);
            return snReg == null ? null : snReg.Value;
        }

        public String TimeOfStoreRegisters
        {
            get { return timeOfStoreRegisters; }
            set { timeOfStoreRegisters = value; }
        }

        public Boolean IsManufacturingTool
        {
            get { return isManufacturingTool; }
            set { isManufacturingTool = value; }
        }


        /// <summary>
        /// These flags read controler, so they throw NullReferenceException when no connection is
        /// open.
        /// </summary>
        public bool IsM5000Family { get { return controler.IsM5000Family; } }
        public bool IsM5000v2Family { get { return controler.IsM5000v2Family; } }
        public bool IsDorvimexFamily { get { return controler.IsDorvimexFamily; } }
        public bool IsM2000 { get { return controler.IsM2000; } }
        public bool IsWaterUtilityMeter { get { return controler.IsWaterUtilityMeter; } }
        /// <summary>
        /// True only outside the manufacturing tool, and only when either the controller's type or
        /// the device's detected RealDeviceType is a water utility meter. Connect fills
        /// RealDeviceType before overwriting the controller's type.
        /// </summary>
        public bool IsWaterUtilityMeterUnsupported { get { return !isManufacturingTool && (IsWaterUtilityMeter || Device.RealDeviceType == ElectronicsType.WaterUtilityMeter); } }
        public bool IsWaterUtilityMeter23AndBetter { get { return controler.IsWaterUtilityMeter23AndBetter; } }
        public bool IsM1000R { get { return controler.IsM1000R; } }
        public bool IsM1000RFamily { get { return controler.IsM1000RFamily; } }
        public bool IsiSonic4000 { get { return controler.IsiSonic4000; } }

        public String AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public String AppVersion3
        {
            get { return appVersion3; }
            set { appVersion3 = value; }
        }

        public String AppVersion4
        {
            get { return appVersion4; }
            set { appVersion4 = value; }
        }

        public String DatabasePath
        {
            get { return databasePath; }
            set { databasePath = value; }
        }

        public String UserProfileDir
        {
            get { return userProfileDir; }
            set { userProfileDir = value; }
        }

        public String AppDir
        {
            get { return appDir; }
            set { appDir = value; }
        }

        public Boolean IsDebug
        {
            get { return isDebug; }
            set { isDebug = value; }
        }

        public void Connect()
        {
            FlowMeterController controller = null;
            try
            {
                // new default device
                device = new M5000Device();

                DORVIMEX.FlowMeter.Communication.FlowMeterModbusCommunication com = GetFlowMeterCommunication();
                com.IsMeterBus = Config.Instance.Settings.isMeterBus;
                com.ModbusAddress = (byte)Config.Instance.Settings.modbusAddress;
                com.MeterBusAddress = (byte)Config.Instance.Settings.mbusAddress;
                com.Retries = Config.Instance.Settings.Retries;
                device.SetCommunication(com, false, isManufacturingTool);
                // Timeouts depend on the transport class, so they are set only after
                // SetCommunication has attached com to the device.
                com.SetTimeouts(GetCommunicationTimeouts());

                ElectronicsType desiredDeviceType = ElectronicsType.M5000;
                string lastDeviceType = Config.Instance.Settings.lastDeviceType;

                bool isAuto = lastDeviceType == "Auto detect";

                // The checks are independent, so the last match wins, and an unrecognised name
                // keeps M5000. For example, "M5000 v. 2" gives M5000v2MBUS, and any name
                // containing "M1000" gives M1000R.
                if (!isAuto)
                {
                    if (lastDeviceType.Contains("M1000") || lastDeviceType.Contains("M1000R"))
                        desiredDeviceType = ElectronicsType.M1000R;

                    if (lastDeviceType == "M2000")
                        desiredDeviceType = ElectronicsType.M2000;

                    if (lastDeviceType == "M5000")
                        desiredDeviceType = ElectronicsType.M5000;

                    if (lastDeviceType == "M5000 v. 1")
                        desiredDeviceType = ElectronicsType.M5000;

                    if (lastDeviceType == "M5000 v. 2")
                        desiredDeviceType = ElectronicsType.M5000v2MBUS;

                    if (lastDeviceType == "Water Utility Meter")
                        desiredDeviceType = ElectronicsType.WaterUtilityMeter;

                    if (lastDeviceType == "iSonic 4000")
                        desiredDeviceType = ElectronicsType.iSonic4000;
                }

                // In auto mode, a first connection with the default device only reads the meter's
                // DeviceType and is then closed. The real connection below uses a device of that
                // type, with its own timeouts.
                if (isAuto)
                {
                    controller = new FlowMeterController(device, atCommandsStart, atCommandsEnd,
                        Config.Instance.Settings.phoneNumber, Config.Instance.Settings.isDialEnabled, log);
                    if (!controller.Connect())
                    {
                        throw new System.IO.IOException("Connection failed");
                    }

                    {
                        desiredDeviceType = controller.DeviceType; //M5000 need at different timeouts
                        controller.Disconnect();
                    }
                }

                // The same com object moves to the new device, and the timeouts are recomputed for
                // it.
                device = BaseExFlowMeterController.GetDeviceByDesiredType(desiredDeviceType);
                device.IsAutodetected = isAuto;
                device.SetCommunication(com, true, isManufacturingTool);
                com.SetTimeouts(GetCommunicationTimeouts());
                controller = new FlowMeterController(device, atCommandsStart, atCommandsEnd, 
                    Config.Instance.Settings.phoneNumber, Config.Instance.Settings.isDialEnabled, log);
                if (controller.Connect())
                {
                    // The type the meter reports is kept in RealDeviceType, and the controller is
                    // then told to use the chosen device's type. With a manual choice, the two can
                    // differ.
                    device.RealDeviceType = controller.DeviceType;
                    controller.DeviceType = device.DeviceType;

                    // The modem counts as connected when the lowercased log contains "connect"
                    // (which also covers "connected") or ends in "1", "1\r" or "1\r\n". For
                    // example, a log ending "OK\r\n1\r\n" passes. A failed check only shows the
                    // log, and setup continues.
                    if (Config.Instance.Settings.isDialEnabled)
                    {
                        bool connected = controller.ModemLog.ToLower().Contains("connected") ||
                            controller.ModemLog.ToLower().Contains("connect");

                        int llen = controller.ModemLog.Length;
                        connected |= llen > 3 && controller.ModemLog[llen - 3] == '1' && controller.ModemLog[llen - 2] == '\r' && controller.ModemLog[llen - 1] == '\n';
                        connected |= llen > 2 && controller.ModemLog[llen - 2] == '1' && controller.ModemLog[llen - 1] == '\r';
                        connected |= llen > 1 && controller.ModemLog[llen - 1] == '1';

                        if (!connected)
                            MessageBox.Show(controller.ModemLog, "Modem communication failed, log:",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    bool isDevLocked = false;
                    // Assigned here because IsM2000 below reads controler.
                    this.controler = controller;

                    if (IsM2000)
                    {
                        int status = controller.ReadSecurityStatus();
                        // Bit 0 of the security status set means the device is locked.
                        if ((status & 0b1) == 1)  //security mode active and not logged in
                        {
                            isDevLocked = true;
                        }
                    }
                    // Login is tried when the device is locked or when the configured password is
                    // exactly 8 characters. A failed login only shows a warning, and the
                    // connection stays open.
                    if (isDevLocked || 
                        (!String.IsNullOrEmpty(Config.Instance.Settings.password) && Config.Instance.Settings.password.Length == 8))
                    {
                        if (!controller.Login(Config.Instance.Settings.password))
                        {
                            MessageBox.Show(String.Format(Language.Instance.Get(
                                "Communication.Login.Failed"), Language.Instance.Get(
                                "MainForm.CommunicationSettings")), appName, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        } 
                    }
                }
                else throw new System.IO.IOException(Language.Instance.Get("Communication.Connection.Failed"));

                // Called inside the try block, so a failure while reading the serial number also
                // disconnects and clears controler.
                ReadInitialInfo(controller);
            }
            catch (Exception ex)
            {
                // The controller created last is closed, and controler is cleared. The bare throw
                // keeps the original exception and stack trace for the caller.
                if (controller != null)
                    controller.Disconnect();
                this.controler = null;
                throw;
            }
        }

        /// <summary>
        /// Only ProductName, ElectronicsSN and, for an iSonic 4000, the tank/open-channel mode are
        /// read here. The unit codes are read in UpdateBasicInfo.
        /// </summary>
        private void ReadInitialInfo(FlowMeterController c)
        {
            // reading all neccessary information from flowmeter
            ProductName = c.ProductName;
            ElectronicsSN = c.ReadSerialNumber();
            if (c.IsiSonic4000)
            {
                RegisterValue regVal;
                // A register value of 0 means tank. Any other value means open channel, and the
                // equation register then gives the open-channel formula.
                regVal = c.ReadRegister(Registers.iSonicTankOrOpenChannel);
                (c.Device as iSonic4000).IsTank = (regVal.GetValueAsInt32() == 0);

                regVal = c.ReadRegister(Registers.iSonicOpenchannelEquation);
                (c.Device as iSonic4000).OpenChannelType = (iSonicFormulaType)regVal.GetValueAsInt32();
            }
        }

        /// <summary>
        /// Re-reads the mode, open-channel formula, and volume, flow and length unit codes through
        /// the open controller into the given object. Unit codes are cast straight to the unit
        /// enums.
        /// </summary>
        public void UpdateBasicInfo(iSonic4000 iSonic)
        {
            FlowMeterController c = this.Controler;
            RegisterValue regVal;
            regVal = c.ReadRegister(Registers.iSonicTankOrOpenChannel);
            iSonic.IsTank = (regVal.GetValueAsInt32() == 0);

            regVal = c.ReadRegister(Registers.iSonicOpenchannelEquation);
            iSonic.OpenChannelType = (iSonicFormulaType)regVal.GetValueAsInt32();

            regVal = c.ReadRegister(Registers.iSonicUnitcodesVolume);
            iSonic.Units.SetVolumeUnit((HartUnits)regVal.GetValueAsInt32());

            regVal = c.ReadRegister(Registers.iSonicUnitcodesVolumetricflow);
            iSonic.Units.SetFlowUnits((HartFlowUnits)regVal.GetValueAsInt32());

            regVal = c.ReadRegister(Registers.iSonicUnitcodesLength);
            iSonic.Units.LengthUnits = ((Dorvimex.Tools.Units.LengthUnits)regVal.GetValueAsInt32());            
        }

        /// <summary>
        /// The GSM timeout from config overrides the per-transport values: 2200 for COM, and 1000
        /// for IrDA and TCP/IP. Any other communication type throws.
        /// </summary>
        private int GetCommunicationTimeouts()
        {
            FlowMeterModbusCommunication com = device.GetCommunication();
            if (Config.Instance.Settings.isGSM)
                return Config.Instance.TimeoutGSM;
            if (com is ComFlowMeterCommunication)
                return 2200;
            if (com is IrdaFlowMeterCommunication)
                return 1000;
            if (com is TcpIpFlowMeterCommunication)
                return 1000;
            throw new NotImplementedException("GetTimeOuts");
        }

        /// <summary>
        /// Does nothing when not connected. Afterwards the family flags and register reads throw
        /// until the next Connect.
        /// </summary>
        public void Disconnect()
        {
            if (controler != null)
            {
                controler.Disconnect();
                controler = null;
            }
        }

        private FlowMeterModbusCommunication GetFlowMeterCommunication()
        {
            // lastComPort is a comma-separated list whose first field names the transport. An
            // empty setting means COM. TCPIP and COMOVERTCP share one class, and the isComOverTcp
            // setting tells them apart.
            string commPortStr = String.IsNullOrEmpty(Config.Instance.Settings.lastComPort) ? "COM" : Config.Instance.Settings.lastComPort.Split(',')[0];
            
            switch (commPortStr)
            {
                case "COM":
                    return new ComFlowMeterCommunication(GetComCommunicationInfo());
                case "IrDA":
                    return new IrdaFlowMeterCommunication(GetIrdaCommunicationInfo());
                case "TCPIP":
                case "COMOVERTCP":
                    return new TcpIpFlowMeterCommunication(GetTcpIpCommunicationInfo());
                default:
                    throw new NotImplementedException("Unknown CommunicationMode");
            }
        }

        /// <summary>
        /// Expects at least three fields: mode, address and port. The port must parse as a UInt16
        /// (0–65535), or Parse throws.
        /// </summary>
        private TcpIpDeviceCommunicationInfo GetTcpIpCommunicationInfo()
        {
            string comPortStr = Config.Instance.Settings.lastComPort;
            string[] c = comPortStr.Split(',');

            string adress = c[1];
            UInt16 port = UInt16.Parse(c[2]);

            return new TcpIpDeviceCommunicationInfo(adress, port, 
                Config.Instance.Settings.isComOverTcp, Config.Instance.Settings.isGSM);
        }

        /// <summary>
        /// An empty setting gives COM1 at 9600 baud with default-constructed data bits, stop bits
        /// and parity. Otherwise the fields are mode, port and baud. Six or more fields also give
        /// data bits, stop bits and parity, matched on each value's ToString; for example,
        /// "COM,COM3,19200,8,One,Even". With fewer fields, it uses 8 data bits, one stop bit and
        /// even parity. Find yields default(T) when nothing matches.
        /// </summary>
        private ComDeviceCommunicationInfo GetComCommunicationInfo()
        {
            DORVIMEX.Communication.Com.ComProperties.Parity parity = new DORVIMEX.Communication.Com.ComProperties.Parity();
            DORVIMEX.Communication.Com.ComProperties.DataBits dataBits = new DORVIMEX.Communication.Com.ComProperties.DataBits();
            DORVIMEX.Communication.Com.ComProperties.StopBits stopBits = new DORVIMEX.Communication.Com.ComProperties.StopBits();

            string comPortStr = Config.Instance.Settings.lastComPort;
            string portName;
            int baudRate;

            if (string.IsNullOrEmpty(comPortStr))
            {
                portName = "COM1";
                baudRate = 9600;
            }
            else
            {
                string[] c = comPortStr.Split(',');
                portName = c[1];
                baudRate = int.Parse(c[2]);

                if (c.Length > 5)
                {
                    dataBits = databits.Find(da => da.Value.ToString() == c[3]);
                    stopBits = this.stopBits.Find(st => st.Value.ToString() == c[4]);
                    parity = this.parities.Find(pa => pa.Value.ToString() == c[5]);
                }
                else
                {
                    dataBits = this.databits.Find(da => da.Value == 8);
                    stopBits = this.stopBits.Find(st => st.Value == System.IO.Ports.StopBits.One);
                    parity = this.parities.Find(pa => pa.Value == System.IO.Ports.Parity.Even);
                }
            }

            // A baud rate of zero or less sets the last flag, which GetWindowDeviceDescription
            // also reads as sync mode.
            return new ComDeviceCommunicationInfo(portName, parity, baudRate, dataBits, stopBits, baudRate <= 0);
        }

        /// <summary>
        /// A discovery exception is swallowed, leaving the previous device array, or null, in
        /// place.
        /// </summary>
        public void ReloadIrdaDevices(int maxDevicesCount)
        {
            try
            {
                var client = new IrDAClient();
                irDADevices = client.DiscoverDevices(maxDevicesCount);
            }
            catch (Exception)
            {
                //No IRDA device was discovered.
            }
        }

        private IrDADeviceInfo GetIrDADeviceInfoByName(string name)
        {
            if (irDADevices != null)
            {
                foreach (IrDADeviceInfo ir in irDADevices)
                {
                    if (ir.DeviceName == name)
                        return ir;
                }
            }
            return null;
        }

        /// <summary>
        /// Rediscovers up to 4 IrDA devices, then picks the one whose name equals the second
        /// setting field. It throws when no such device is found.
        /// </summary>
        private IrDADeviceInfo GetIrdaCommunicationInfo()
        {
            string comPortStr = Config.Instance.Settings.lastComPort;
            string[] c = comPortStr.Split(',');

            ReloadIrdaDevices(4); //maxDevicesToDiscover
            var dev = GetIrDADeviceInfoByName(c[1]);
            if (dev == null)
                throw new Exception("Device not found");

            return dev;
        }

        /// <summary>
        /// Replaces the whole file list from the open controller, which must be connected.
        /// </summary>
        public void RefreshFiles()
        {
            files = controler.GetFileFist();
        }

        /// <summary>
        /// Linear search of the device's register list. Returns null for an unknown address.
        /// </summary>
        public RegisterValue GetByAddress(ushort address)
        {
            foreach (RegisterValue value in Device.RegisterValues)
            {
                if (value.Address == address)
                    return value;
            }
            return null;
        }

        private object GetRegisterByName(string name)
        {
            // The parse ignores case and also accepts a numeric string. A name that is not a
            // Registers member makes Enum.Parse throw.
            return Enum.Parse(typeof(Registers), name, true);
        }

        /// <summary>
        /// Reads the live value into the device's shared RegisterValue. A read exception is stored
        /// in the value as "Error: " plus its message, with IsError set, so the caller gets text
        /// either way. An unknown address gives "Bad register address".
        /// </summary>
        public string GetValueByAddress(ushort address)
        {
            RegisterValue value = GetByAddress(address);
            if (value != null)
            {
                FlowMeterController flowMeter = Controler;
                try
                {
                    flowMeter.ReadRegister(value);
                }
                catch (Exception ex)
                {
                    value.Value = "Error: " + ex.Message;
                    value.IsError = true;
                }
            }
            return value == null ? "Bad register address" : value.Value;
        }

        public RegisterValue GetRegisterValueByAddress(Registers address)
        {
            return GetRegisterValueByAddress((ushort)address);
        }

        /// <summary>
        /// Same read as GetValueByAddress, but returns the RegisterValue itself, or null for an
        /// unknown address.
        /// </summary>
        public RegisterValue GetRegisterValueByAddress(ushort address)
        {
            RegisterValue value = GetByAddress(address);
            if (value != null)
            {
                FlowMeterController flowMeter = Controler;
                try
                {
                    flowMeter.ReadRegister(value);
                }
                catch (Exception ex)
                {
                    value.Value = "Error: " + ex.Message;
                    value.IsError = true;
                }
            }
            return value;
        }

        protected ushort GetAddresByName(string name)
        {
            object registerByName = GetRegisterByName(name);

            if (registerByName != null)
            {
                Registers addr = (Registers)registerByName;
                return (ushort)addr;
            }
            return 0;
        }

        /// <summary>
        /// The baud suffix appears only for COM links. An auto-detected device gives
        /// "&lt;device&gt; (&lt;SN&gt; @ 9600 bd)". A manual choice shows the reported product
        /// first: "&lt;ProductName&gt; as &lt;device&gt; (&lt;SN&gt; @ 9600 bd)".
        /// </summary>
        public string GetWindowDeviceDescription()
        {
            String deviceInfo;
            string baudRate = String.Empty;
            Boolean isSyncMode = false;
            FlowMeterModbusCommunication com = Device.GetCommunication();
            if (com is ComFlowMeterCommunication)
            {
                ComDeviceCommunicationInfo ci = (com as ComFlowMeterCommunication).DeviceInfo;
                isSyncMode = ci.BaudRate <= 0;
                baudRate = String.Format(" @ {0} bd", ci.BaudRate);                
            }
            if (Device.IsAutodetected)
                deviceInfo = String.Format("{0} ({1}{2})", Device.ToString(), ElectronicsSN, baudRate);
            else
                deviceInfo = String.Format("{2} as {0} ({1}{3})", Device.ToString(), ElectronicsSN, ProductName, baudRate);
            return deviceInfo;
        }
    }
}
