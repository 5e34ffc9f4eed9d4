/*
 * Models one flow meter electronics variant. Each subclass passes its type to the constructor,
 * which also sets a default tolerance. SetCommunication then attaches a Modbus link and can fill
 * RegisterValues from the shared register table. LoadRegisterValues walks that table, keeps the
 * rows whose per-device flag column and CommandType match, and turns hex-or-decimal text cells
 * into numbers. GetInfo and GetMaxDataLength read the attached link. SetCommunication must run
 * before GetMaxDataLength, which dereferences it, and the state classes reach the same link
 * through GetCommunication.
 */
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.Const;
using DORVIMEX.FlowMeter.Entities;
using FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;
using Dorvimex.FlowMeter.DAL.Registers.DB;
using System.Data;

using System.Collections.Generic;
using System;

namespace DORVIMEX.FlowMeter.Devices
{
    public abstract class BaseElectronics
    {
        /// <summary>
        /// Starting value of LowFlowCutoff; it stays 0.002 until a caller sets another value.
        /// </summary>
        public const double DefaultLowFlowCutoff = 0.002;

        #region Properties
        private double lowFlowCutoff = DefaultLowFlowCutoff;
        /// <summary>
        /// Gets or sets the low flow cutoff.
        /// </summary>
        /// <value>The low flow cutoff.</value>
        public double LowFlowCutoff
        {
            get { return lowFlowCutoff; }
            set { lowFlowCutoff = value; }
        }

        /// <summary>
        /// SetCommunication replaces this list wholesale when it loads registers, so references
        /// taken earlier keep pointing at the old list.
        /// </summary>
        private List<RegisterValue> registerValues = new List<RegisterValue>();
        /// <summary>
        /// Gets or sets the register values.
        /// </summary>
        /// <value>The register values.</value>
        public List<RegisterValue> RegisterValues
        {
            get { return registerValues; }
            set { registerValues = value; }
        }

        /// <summary>
        /// Gets information about the current communication
        /// </summary>
        /// <returns>string text about the communication</returns>
        public string GetInfo()
        {
            string portName;

            // The type tests run in order, and a null link fails all of them, so it gives "Unknown
            // device".
            if (communication is ComFlowMeterCommunication)
                portName = (((ComFlowMeterCommunication)(communication)).DeviceInfo.PortName);
            else if (communication is IrdaFlowMeterCommunication)
                portName = "Irda device";
            else if (communication is TcpIpFlowMeterCommunication)
                portName = "Tcp/Ip " + (communication as TcpIpFlowMeterCommunication).DeviceInfo.Address;
            else
            {
                portName = "Unknown device";
            }
            // The device name comes first and the port second: a TCP link on an M2000 subclass
            // gives "M2000 (Tcp/Ip <address>)".
            return string.Format("{1} ({0})", portName, this.ToString());
        }
       
        #endregion

        /// <summary>
        /// Runs before any subclass constructor body, so subclasses can overwrite these tolerance
        /// values; 1.5 * 0.001 gives 0.0015.
        /// </summary>
        public BaseElectronics(ElectronicsType deviceType)
        {
            this.deviceType = deviceType;
            this.tolerance = new global::FlowMeter.Entities.Tolerance();
            this.tolerance.LowFlowsMS = 1.5 * 0.001;
            this.tolerance.HiFlowsPercent = 0.25;
            this.tolerance.BreakPointMS = 0.5;
        }

        /// <summary>
        /// Conncets the device to the FlowMeterCommunication instance
        /// and set the register values in accordiance with the communication type
        /// </summary>
        /// <param name="communication"></param>
        /// <param name="loadRegisters"></param>
        /// <param name="isManufacturingTool"></param>
        public void SetCommunication (FlowMeterModbusCommunication communication, bool loadRegisters, bool isManufacturingTool)
        {
            // The mode is copied once here, and CommunicationMode keeps returning this copy even
            // if the link's own Mode changes later.
            this.communication = communication;
            this.communicationMode = communication.Mode;
           
            if (loadRegisters)
            {
                // 0 for ordinary use and 1 when isManufacturingTool is set; registers are loaded
                // with CommandType.ReadWrite either way.
                int desiredVisibilityMode = 0;
                // IRDA or ManufacturingTool case of communication
                if (isManufacturingTool)
                    desiredVisibilityMode = 1;
                registerValues = LoadRegisterValues(CommandType.ReadWrite, desiredVisibilityMode);
            }
        }

