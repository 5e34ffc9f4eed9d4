/*
 * A dialog for editing a device's communication settings: the device type, the Modbus and MeterBus
 * addresses, a password, the modem options and one of three transports, which is chosen by the
 * selected tab. The constructor copies a Settings value into the controls, fills the device-type,
 * serial-port and serial-property lists, then restores saved selections from comma-separated
 * strings and picks the tab from the first field of lastComPort. IrDA discovery runs when the IrDA
 * tab is first selected, when the saved transport is IrDA, or when Refresh is clicked. On OK a new
 * Settings is built from the controls and passed to the callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Sockets;
using System.IO.Ports;
using LocalizationControls.Controls;
using DORVIMEX.Communication.Com;
using Dorvimex.Globalization.Languages;
using Dorvimex.IO.DeviceEnum;
using DORVIMEX.Communication.Tcp;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices;
namespace FlowMeter.UI.Common
{
    public partial class SelectDeviceForm : LocForm
    {
        #region Delegates

        /// <summary>
        /// Receives the Settings built by buttonOk_Click; the form never stores them itself.
        /// </summary>
        public delegate void OnSaveConfigDelegate(Settings settings);

        #endregion

        #region Fields and Properties

        private OnSaveConfigDelegate onSaveConfig;
		
        /// <summary>
        /// Holds the ToString text of the saved device type; it must be set before
        /// ReloadTypeDevices runs, because that method uses it to reselect the device.
        /// </summary>
        private string lastDeviceType;
        private ILanguage language;
        /// <summary>
        /// These four lists are filled by FillSerialPropCombos and bound to the combos; the
        /// constructor's restore lookups read them, so they must be filled first.
        /// </summary>
        private List<ComProperties.BaudRate> bauds;
        private List<ComProperties.DataBits> databits;
        private List<ComProperties.StopBits> stopBits;
        private List<ComProperties.Parity> parities;
        /// <summary>
        /// Stays null until an IrDA discovery succeeds; a failed discovery keeps the previous
        /// array.
        /// </summary>
        private IrDADeviceInfo[] irDADevices;
        /// <summary>
        /// Only the tab Selected handler clears this, so tab-triggered discovery runs once; Refresh
        /// and the constructor discover regardless.
        /// </summary>
        private bool isFirstIrdaClick = true;

        /// <summary>
        /// Mapped from the selected tab, whose order in the tab control is COM at 0, IrDA at 1 and
        /// TCP/IP at 2; any other tab throws.
        /// </summary>
        protected CommunicationMode CommunicationMode
        {
            get
            {
                if (tabControl1.SelectedTab == tabPageIrda) return CommunicationMode.IrDA;
                else if (tabControl1.SelectedTab == tabPageCOM) return CommunicationMode.COM;
                else if (tabControl1.SelectedTab == tabPageTcpIp) return CommunicationMode.TcpIp;
                else throw new NotImplementedException("Unknown CommunicationMode");
            }
        }

        /// <summary>
        /// cbCOM has no DisplayMember, so it shows ToString: a port without a matched description
        /// shows as its name followed by four spaces.
        /// </summary>
        private class SerialPortInfo
        {
            private string name;
            private string description;
            private string type;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            public string Type
            {
                get { return type; }
                set { type = value; }
            }

            public override string ToString()
            {
                return string.Format("{0}    {1}", name, description);
            }
        }

        /// <summary>
        /// The same list instance is cleared and refilled on every COM reload.
        /// </summary>
        private List<SerialPortInfo> coms = new List<SerialPortInfo>();
        /// <summary>
        /// When true, the password and MeterBus controls are shown and the first device type is
        /// kept in the list.
        /// </summary>
        private bool isExtendedMode = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the lists must be loaded before the saved selections are restored
        /// from the Settings fields.
        /// </summary>
        public SelectDeviceForm(bool isExtendedMode, OnSaveConfigDelegate onSaveConfig, Settings s, ILanguage language)
        {
            InitializeComponent();

            this.language = language;
            if (this.language != null) SetLocalize(language);

            // Requires at least one open form, because index 0 of OpenForms is read.
            Icon = Application.OpenForms[0].Icon;

            this.onSaveConfig = onSaveConfig;

            this.isExtendedMode = isExtendedMode;
            
            lastDeviceType =  s.lastDeviceType;
            textBoxPassword.Text = s.password;
            
            textBoxPassword.Visible = isExtendedMode;
            labelPass.Visible = isExtendedMode;

            checkBoxMeterBus.Visible = isExtendedMode;
            checkBoxMeterBus.Checked = s.isMeterBus;
            // The Value setters below throw ArgumentOutOfRangeException when a saved value is
            // outside the control's range, for example an address above 255.
            upModbusAddress.Value = s.modbusAddress;

            chComOverTcp.Checked = s.isComOverTcp;
            chGSM.Checked = s.isGSM;
            tPhoneNumber.Text = s.phoneNumber;
            chDial.Checked = s.isDialEnabled;
            upMBusAddress.Value = s.mbusAddress;
            textBoxTcpAddress.Text = s.tcpAddress;
            upTcpPort.Value = s.TcpPort;

            upRetriesCount.Value = s.Retries;

            ReloadTypeDevices();
            ReloadCOMDevices();

            FillSerialPropCombos();

            
            // Only the first field picks the tab, so "IrDA,x" gives "IrDA"; an empty value gives
            // "COM", and an unknown tag falls to the default case.
            string lastDevice = s.lastComPort;
            string type = "COM";
            if (!String.IsNullOrEmpty(lastDevice))
                type = lastDevice.Split(',')[0];
            // TabIrDA must hold a comma; with no comma the [1] index throws. At this point
            // irDADevices is still null (no discovery has run), so the lookup returns null; when
            // the IrDA tab opens, the saved device is looked up again after its discovery below.
            string[] lastComDevice = s.TabIrDA.Split(',');
            comboBoxDevices.SelectedItem = GetIrDADeviceInfoByName(lastComDevice[1]);
            
            // TabCOM also needs at least two fields. The COM string built by GetCommProperty has
            // six fields (tag, port, baud, data bits, stop bits, parity), so entries 2 to 5 are
            // matched against each list entry's Value text.
            string[] lastPortDevice = s.TabCOM.Split(',');
            string lastCom = lastPortDevice[1];
            if (!string.IsNullOrEmpty(lastCom))
                cbCOM.SelectedItem = coms.Find(c => c.Name == lastCom);
            // When the saved port is gone, the first listed port is chosen; with no ports, nothing
            // is selected.
            if (cbCOM.SelectedItem == null && coms.Count > 0)
                cbCOM.SelectedItem = coms[0];

            if (lastPortDevice.Length > 5)
            {
                ComProperties.BaudRate baud = bauds.Find(b => b.Value.ToString() == lastPortDevice[2]);
                // An unmatched baud rate falls back to the entry whose value text is "9600", or
                // null if there is none.
                cbBaudRate.SelectedItem = baud == null ? bauds.Find(b => b.Value.ToString() == "9600") : baud;
                cbDataBits.SelectedItem = databits.Find(da => da.Value.ToString() == lastPortDevice[3]);
                cbStopBits.SelectedItem = stopBits.Find(st => st.Value.ToString() == lastPortDevice[4]);
                cbParity.SelectedItem = parities.Find(pa => pa.Value.ToString() == lastPortDevice[5]);
            }

            switch (type) 
            {
                case "COM":
                    tabControl1.SelectedIndex = 0;
                    break;
                case "IrDA":
                    tabControl1.SelectedIndex = 1;
                    // Discovery is run here because irDADevices is still null; if the saved device
                    // is not found, the combo keeps its current selection.
                    ReloadIrdaDevices();
                    comboBoxDevices.SelectedItem = GetIrDADeviceInfoByName(lastComDevice[1]) ?? comboBoxDevices.SelectedItem;
                    break;
                case "TCPIP":
                    tabControl1.SelectedIndex = 2;
                    break;
                default:
                    tabControl1.SelectedIndex = 0;
                    break;

            }
            
        }

        #endregion

        #region Init

        private void FillSerialPropCombos()
        {
            bauds = ComProperties.BaudRate.GetValues();
            cbBaudRate.DataSource = bauds;

            databits = ComProperties.DataBits.GetValues();
            cbDataBits.DataSource = databits;

            stopBits = ComProperties.StopBits.GetValues();
            cbStopBits.DataSource = stopBits;

            parities = ComProperties.Parity.GetValues();
            cbParity.DataSource = parities;
        }

        /// <summary>
        /// In normal mode the first entry of the device list is dropped; this assumes GetDevices
        /// returns at least one entry.
        /// </summary>
        private void ReloadTypeDevices()
        {
            List<BaseElectronics> devices = FlowMeterDevices.GetDevices();
            if (!isExtendedMode) devices.RemoveAt(0);

            cbDeviceType.DataSource = devices;
            if (!String.IsNullOrEmpty(lastDeviceType))
            {
                // The saved type is matched by its ToString text; if no device matches, the
                // first listed device is selected, as a data-bound combo does under .NET.
                BaseElectronics d = devices.Find(d1 => d1.ToString() == lastDeviceType);
                cbDeviceType.SelectedItem = d ?? devices[0];
            }
            else cbDeviceType.SelectedIndex = 0;
        }

        /// <summary>
        /// Discovers up to four devices. Any exception is swallowed, which leaves both the combo's
        /// data source and irDADevices as they were.
        /// </summary>
        private void ReloadIrdaDevices()
        {
            try
            {
                IrDAClient irdaClient = new IrDAClient();
                irDADevices = irdaClient.DiscoverDevices(4);
                comboBoxDevices.DataSource = irDADevices;
                // DeviceName is shown in the list, while SelectedValue stays the whole
                // IrDADeviceInfo.
                comboBoxDevices.DisplayMember = "DeviceName";
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Port names come from SerialPort.GetPortNames; descriptions are added by matching names
        /// case-insensitively. Enumeration errors leave descriptions empty.
        /// </summary>
        private void ReloadCOMDevices()
        {
            string[] _ports = System.IO.Ports.SerialPort.GetPortNames();
            coms.Clear();
            foreach (string p in _ports)
            {
                coms.Add(new SerialPortInfo() { Name = p });
            }
            try
            {
                foreach (SerialPortEnum.Item i in SerialPortEnum.Get())
                {
                    foreach (SerialPortInfo c in coms)
                    {
                        if (string.Equals(i.Name, c.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            c.Description = i.Description;
                        }
                    }
                }
            }
            catch (Exception) { }
            // The list object is the same one each time, so the binding is cleared first;
            // assigning the same reference again would not refresh the combo.
            cbCOM.DataSource = null;
            cbCOM.DataSource = coms;
        }

        /// <summary>
        /// Selects by position, so the defaults depend on the order of the lists returned by
        /// GetValues; a list shorter than an index would throw.
        /// </summary>
        private void SetComDefault()
        {
            cbStopBits.SelectedIndex = 1;
            cbParity.SelectedIndex = 2;
            cbBaudRate.SelectedIndex = 0;
            cbDataBits.SelectedIndex = 3;
        }

        #endregion

        #region Get selected Properties

        public IrDADeviceInfo GetSelectedIrdaDevice()
        {
            // Returns null when nothing is selected or no discovery has succeeded.
            return comboBoxDevices.SelectedValue as IrDADeviceInfo;
        }

        public TcpIpDeviceCommunicationInfo GetSelectedTcpDevice()
        {
            // upTcpPort's maximum is 65535, so its value fits the ushort cast.
            return new TcpIpDeviceCommunicationInfo(textBoxTcpAddress.Text, (ushort)upTcpPort.Value, chComOverTcp.Checked, chGSM.Checked);
        }

        protected ComDeviceCommunicationInfo GetSelectedComDevice()
        {
            bool isAutoDetect = false;
            int value = 0;
            // When no baud entry is selected, the displayed text is parsed as the rate and
            // auto-detect stays false.
            if (cbBaudRate.SelectedValue != null)
            {
                value = (cbBaudRate.SelectedValue as ComProperties.BaudRate).Value;
                isAutoDetect = (cbBaudRate.SelectedValue as ComProperties.BaudRate).IsAutoDetect;
            }
            else
            {
                value = Convert.ToInt32(cbBaudRate.Text);
            }

            // The port name is empty when no port is selected.
            string name = string.Empty;
            if (cbCOM.SelectedValue != null)
                name = (cbCOM.SelectedValue as SerialPortInfo).Name;

            return new ComDeviceCommunicationInfo(name, cbParity.SelectedValue as ComProperties.Parity,
                value,
                cbDataBits.SelectedValue as ComProperties.DataBits,
                cbStopBits.SelectedValue as ComProperties.StopBits, isAutoDetect);
        }

        /// <summary>
        /// A linear search that returns the first device with the exact name; it returns null
        /// before any discovery.
        /// </summary>
        private IrDADeviceInfo GetIrDADeviceInfoByName(string name)
        {
            if (irDADevices != null)
            {
                foreach (IrDADeviceInfo b in irDADevices)
                {
                    if (b.DeviceName == name)
                        return b;
                }
            }
            return null;
        }
        #endregion

        #region Events

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            ReloadIrdaDevices();
        }

        private void buttonComRefresh_Click(object sender, EventArgs e)
        {
            ReloadCOMDevices();
        }

        private void SelectDeviceForm_Load(object sender, EventArgs e)
        {
            // Repeats the designer's maximum of 65535.
            upTcpPort.Maximum = UInt16.MaxValue;
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabPageIrda)
            {
                if (isFirstIrdaClick)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The flag is cleared before discovery, so a failed first discovery is not
                        // retried on later visits; the Refresh button retries.
                        isFirstIrdaClick = false;
                        ReloadIrdaDevices();
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        private string GetCommProperty(CommunicationMode communicationMode)
        {
            switch (communicationMode)
            {
                case CommunicationMode.COM:
                    ComDeviceCommunicationInfo c = GetSelectedComDevice();
                    return string.Format("COM,{0},{1},{2},{3},{4}",
                        c.PortName,
                        c.BaudRate,
                        c.DataBits,
                        c.StopBits,
                        c.Parity);
                case CommunicationMode.IrDA:
                    if (comboBoxDevices.SelectedValue == null)
                        return "IrDA,";
                    IrDADeviceInfo d = comboBoxDevices.SelectedValue as IrDADeviceInfo;
                    return string.Format("IrDA,{0}", d.DeviceName);
                case CommunicationMode.TcpIp:
                    // The constructor restores the TCP address and port from tcpAddress and
                    // TcpPort, not from this string.
                    return string.Format("TCPIP,{0},{1}", textBoxTcpAddress.Text, upTcpPort.Value);
                default:
                    throw new NotImplementedException("Unknown CommunicationMode");
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string lastComPort = GetCommProperty(CommunicationMode);

            // Settings is a local struct, so every one of its 16 fields must be assigned before it
            // is passed on; a new field must be set here or the code will not compile.
            Settings settings;
            settings.lastComPort = lastComPort;
            settings.password = textBoxPassword.Text;
            // Stored as ToString text so that ReloadTypeDevices can match it on the next open.
            settings.lastDeviceType = cbDeviceType.SelectedItem.ToString();
            // Gives the enum name; the constructor picks the tab from the lastComPort tag, not
            // from this field.
            settings.communicationMode = CommunicationMode.ToString();
            settings.isMeterBus = checkBoxMeterBus.Checked;
            settings.modbusAddress = (int)upModbusAddress.Value;
            settings.isComOverTcp = chComOverTcp.Checked;
            settings.isGSM = chGSM.Checked;
            settings.phoneNumber = tPhoneNumber.Text;
            settings.isDialEnabled = chDial.Checked;
            settings.mbusAddress = (int)upMBusAddress.Value;
            settings.tcpAddress = textBoxTcpAddress.Text;
            settings.TcpPort = (int)upTcpPort.Value;

            settings.Retries = (int)upRetriesCount.Value;

            // Both the COM and IrDA strings are always saved, whichever tab is active, so each tab
            // can be restored separately.
            settings.TabCOM = GetCommProperty(CommunicationMode.COM);
            settings.TabIrDA = GetCommProperty(CommunicationMode.IrDA);

            // The OK button's DialogResult then closes a modal dialog once this handler returns.
            onSaveConfig(settings);
        }

        #endregion

        #region Localize

        public override void SetLocalize(ILanguage language)
        {
            base.SetLocalize(language);
            // Set after the base call, so the title key replaces whatever the base sets.
            Text = language.Get("CommunicationPropForm.Title");
        }

        #endregion


        /// <summary>
        /// A value type passed by copy. TabCOM, TabIrDA and lastComPort hold the comma-separated
        /// strings built by GetCommProperty.
        /// </summary>
        public struct Settings
        {
            public string lastComPort;
            public string password;
            public string lastDeviceType;
            public string communicationMode;
            public bool isMeterBus;
            public int modbusAddress;
            public bool isComOverTcp;
            public bool isGSM;
            public string phoneNumber;
            public bool isDialEnabled;
            public int mbusAddress;
            public string tcpAddress;
            public int TcpPort;
            public int Retries;
            public string TabCOM;
            public string TabIrDA;
        }

        private void bResetToDefault_Click(object sender, EventArgs e)
        {
            SetComDefault();
        }

        private void bPortToDefault_Click(object sender, EventArgs e)
        {
            // Matches the designer's default port of 502.
            upTcpPort.Value = 502;
        }
    }
}