        /// <summary>
        /// -1 matches no case in GetIsRightDeviceType, so LoadRegisterValues throws until a listed
        /// type is set through the constructor or DeviceType.
        /// </summary>
        private ElectronicsType deviceType=((ElectronicsType)(-1));
        private ElectronicsType realDeviceType = ((ElectronicsType)(-1));

        
        public bool IsLogged
        {
            get { return isLogged; }
            set { isLogged = value; }
        }

        public ElectronicsType DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public ElectronicsType RealDeviceType
        {
            get { return realDeviceType; }
            set { realDeviceType = value; }
        }

        public bool IsAutodetected
        {
            get { return isAutodetected; }
            set { isAutodetected = value; }
        }

        private bool isLogged;
        private bool isAutodetected;

        /// <summary>
        /// Gets the max length of the data to be send of received according to the communication type
        /// </summary>
        /// <returns>the number of allowed bytes</returns>
		public ushort GetMaxDataLength ()
		{
			// The IrDA packet length is chosen only for IrDA mode; every other mode starts from
			// the COM length.
			ushort result = CommunicationMode == CommunicationMode.IrDA ? CommConst.IrdaPacketLen : CommConst.ComPacketLen;

			// A Meter-Bus link overrides either choice; this reads the link, so a null link throws
			// here.
			if (communication.IsMeterBus) result = CommConst.MeterBusComPacketLen;

			return result;
		}

        /// <summary>
        /// Gets RegisterValues from address of communicationtype. Fills a list.
        /// </summary>
        /// <param name="commandType"></param>
        /// <param name="desiredVisibilityMode"></param>
        /// <returns></returns>
        public List<RegisterValue> LoadRegisterValues(CommandType commandType,
           int desiredVisibilityMode)
        {            
            // Every call builds a fresh list from the shared table; nothing is cached.
            DataTable dt = CsvDatabaseManager.Instance.TableReadRegister; 
            List<RegisterValue> registerValues = new List<RegisterValue>();

            foreach (DataRow dr in dt.Rows)
            {
                // Two filters apply: the row's flag column for this device type, then an exact
                // CommandType byte match.
                if (GetIsRightDeviceType(dr))
                {
                    if (BaseList.GetByte("CommandType", dr) == (byte)commandType)
                    {
                        RegisterValue item = new RegisterValue();

                        // Address, Function, Instruction and UnitType are assigned only from
                        // non-empty cells, so empty cells leave the RegisterValue defaults in
                        // place.
                        if (!string.IsNullOrEmpty(dr["Address"].ToString()))
                            item.Address = ConvertToUInt16(dr["Address"].ToString());
                        item.Name = dr["Name"].ToString();
                        item.Quantity = (ushort)BaseList.GetInt32("Quantity", dr);
                        item.Type = dr["Type"].ToString();
                        item.DecimalPoint = BaseList.GetInt32("DecimalPoint", dr);
                        item.EnumTextId = BaseList.GetInt32("EnumTextId", dr);
                        if (!string.IsNullOrEmpty(dr["Function"].ToString()))
                            item.Function = ConvertToByte(dr["Function"].ToString());
                        if (!string.IsNullOrEmpty(dr["Instruction"].ToString()))
                            item.Instruction = ConvertToByte(dr["Instruction"].ToString());
                        item.CommandType = BaseList.GetByte("CommandType", dr);
                        // These flags are true only for the integer 1; any other number reads as
                        // false.
                        item.IsToCopy = (BaseList.GetInt32("IsToCopy", dr) == 1);
                        item.IsReadOnly = (BaseList.GetInt32("IsReadOnly", dr) == 1);
                        item.DecimalPlaces = BaseList.GetInt32("DecimalPlaces", dr);
                        item.VisibilityMode = BaseList.GetInt32("Visibility", dr);
                        if (!string.IsNullOrEmpty(dr["UnitType"].ToString()))
                            item.UnitType = dr["UnitType"].ToString();

                        registerValues.Add(item);
                    }
                }
            }

            // The order comes from RegisterValue's own comparison.
            registerValues.Sort();
            return registerValues;
        }

        protected bool GetIsRightDeviceType(DataRow item)
        {
            // Each case compares the cell's text with "True" exactly, so a lower-case "true"
            // string does not match.
            switch (deviceType)
            {
                case ElectronicsType.M2000 : return item["IsM2000"].ToString() == "True";                
                case ElectronicsType.M5000 : return item["IsM5000"].ToString() == "True";                
                case ElectronicsType.Primo : return item["IsPrimo"].ToString() == "True";
                case ElectronicsType.M1000R: return item["IsM1000R"].ToString() == "True";
                case ElectronicsType.M5000v2MBUS: return item["IsM5000v2MBUS"].ToString() == "True";
                case ElectronicsType.WaterUtilityMeter: return item["IsUtilityMeter"].ToString() == "True";
                case ElectronicsType.M5000v2RS485: return item["IsM5000v2RS485"].ToString() == "True";
                case ElectronicsType.iSonic4000 : return item["IsiSonic4000"].ToString() == "True";
            
                // Any type without its own flag column, including the -1 default, ends here.
                default : throw new ArgumentOutOfRangeException();
            }
        }       

        public static bool GetIsRightDeviceId(string dbDeviceIds, int deviceTypeId)
        {
            // Each comma-separated item must match exactly: "1,12,3" with id 2 gives false, and so
            // does "1, 2", because its second item is " 2".
            string[] deviceIds = dbDeviceIds.Split(',');
            string deviceTypeIdText = deviceTypeId.ToString();
            foreach (string deviceId in deviceIds)
            {
                if (deviceId == deviceTypeIdText) return true;
            }
            return false;
        }

        // Converts Hex string claues to Ushort values
        private ushort ConvertToUInt16(string value)
        {
            // Only the first 'h' is removed before a base-16 parse: "1Ah" becomes "1A" and yields
            // 26, while "26" without 'h' is read as decimal 26. Values above 65535 make Convert
            // throw OverflowException.
            int hexIndex = value.IndexOf('h');
            if (hexIndex >= 0)
            {
                value = value.Remove(hexIndex, 1);
                return Convert.ToUInt16(value, 0x10);
            }
            return Convert.ToUInt16(value);
        }

        // Converts Hex string claues to Byte values
        private byte ConvertToByte(string value)
        {
            // Same rule for one byte: "FFh" yields 255, while "100h" overflows and throws.
            int hexIndex = value.IndexOf('h');
            if (hexIndex >= 0)
            {
                value = value.Remove(hexIndex, 1);
                return Convert.ToByte(value, 0x10);
            }
            return Convert.ToByte(value);
        }

        #region MeterBus
        /// <summary>
        /// The state classes reach the link through this method; it returns null until
        /// SetCommunication runs.
        /// </summary>
        public FlowMeterModbusCommunication GetCommunication()
        {
            return communication;
        }

        public CommunicationMode CommunicationMode
        {
            get {return communicationMode;}
        }

        FlowMeterModbusCommunication communication;
        CommunicationMode communicationMode;
        #endregion

        #region Tolerance
		/// <summary>
		/// Protected so that subclass constructors can replace the defaults after base() has filled
		/// them.
		/// </summary>
		protected global::FlowMeter.Entities.Tolerance tolerance;
		public global::FlowMeter.Entities.Tolerance Tolerance { get { return tolerance ; } }
       
        #endregion


    }

}
