/*
 * Drives a tabbed settings dialog for an iSonic4000 device. Each parameter tab is a
 * UIParameterGenerator2 table. A refresh puts that tab's tables into currentUiList and hands their
 * registers to threadRead, whose callbacks marshal onto the UI thread to fill, convert and relabel
 * the controls. Saving writes the changed rows, runs device commands where needed, then rereads. A
 * second thread reads the conversion table from 256 fixed register blocks into the shared points
 * list, a timer copies that list into the grid under a lock, and saving writes it back block by
 * block. Initialize must run first, because it builds the tables and both threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.Globalization.Languages;
using Dorvimex.ToolsLibrary;
using DORVIMEX.FlowMeter.Entities;
using Entities;
using FlowMeter.Entities;
using FlowMeterTool.Business;
using FlowMeterTool.Forms.Settings;
using FlowMeterTool.Forms.Settings.UIControls;
using FlowMeterTool.UI.Controls;

namespace FlowMeterTool.Forms
{
    public class iSonic4000SettingsForm : BaseSettingsForm
    {
        /// <summary>
        /// One parameter table per group box. Each is generated once in Initialize and reused on
        /// every refresh and save of its tab.
        /// </summary>
        private UIParameterGenerator2 tableMeterSetup;
        private UIParameterGenerator2 tableSensor;
        private UIParameterGenerator2 tableMeterSetupTank;
        private UIParameterGenerator2 tableMeterSetupOpenChannel;
        private UIParameterGenerator2 tableLabels;
        private UIParameterGenerator2 tableInputsOutputs;
        private UIParameterGenerator2 tableInfoHelp;
        /// <summary>
        /// Holds the tables of the tab being refreshed. The register list given to threadRead and
        /// the values spread by the progress handler both come from it, so it must be set before
        /// threadRead starts.
        /// </summary>
        private UIItems currentUiList;
        /// <summary>
        /// Conversion table rows, shared by the table read thread and the UI. The thread appends
        /// under lock(points); fill, save, export and the grid read the list. Import replaces the
        /// list object itself.
        /// </summary>
        private List<iSonicConversionTablePoint> points;
        /// <summary>
        /// The 256 register descriptors that threadReadCalcTable reads. CreateTableRegisters builds
        /// them once.
        /// </summary>
        private List<RegisterValue> tableRegisters;
        /// <summary>
        /// Reads the conversion table. Its progress callback ends the read at the first NaN pair.
        /// </summary>
        private ReadRegistersThread threadReadCalcTable;
        /// <summary>
        /// Reads whatever registers the tables in currentUiList use. Each refresh gives it a new
        /// list.
        /// </summary>
        private ReadRegistersThread threadRead;
        private iSonicFaulTool faulTool;
        /// <summary>
        /// The as cast gives null for any other device type, and the methods below dereference it,
        /// so this form needs an iSonic4000 device.
        /// </summary>
        private DORVIMEX.FlowMeter.Devices.iSonic4000 iSonic;
        /// <summary>
        /// Last block position and total reported by the table read thread. They are written on
        /// that thread and read by timerTable_Tick to drive the progress bar.
        /// </summary>
        private int tableNumber;
        private int tableCount;

        #region Constructor
        /// <summary>
        /// Moves all four refresh/save button pairs to the base form's shared positions. It
        /// overlays the open-channel panel on the tank panel, since UpdateActualValuesPage shows
        /// only one of them. It also lifts the numeric limits that the linear table generator uses.
        /// </summary>
        public iSonic4000SettingsForm(FmToolApp fmToolApp)
            : base(fmToolApp)
        {
            this.fmToolApp = fmToolApp;
            iSonic = fmToolApp.Device as DORVIMEX.FlowMeter.Devices.iSonic4000;
            InitializeComponent();
            faulTool = new iSonicFaulTool();
            buttonRefresh.Location = RefreshButtonLocation;
            buttonRefreshMeas.Location = RefreshButtonLocation;
            buttonRefreshIO.Location = RefreshButtonLocation;
            bRefreshInfo.Location = RefreshButtonLocation;
            buttonModify.Location = SaveButtonLocation;
            buttonSaveMeas.Location = SaveButtonLocation;
            buttonSaveIO.Location = SaveButtonLocation;
            bModifyInfo.Location = SaveButtonLocation;
            panelOpenChannel.Location = panelTank.Location;
            // Capacity 256 matches the number of table register blocks that CreateTableRegisters
            // builds.
            points = new List<iSonicConversionTablePoint>(256);
            // Auto-refresh period of the actual-values page, in milliseconds. The timer runs only
            // while lAutoRefresh is checked and the actual-values tab is selected.
            timer1.Interval = 2000;
            // Raises the designer maxima so the generator accepts any int-sized level or value
            // limit.
            upMaxWaterLevel.Maximum = int.MaxValue;
            upMaxValue.Maximum = int.MaxValue;
            currentUiList = new UIItems();
        }
        #endregion Constructor

        /// <summary>
        /// Wird nach den Lesen aller Register durch den ReadRegisterThread aufgerufen.
        /// </summary>
        private void OnReadRegistersFinished()
        {
            // Runs on the reader thread. Invoke blocks that thread until the UI thread has copied
            // the values into the controls.
            Invoke(new ReadRegistersThread.OnFinishedDelegate(DoReadRegistersFinished));
        }

        /// <summary>
        /// Finished aller Controls die zu der aktuellen TabSheet gehören damit die Werte 
        /// in die Controls kommen, wird von OnReadRegistersFinished als Invoke aufgerufen.
        /// </summary>
        private void DoReadRegistersFinished()
        {
            try
            {
                // Each table in the current list moves its freshly read values into its controls.
                foreach (UIParameterGenerator2 item in currentUiList.Items)
                {
                    item.FinishAllReading();
                }
                // Öffnen der Formelabhängigen Register gesondert behandeln, hierbei muss erst die Formel bekannt sein
                buttonRefresh.Enabled = true;
                // Re-enables every button that RefreshCommon or RefreshMeterSetup disabled before
                // the read started.
                buttonModify.Enabled = true;
                buttonRefreshIO.Enabled = true;
                buttonSaveIO.Enabled = true;
                bRefreshInfo.Enabled = true;
                bModifyInfo.Enabled = true;
                buttonRefreshMeas.Enabled = true;
                buttonSaveMeas.Enabled = true;
                // The equation combo gets its items only from the read. That is why the
                // formula-dependent rows are wired to its selection and shown or hidden here,
                // after reading.
                if (!iSonic.IsTank)
                {
                    RowItem2 rowItem = tableMeterSetupOpenChannel.GetRowItemByAddress(Registers.iSonicOpenchannelEquation);
                    ((ComboBox)rowItem.Control).SelectedIndexChanged += iSonic4000SettingsForm_SelectedIndexChanged;
                    UpdateFormulaParametersVisibility(rowItem.Control);
                }
                // Unit-Label updates....
                tableMeterSetup.UpdateLabelForAllControls();
                tableSensor.UpdateLabelForAllControls();
                tableMeterSetupTank.UpdateLabelForAllControls();
                tableMeterSetupOpenChannel.UpdateLabelForAllControls();
                tableLabels.UpdateLabelForAllControls();
                tableInputsOutputs.UpdateLabelForAllControls();
                tableInfoHelp.UpdateLabelForAllControls();
            }
            catch (Exception ex)
            {
                // A failure is shown in the command-status text box instead of escaping from the
                // Invoke call.
                LogError(ex);
            }
        }

        /// <summary>
        /// Re-applies the formula row visibility whenever the user picks another equation.
        /// </summary>
        private void iSonic4000SettingsForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFormulaParametersVisibility(sender);
        }

        private void UpdateFormulaParametersVisibility(object sender)
        {
            var table = tableMeterSetupOpenChannel;
            var ctrl = (sender as ComboBox);
            // An empty combo means the read has not filled it yet, so no row is hidden or shown.
            if (ctrl.Items.Count==0)
            {
                return;
            }
            // Each item is an EnumTextInfo whose EnumValue is the iSonicFormulaType code.
            var item = ctrl.SelectedItem as DORVIMEX.FlowMeter.Devices.EnumTextInfo;
            var f = (iSonicFormulaType)item.EnumValue;
            // All seven formula rows are hidden first, so each case only has to show the rows its
            // formula uses. For example, AriFlume ends with FormelConstM3S and
            // FormelConstTimeMinute visible and the other five hidden.
            HideAllFormulaParameters(table);
            switch (f)
            {
                // The table, Tresvase and exponential formulas, and any value not listed here,
                // leave every formula row hidden.
                case (iSonicFormulaType.OpenChannelTable):
                    break;
                case (iSonicFormulaType.Constant):
                    table.GetRowItemByAddress(Registers.FormelParschallThroatM).ShowRow();
                    break;
                case (iSonicFormulaType.CutthroatFlume):
                    table.GetRowItemByAddress(Registers.FormelParschallThroatM).ShowRow();
                    break;
                case (iSonicFormulaType.PalmerBowlusFlume):
                    table.GetRowItemByAddress(Registers.FormelParschallThroatM).ShowRow();
                    break;
                case (iSonicFormulaType.KennisonFlumeMetric):
                    table.GetRowItemByAddress(Registers.FormelParschallThroatM).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelWeirWAbutmentM).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelAriFlumeV).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelAriFlumeA).ShowRow();
                    break;
                case (iSonicFormulaType.ContractedRectangularWeir):
                    table.GetRowItemByAddress(Registers.FormelConstUnderwater).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelAriFlumeV).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelAriFlumeA).ShowRow();
                    break;
                case (iSonicFormulaType.AriFlume):
                    table.GetRowItemByAddress(Registers.FormelConstM3S).ShowRow();
                    table.GetRowItemByAddress(Registers.FormelConstTimeMinute).ShowRow();
                    break;
                case (iSonicFormulaType.TresvaseFlumeV2):
                    break;
                case (iSonicFormulaType.TresvaseFlumeV1):
                    break;
                case (iSonicFormulaType.ExponentialEquation):
                    break;
            }
            // Resets the open-channel group to a fixed height after rows have been shown or
            // hidden.
            gOpenChannel.Height = 200;
        }

        /// <summary>
        /// Hides all seven formula rows of t. GetRowItemByAddress must find each register, and
        /// Initialize adds all of them to tableMeterSetupOpenChannel.
        /// </summary>
        private static void HideAllFormulaParameters(UIParameterGenerator2 t)
        {
            t.GetRowItemByAddress(Registers.FormelConstM3S).HideRow();
            t.GetRowItemByAddress(Registers.FormelConstTimeMinute).HideRow();
            t.GetRowItemByAddress(Registers.FormelParschallThroatM).HideRow();
            t.GetRowItemByAddress(Registers.FormelWeirWAbutmentM).HideRow();
            t.GetRowItemByAddress(Registers.FormelConstUnderwater).HideRow();
            t.GetRowItemByAddress(Registers.FormelAriFlumeV).HideRow();
            t.GetRowItemByAddress(Registers.FormelAriFlumeA).HideRow();
        }

        /// <summary>
        /// Initialisierung des Forms, hier erfolgt alle Initialisierung die beim Öffnen des Formulars ausgeführt
        /// wird.
        /// </summary>
        protected override void Initialize()
        {
            // Order matters: live values are read first, then the tables are generated, and only
            // then are the two threads created, because their callbacks and the refresh methods
            // use the tables.
            base.Initialize();

            SetLocalize(Language.Instance);
            // Reads live values synchronously through the controller before any tab is shown.
            UpdateActualValuesPage();

            // Width of each generated table in pixels. Its height comes from the group box it
            // fills.
            int MaxWidth = 580;
            tableMeterSetup = new UIParameterGenerator2(fmToolApp, gSetup, fmToolApp.Device.RegisterValues);
            tableMeterSetup.Size = new System.Drawing.Size(MaxWidth, gSetup.ClientSize.Height);

            // Rows appear in the order given. Plain registers are cast to RowItem2, and the MEAS
            // entries come from RowItem2.NewLang instead.
            tableMeterSetup.Generate((RowItem2)Registers.SensorType, 
                (RowItem2)Registers.MeasReferenceHight, 
                (RowItem2)Registers.DisplayFormat, // List
                RowItem2.NewLang(Registers.MEAS_0M0),
                RowItem2.NewLang(Registers.MEAS_2M0),
                RowItem2.NewLang(Registers.MEAS_0M0_M),
                RowItem2.NewLang(Registers.MEAS_2M0_M), //Locked Register
                RowItem2.NewLang(Registers.MEAS_0M1),
                RowItem2.NewLang(Registers.MEAS_2M1),
                (RowItem2)Registers.SNOW_Threshold,//List
                (RowItem2)Registers.Vmax_current, // File Register
                (RowItem2)Registers.HMax_current );// File Register

            // These two output rows are built by hand so they can be read-only and address-based,
            // unlike the rows cast from registers.
            var currentOutputRow = new RowItem2();
            currentOutputRow.IsReadOnly = true;
            currentOutputRow.IsFromAddress = true;
            currentOutputRow.Address = Registers.CurrentOutput_mA;
            var frequencyOutputRow = new RowItem2();
            frequencyOutputRow.IsReadOnly = true;
            frequencyOutputRow.IsFromAddress = true;
            frequencyOutputRow.Address = Registers.FrequencyOutput_Hz;

            tableSensor = new UIParameterGenerator2(fmToolApp, gSensor, fmToolApp.Device.RegisterValues);
            tableSensor.Size = new System.Drawing.Size(MaxWidth, gSensor.ClientSize.Height);
            tableSensor.Generate(
                (RowItem2)Registers.MEAS_Measurement_distance_value_float,
                (RowItem2)Registers.Test_0309,
                (RowItem2)Registers.Test_0311,
                currentOutputRow, frequencyOutputRow,
                (RowItem2)Registers.iSonicSensorWaterLevelUserUnits,
                (RowItem2)Registers.Test_03_10);
            
            // Only one of the tank and open-channel tables is in currentUiList at a time.
            // RefreshMeterSetup chooses it from iSonic.IsTank.
            tableMeterSetupTank = new UIParameterGenerator2(fmToolApp, gTank, fmToolApp.Device.RegisterValues);
            tableMeterSetupTank.Size = new System.Drawing.Size(MaxWidth, gTank.ClientSize.Height);
            tableMeterSetupTank.Generate(
                (RowItem2)Registers.iSonicTankMaximumUserUnits);
            
            tableMeterSetupOpenChannel = new UIParameterGenerator2(fmToolApp, gOpenChannel, fmToolApp.Device.RegisterValues);
            tableMeterSetupOpenChannel.Size = new System.Drawing.Size(MaxWidth, gOpenChannel.ClientSize.Height);
            // The seven formula rows after the first three are generated here.
            // UpdateFormulaParametersVisibility then shows or hides them.
            tableMeterSetupOpenChannel.Generate(
                (RowItem2)Registers.iSonicOpenchannelEquation,
                (RowItem2)Registers.iSonicOpenchannelWaterLevelMaximumUserUnits,
                (RowItem2)Registers.iSonicOpenChannelUpperRangeUserUnits,
                (RowItem2)Registers.FormelConstM3S,
                (RowItem2)Registers.FormelConstTimeMinute,
                (RowItem2)Registers.FormelParschallThroatM,
                (RowItem2)Registers.FormelWeirWAbutmentM,
                (RowItem2)Registers.FormelConstUnderwater,
                (RowItem2)Registers.FormelAriFlumeV,
                (RowItem2)Registers.FormelAriFlumeA
                );

            // Some MEAS rows also appear on the setup and I/O tables. SetValueForAllControls fills
            // only the tables in the current list, so each copy is filled when its own tab is
            // read.
            tableLabels = new UIParameterGenerator2(fmToolApp, gLabels, fmToolApp.Device.RegisterValues);
            tableLabels.Size = new System.Drawing.Size(MaxWidth, gLabels.ClientSize.Height);
            tableLabels.Generate(
                (RowItem2)Registers.iSonicDesignationCurrent,
                (RowItem2)Registers.iSonicDesignationWaterlevel,
                (RowItem2)Registers.iSonicDesignationFlow,
                (RowItem2)Registers.iSonicDesignationVolume,
                (RowItem2)Registers.iSonicDesignationTag,
                RowItem2.NewLang(Registers.MEAS_2M0),
                RowItem2.NewLang(Registers.MEAS_2M0_M),
                RowItem2.NewLang(Registers.MEAS_2M1)
                 );

            tableInputsOutputs = new UIParameterGenerator2(fmToolApp, gOutputs, fmToolApp.Device.RegisterValues);
            tableInputsOutputs.Size = new System.Drawing.Size(MaxWidth, gOutputs.ClientSize.Height);
            // Inputs/outputs table. The pulse-per-volume conversion in DoOnRegisterReadProgress
            // looks up its rows by address in this table.
            tableInputsOutputs.Generate(
                (RowItem2)Registers.AnalogOutputRange,
                (RowItem2)Registers.M5000PulseWidth,
                (RowItem2)Registers.iSonicAlarmModeOfAnalogOutput,
                (RowItem2)Registers.DigitalInputFunction,
                (RowItem2)Registers.DigitalOutput1Function,
                (RowItem2)Registers.DigitalOutput1Mode,
                (RowItem2)Registers.DigitalOutput3FullScaleFreq,
                (RowItem2)Registers.DigitalOutput2Mode,
                (RowItem2)Registers.M5000PulsesPerUnitUserUnits,
                RowItem2.NewLang(Registers.MEAS_0M1),
                (RowItem2)Registers.iSonicOutLow1,
                (RowItem2)Registers.iSonicOutHigh1,
                (RowItem2)Registers.iSonicOutLow2,
                (RowItem2)Registers.iSonicOutHigh2);

            tableInfoHelp = new UIParameterGenerator2(fmToolApp, gInfo, fmToolApp.Device.RegisterValues);
            tableInfoHelp.Size = new System.Drawing.Size(MaxWidth, gInfo.ClientSize.Height);
            tableInfoHelp.Generate(
                 (RowItem2)Registers.DisplayLabel,
                 (RowItem2)Registers.AdrId,
                 (RowItem2)Registers.Text_Help_Setup_Baud,
                 (RowItem2)Registers.Text_Help_Setup_Format,
                 (RowItem2)Registers.Text_Help_Setup_020C,
                 (RowItem2)Registers.ConfigSerial_Protocol
                 );
            // Meter setup is the starting list, so anything that reads before a tab change targets
            // that tab.
            SetCurrentUIListToMeterSetup();
            // Must come before SetRegisters below, which takes the table register list.
            CreateTableRegisters();
            // The table thread gets its fixed register list once here. threadRead receives a new
            // list on each refresh.
            threadReadCalcTable = new ReadRegistersThread(fmToolApp.Controler, fmToolApp.IsManufacturingTool, OnReadCalcTableFinished, OnCalcTableReadProgress, null);
            threadReadCalcTable.SetRegisters(tableRegisters);
            threadRead = new ReadRegistersThread(fmToolApp.Controler, fmToolApp.IsManufacturingTool, OnReadRegistersFinished,OnRegisterReadProgress, null);
        }

        /// <summary>
        /// Index 1 holds the tank table here. RefreshMeterSetup overwrites it for open-channel
        /// meters.
        /// </summary>
        private void SetCurrentUIListToMeterSetup()
        {
            currentUiList.Items.Clear();
            currentUiList.Items.Add(tableMeterSetup);
            currentUiList.Items.Add(tableMeterSetupTank);
        }
        /// <summary>
        /// Measurements use only the sensor table.
        /// </summary>
        private void SetCurrentUIListToMeasurements()
        {
            currentUiList.Items.Clear();
            currentUiList.Items.Add(tableSensor);
        }
        /// <summary>
        /// Display labels and info/help are read and saved together.
        /// </summary>
        private void SetCurrentUIListToInfo()
        {
            currentUiList.Items.Clear();
            currentUiList.Items.Add(tableLabels);
            currentUiList.Items.Add(tableInfoHelp);
        }
        private void SetCurrentUIListToInputOutput()
        {
            currentUiList.Items.Clear();
            currentUiList.Items.Add(tableInputsOutputs);
        }

        /// <summary>
        /// Builds 256 descriptors, one per table point, starting at 0x0500 and stepping 4
        /// registers, each read as two float32 values. Point 0 is at 0x0500, point 1 at 0x0504 and
        /// point 255 at 0x08FC. The loop bound is Capacity, which stays 256 because the list never
        /// grows past it.
        /// </summary>
        private void CreateTableRegisters()
        {
            tableRegisters = new List<RegisterValue>(256);
            ushort address = 0x0500;
            for (int i = 0; i < tableRegisters.Capacity; i++)
            {
                var pointRegister = new RegisterValue();
                pointRegister.Address = address;
                pointRegister.Quantity = 4;
                pointRegister.Function = (byte)DORVIMEX.FlowMeter.Devices.DeviceFunction.ReadHoldingRegisters;
                pointRegister.Type = RegisterType.Float32Float32;
                address += 4;
                tableRegisters.Add(pointRegister);
            }
        }

        /// <summary>
        /// Refreshes the app's device data. The calculation panel, grid and tab are then enabled or
        /// shown only when the open-channel formula is the table type.
        /// </summary>
        private void UpdateBasicInfo()
        {
            fmToolApp.UpdateBasicInfo(iSonic);
            
            panelCalculation.Enabled = (iSonic.OpenChannelType == iSonicFormulaType.OpenChannelTable);
            gValues.Visible = panelCalculation.Enabled;
            if (panelCalculation.Enabled)
            {
                // The IndexOf checks keep the tab from being added twice, or removed when it is
                // not present.
                if (tabControl1.TabPages.IndexOf(tabPageCalculation) < 0)
                    tabControl1.TabPages.Add(tabPageCalculation);
            }
            else
            {
                if (tabControl1.TabPages.IndexOf(tabPageCalculation) >= 0)
                    tabControl1.TabPages.Remove(tabPageCalculation);
            }
        }

        /// <summary>
        /// Reads live values directly through the controller on the UI thread, so each call waits
        /// for the device to answer. The timer calls it every tick while auto-refresh is on.
        /// </summary>
        private void UpdateActualValuesPage()
        {
            UpdateBasicInfo();

            FlowMeterController c = fmToolApp.Controler;
            if (iSonic.IsTank)
            {
                lMode.Text = Language.Instance.Get("iSonic.Tank.Label.TankMode");
                float currentVolume = c.ReadFloat(Registers.iSonicTankCurrentVolumeUserUnits);
                tTankCurrentVolume.Text = FormatVolume(currentVolume);
                float maxVolume = c.ReadFloat(Registers.iSonicTankMaximumUserUnits);
                tTankMax.Text = FormatVolume(maxVolume);
                // Value is zeroed before Maximum changes and set again afterwards, so it is never
                // assigned against the old maximum.
                tank1.Value = 0;
                tank1.Maximum = maxVolume;
                tank1.Value = currentVolume;
                tTankCurrentWaterLevel.Text = FormatLength(c.ReadFloat(Registers.iSonicSensorWaterLevelUserUnits));
                
                lTankUnits1.Text = iSonic.Units.VolumeUnitCode;
                lTankUnits2.Text = iSonic.Units.VolumeUnitCode;
                lTankCurrentWaterLevel.Text = iSonic.Units.LengthUnitsCode;
            }
            else
            {
                // Open channel: flow and totalizer are read raw and passed through the unit
                // converters before formatting. The mode label shows the raw equation register
                // value beside the translated mode text.
                RegisterValue rv = fmToolApp.Controler.ReadRegister(Registers.iSonicOpenchannelEquation);
                lMode.Text = string.Format("{0} ({1})", Language.Instance.Get("iSonic.Tank.Label.OpenChannelMode"), rv.Value);
                rv = c.ReadRegister(Registers.iSonicOpenChannelFlow);
                float flow = rv.GetValueAsFloat();
                tOpenChannelFlow.Text = FormatVolume(iSonic.Units.FlowRateM3sToUser(flow));
                rv = c.ReadRegister(Registers.iSonicTotalizer);
                float vol = rv.GetValueAsFloat();
                tOpenChannelTotalizer.Text = FormatVolume(iSonic.Units.VolumeM3ToUser(vol));
                tOCCurrentWaterLevel.Text = FormatLength(c.ReadFloat(Registers.iSonicSensorWaterLevelUserUnits));
                
                lOcTotalizerUnit.Text = iSonic.Units.VolumeUnitCode;
                lOcFlowRateUnit.Text = iSonic.Units.FlowRateUnitCode;
                lOCCurrentWaterLevel.Text = iSonic.Units.LengthUnitsCode;
            }
            // Tank graphic and tank panel show only in tank mode; the open-channel panel shows
            // otherwise.
            tank1.Visible = iSonic.IsTank;
            panelTank.Visible = iSonic.IsTank;
            panelOpenChannel.Visible = !iSonic.IsTank;
            ReadAndUpdateFault();
        }

        /// <summary>
        /// Four decimals in the current culture's format. For example, 12.3 gives 12.3000. The same
        /// format is used for volume, flow and converted lengths in the progress handler.
        /// </summary>
        private string FormatVolume(double v)
        {
            return v.ToString("0.0000");
        }

        /// <summary>
        /// Three decimals. For example, 1.5 gives 1.500.
        /// </summary>
        private string FormatLength(double v)
        {
            return v.ToString("0.000");
        }

        /// <summary>
        /// Parses the fault register's bytes and shows the summary text: black when faulTool
        /// reports no error, red otherwise.
        /// </summary>
        private void ReadAndUpdateFault()
        {
            var rv = fmToolApp.Controler.ReadRegister(Registers.Fault);
            faulTool.Parse(rv.GetHexValueAsByteArray());
            lStatus.Text = faulTool.ToString();
            if (faulTool.IsWithoutError)
                lStatus.ForeColor = System.Drawing.Color.Black;
            else
                lStatus.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Setzen der sprachabhängigen Controls neu.
        /// </summary>
        public override void SetLocalize(Dorvimex.Globalization.Languages.ILanguage language)
        {
            base.SetLocalize(language);
        }

        #region Events

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshMeterSetup();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            // The formula and maximum level are read before saving so that changes can be detected
            // afterwards.
            FlowMeterController c = fmToolApp.Controler;
            int origFormula = c.ReadOpenChannelMode();
            float origMaxLevel = c.ReadFloat(Registers.iSonicOpenchannelWaterLevelMaximumUserUnits);
            // erst mal alles schreiben....
            tableMeterSetup.SaveAllChanged();
            // Only the table that matches the mode is saved, the same one that RefreshMeterSetup
            // shows.
            if (iSonic.IsTank)
                tableMeterSetupTank.SaveAllChanged();
            else
                tableMeterSetupOpenChannel.SaveAllChanged();

            if (!iSonic.IsTank)
            {
                // dann noch einige spezielle Daten....
                RowItem2 ro = tableMeterSetupOpenChannel.GetRowItemByAddress(Registers.iSonicOpenchannelEquation);
                object o = ((ComboBox)ro.Control).SelectedItem;
                int newOpenChannelMode = ((DORVIMEX.FlowMeter.Devices.EnumTextInfo)o).EnumValue;
                // Device-side follow-up commands run only when the user picked a different
                // formula.
                if (origFormula != newOpenChannelMode)
                {
                    iSonicFormulaType formula = (iSonicFormulaType)newOpenChannelMode;
                    // Constant, Cutthroat, Palmer-Bowlus, V-notch, manhole and Parschall formulas:
                    // the device loads its defaults for the new formula, then saves its
                    // configuration.
                    if (formula == iSonicFormulaType.Constant
                        || formula == iSonicFormulaType.CutthroatFlume
                        || formula == iSonicFormulaType.PalmerBowlusFlume
                        || iSonicFormulaTypeTool.IsVNotchWeir(formula)
                        || iSonicFormulaTypeTool.IsManhole(formula)
                        || iSonicFormulaTypeTool.IsParschall(formula))
                    {
                        c.WriteSystemActionCommand(CommandActionRequest.LoadDefaultValuesForSelectedFormula, true);
                        c.WriteSystemActionCommand(CommandActionRequest.CONFIG_SAVE, true);
                    }
                    else if (formula == iSonicFormulaType.KennisonFlumeMetric
                        || formula == iSonicFormulaType.ContractedRectangularWeir
                        || formula == iSonicFormulaType.AriFlume)
                    {
                        // Kennison, contracted weir and Ari flume formulas also get
                        // FormelAriFlumeFactor written as 0.5 before the defaults are loaded.
                        c.SaveFloat32(Registers.FormelAriFlumeFactor, 0.5);
                        c.WriteSystemActionCommand(CommandActionRequest.LoadDefaultValuesForSelectedFormula, true);
                        c.WriteSystemActionCommand(CommandActionRequest.CONFIG_SAVE, true);
                    }
                    else if (formula == iSonicFormulaType.OpenChannelTable)
                    {
                        // The table formula reads the conversion table synchronously. If any
                        // points arrive, the last point's level and value are copied into the
                        // maximum-level and upper-range registers. For example, a last point of
                        // 2.0 and 150.0 writes 2.0 and 150.0.
                        threadReadCalcTable.ReadAllSync();
                        if (points.Count > 0)
                        {
                            c.SaveFloat32(Registers.iSonicOpenchannelWaterLevelMaximumUserUnits, points[points.Count - 1].WaterLevelUser);
                            c.SaveFloat32(Registers.iSonicOpenChannelUpperRangeUserUnits, points[points.Count - 1].ValueUser);
                        }
                    }
                }
                ro = tableMeterSetupOpenChannel.GetRowItemByAddress(Registers.iSonicOpenchannelWaterLevelMaximumUserUnits);
                // Convert.ToSingle parses with the current culture and throws FormatException on
                // text it cannot parse. The exception leaves this handler before the EEPROM store.
                var newMaxLevel = System.Convert.ToSingle(ro.Control.Text);
                // Boundaries.GetIsInBoundaries with 0.01 decides whether the maximum level moved
                // enough to need a configuration save.
                if (!Boundaries.GetIsInBoundaries(origMaxLevel, newMaxLevel, 0.01))
                {
                    c.WriteSystemActionCommand(CommandActionRequest.CONFIG_SAVE, true);
                }
                // The EEPROM store runs on every open-channel save, whether or not the formula or
                // level changed.
                c.WriteStoreToEeprom();
            }
            // Rereads so the tab shows what the device now holds.
            RefreshMeterSetup();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            RefreshMeasurements();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Writes the changed sensor rows, then rereads the measurements tab.
            tableSensor.SaveAllChanged();
            RefreshMeasurements();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            RefreshInputOutput();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Writes the changed I/O rows, then rereads the same tab.
            tableInputsOutputs.SaveAllChanged();
            RefreshInputOutput();
        }

        private void bRefreshInfo_Click(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        private void bModifyInfo_Click(object sender, EventArgs e)
        {
            // Info/help and label rows are both written before one combined reread.
            tableInfoHelp.SaveAllChanged();
            tableLabels.SaveAllChanged();
            RefreshInfo();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stops the timer and both reader threads first, so a read started for the previous
            // tab cannot keep updating controls.
            timer1.Stop();
            threadReadCalcTable.StopThread();
            threadRead.StopThread();

            if (tabControl1.SelectedTab == tabPageActualValues)
            {
                UpdateActualValuesPage();
                // Auto-refresh resumes only here and follows the check box.
                timer1.Enabled = lAutoRefresh.Checked;
            }
            else if (tabControl1.SelectedTab == tabPageMeterSetup)
            {
                // Setup and I/O tabs read only on their first visit, tracked by IsLoaded. Info and
                // measurements reread on every visit.
                if (!tableMeterSetup.IsLoaded)
                    RefreshMeterSetup();
            }
            else if (tabControl1.SelectedTab == tabPageInputsOutputs)
            {
                if (!tableInputsOutputs.IsLoaded)
                    RefreshInputOutput();
            }
            else if (tabControl1.SelectedTab == tabPageCalculation)
            {
                // The calculation tab loads only in table mode, matching when UpdateBasicInfo adds
                // the tab.
                if (iSonic.OpenChannelType == iSonicFormulaType.OpenChannelTable)
                    UpdateCalculationTab();
            }
            else if (tabControl1.SelectedTab == tabPageInfo)
                RefreshInfo();
            else if (tabControl1.SelectedTab == tabPageMeasurements)
                RefreshMeasurements();
        }

        private void RefreshCommon()
        {
            // Disables all eight tab buttons until DoReadRegistersFinished re-enables them. Then
            // it resets each table for a fresh read and restarts threadRead on the registers of
            // currentUiList, which callers set first.
            buttonRefreshIO.Enabled = false;
            buttonSaveIO.Enabled = false;
            buttonRefresh.Enabled = false;
            buttonModify.Enabled = false;
            bRefreshInfo.Enabled = false;
            bModifyInfo.Enabled = false;
            buttonRefreshMeas.Enabled = false;
            buttonSaveMeas.Enabled = false;
            UpdateBasicInfo();
            foreach (UIParameterGenerator2 item in currentUiList.Items)
            {
                item.PrepareForReadAll();
            }
            // Any running read is stopped before the new register list is handed over.
            threadRead.StopThread();
            threadRead.SetRegisters(currentUiList.GetUsedRegisterValues());
            threadRead.StartThread();
        }

        private void RefreshMeterSetup()
        {
            // Uses the same read sequence as RefreshCommon, but disables only its own two buttons
            // and swaps in the table for the current mode.
            buttonRefresh.Enabled = false;
            buttonModify.Enabled = false;
            
            SetCurrentUIListToMeterSetup();
            UpdateBasicInfo();
            gTank.Visible = iSonic.IsTank;
            gOpenChannel.Visible = !iSonic.IsTank;
            // Index 1 is safe because SetCurrentUIListToMeterSetup has just put two entries in the
            // list.
            if (iSonic.IsTank)
                currentUiList.Items[1] = tableMeterSetupTank;
            else
                currentUiList.Items[1] = tableMeterSetupOpenChannel;
            
            foreach (UIParameterGenerator2 item in currentUiList.Items)
            {
                item.PrepareForReadAll();
            }
            threadRead.StopThread();
            threadRead.SetRegisters(currentUiList.GetUsedRegisterValues());
            threadRead.StartThread();
        }

        private void RefreshInputOutput()
        {
            SetCurrentUIListToInputOutput();
            RefreshCommon();
        }
        private void RefreshInfo()
        {
            SetCurrentUIListToInfo();
            RefreshCommon();
        }

        private void RefreshMeasurements()
        {
            SetCurrentUIListToMeasurements();
            RefreshCommon();
        }
        #endregion Events

        private void buttonRefreshLaguageSelect_Click(object sender, EventArgs e)
        {

        }

        private void buttonSaveLaguageSelect_Click(object sender, EventArgs e)
        {

        }

        private void buttonRefreshCommunication_Click(object sender, EventArgs e)
        {

        }

        private void buttonRefreshAdvanced_Click(object sender, EventArgs e)
        {

        }

        private void buttonSaveAdvanced_Click(object sender, EventArgs e)
        {

        }

        protected override void LogSuccess(string message)
        {
            // Base-form success messages are shown in black in the command-status box.
            tErrors.ForeColor = System.Drawing.Color.Black;
            tErrors.Text = message;
        }

        protected override void LogError(Exception ex)
        {
            // Base-form errors show the exception message in red in the same box.
            tErrors.ForeColor = System.Drawing.Color.Red;
            tErrors.Text = ex.Message;
        }

        private void bCAllTot_Click(object sender, EventArgs e)
        {
            // Sends the start-up, reset and delete commands in that order inside
            // DoSomethingSecure.
            DoSomethingSecure(() =>
            {
                WriteCommand(CommandActionRequest.JumpToStartUp);
                WriteCommand(CommandActionRequest.Reset);
                WriteCommand(CommandActionRequest.DeleteAllRevisons);
            });
        }

        private void bCT1_Click(object sender, EventArgs e)
        {
            DoSomethingSecure(() =>
            {
                // A false result from WriteCommand becomes an exception for DoSomethingSecure to
                // handle.
                if (!WriteCommand(CommandActionRequest.ClearT1))
                    throw new Exception("Command failed.");
            });
        }

        private void buttonRefreshInfoHelp_Click(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        private void buttonSaveInfoHelp_Click(object sender, EventArgs e)
        {
            tableInfoHelp.SaveAllChanged();
        }

        private void buttonRefreshActualValues_Click(object sender, EventArgs e)
        {
            UpdateActualValuesPage();
        }

        private void lAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = lAutoRefresh.Checked;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateActualValuesPage();
        }

        private void iSonic4000SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer and both threads. The null checks cover a close before Initialize
            // has created the threads.
            timer1.Stop();
            if (threadReadCalcTable != null)
                threadReadCalcTable.StopThread();
            if (threadRead != null)
                threadRead.StopThread();
        }

        private void bFillTable_Click(object sender, EventArgs e)
        {
            // Uses the point count from the designer spin box, whose 2 to 256 range keeps
            // FillTable's step divisor at 1 or more.
            FillTable((int)upPointCount.Value);
        }

        /// <summary>
        /// Fills evenly spaced points from zero up to both maxima. For example, 5 points with a
        /// level maximum of 2 and a value maximum of 100 give steps of 0.5 and 25, producing levels
        /// 0, 0.5, 1, 1.5, 2 and values 0 to 100. The steps are summed in float, so the last point
        /// can differ from the maximum by rounding.
        /// </summary>
        private void FillTable(int maxcount)
        {
            points.Clear();
            int numMax = maxcount - 1;
            float waterlevelMaxStep = (float)upMaxWaterLevel.Value / numMax;
            float valueMaxStep = (float)upMaxValue.Value / numMax;
            float waterLevel = 0;
            float volume = 0;
            int number = 0;
            for (int i = 0; i < upPointCount.Value; i++)
            {
                // Point numbers are 1-based. Levels and values are assigned in user units.
                var p = new iSonicConversionTablePoint(iSonic.IsTank, iSonic.Units, number + 1, 0, 0);
                p.WaterLevelUser = waterLevel;
                p.ValueUser = volume;
                points.Add(p);
                waterLevel += waterlevelMaxStep;
                volume += valueMaxStep;
                number++;
            }
            // Rebinding and ResetBindings(false) redraw the grid from the new list.
            iSonicConversionTablePointBindingSource.DataSource = points;
            iSonicConversionTablePointBindingSource.ResetBindings(false);
        }

        private void UpdateCalculationTab()
        {
            // Clears points, then starts the background read. Rows appear as timerTable_Tick
            // copies them, and the buttons return in DoReadCalcTableFinished.
            points.Clear();
            bLoadTable.Enabled = false;
            bSaveTable.Enabled = false;
            // Column 1 is the water level. Column 2 is the value, in volume units for a tank and
            // flow-rate units otherwise.
            gValues.Columns[1].HeaderText = string.Format("{0} [{1}]", Language.Instance.Get("iSonic.Calculation.Table.WaterLevel"), iSonic.Units.LengthUnitsCode);
            if (iSonic.IsTank)
                gValues.Columns[2].HeaderText = string.Format("{0} [{1}]", Language.Instance.Get("iSonic.Calculation.Table.TankValue"), iSonic.Units.VolumeUnitCode);
            else
                gValues.Columns[2].HeaderText = string.Format("{0} [{1}]", Language.Instance.Get("iSonic.Calculation.Table.OpenChannelValue"), iSonic.Units.FlowRateUnitCode);
            progressBarTable.Visible = false;
            // Any running table read is stopped before the list starts filling again.
            threadReadCalcTable.StopThread();
            progressBarTable.Visible = true;
            threadReadCalcTable.StartThread();
            timerTable.Start();
        }

        private void bLoadTable_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateCalculationTab();
            }
            finally
            {
            }
        }

        private void bSaveTable_Click(object sender, EventArgs e)
        {
            // Writes each point's raw WaterLevel and Value, not the user-unit fields, as one float
            // pair per 4-register block starting at 0x0500. This is the layout
            // CreateTableRegisters reads.
            FlowMeterController c = fmToolApp.Controler;
            try
            {
                Cursor = Cursors.WaitCursor;
                ushort address = 0x0500;
                bLoadTable.Enabled = false;
                bSaveTable.Enabled = false;
                for (int i = 0; i < points.Count; i++)
                {
                    c.SaveFloat32Float32(address, new float[] { points[i].WaterLevel, points[i].Value });
                    address += 4;
                }
                // With fewer than 256 points, a NaN pair marks the end. OnCalcTableReadProgress
                // stops at that marker, so a saved 10-point table reads back as 10 points.
                if (points.Count < 256)
                {
                    c.SaveFloat32Float32(address, new float[] { float.NaN, float.NaN });
                }
                // Max Werte zusätzlich an den OpenChannel Wasserstand und Q koppeln...
                if ((iSonic.OpenChannelType == iSonicFormulaType.OpenChannelTable) && points.Count > 0)
                {
                    // Keeps the open-channel maxima in step with the last table point, as
                    // buttonModify_Click does.
                    c.SaveFloat32(Registers.iSonicOpenchannelWaterLevelMaximumUserUnits, points[points.Count - 1].WaterLevelUser);
                    c.SaveFloat32(Registers.iSonicOpenChannelUpperRangeUserUnits, points[points.Count - 1].ValueUser);
                }


                // All the writes above are persisted with one EEPROM store.
                c.WriteStoreToEeprom();
            }
            catch (Exception ex)
            {
                // A write error is only shown. The finally block still restores the buttons and
                // cursor.
                MessageBox.Show("Write error: " + ex.Message);
            }
            finally
            {
                bLoadTable.Enabled = true;
                bSaveTable.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void OnReadCalcTableFinished()
        {
            // Runs on the reader thread. Invoke blocks it until the UI has rebound the grid.
            Invoke(new ReadRegistersThread.OnFinishedDelegate(DoReadCalcTableFinished));
        }

        private void DoReadCalcTableFinished()
        {
            // Stops polling, hides and resets the bar, and binds the complete points list
            // directly.
            timerTable.Stop();
            progressBarTable.Visible = false;
            progressBarTable.Value = 0;
            bLoadTable.Enabled = true;
            bSaveTable.Enabled = true;
            iSonicConversionTablePointBindingSource.DataSource = points;
            iSonicConversionTablePointBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Runs on the reader thread for each block. A NaN in either float ends the read through
        /// isCancel. Otherwise the pair is appended under the points lock and the position is kept
        /// for the progress bar. For example, block number 9 becomes point 10.
        /// </summary>
        private void OnCalcTableReadProgress(int number, int count, RegisterValue r, out bool isCancel)
        {
            // Float32Float32 registers yield a two-element float array: level, then value.
            float[] f = (float[])r.GetValueAsObject();
            if (float.IsNaN(f[0]) || float.IsNaN(f[1]))
            {
                isCancel = true;
            }
            else
            {
                lock (points) points.Add(new iSonicConversionTablePoint(iSonic.IsTank, iSonic.Units, number+1, f[0], f[1]));
                isCancel = false;
                tableNumber = number;
                tableCount = count;
            }
        }
        /// <summary>
        /// Polls every 500 ms and redraws the grid from a copy of the points collected so far, as
        /// the read thread adds to the list meanwhile. The Min keeps Value within Maximum, because
        /// number + 1 can equal count, and the bar could otherwise be set past its end.
        /// </summary>
        private void timerTable_Tick(object sender, EventArgs e)
        {
            progressBarTable.Maximum = tableCount;
            progressBarTable.Value = Math.Min(tableNumber + 1, progressBarTable.Maximum);
            lock (points) iSonicConversionTablePointBindingSource.DataSource = new List<iSonicConversionTablePoint>(points);
            iSonicConversionTablePointBindingSource.ResetBindings(false);
        }

        private void gValues_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because a DataError handler is attached, the grid does not show its default error
            // dialog for bad cell input.
            e.Cancel = false;
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            // Export takes delimiter, separator, header and unit choices from the dialog and
            // writes the current points list.
            var form = new iSonic4000ExportTableForm();
            form.Init(fmToolApp);
            if (form.ShowDialog()== DialogResult.OK)
            {
                var csvExport = new Export.CsvExportIsonicTable(fmToolApp);
                csvExport.Delimeter = form.GetDelimiter();
                csvExport.DecimalSeparator = form.GetDecimalSeparator();
                csvExport.UserUnits = iSonic.Units;
                csvExport.IsAddColumnHeader = form.GetIsAddColHeaders();
                csvExport.IsUseUserUnits = form.GetIsUseUserUnits();
                csvExport.IsTank = iSonic.IsTank;
                csvExport.ExportToFile(form.GetFileName(),points);
            }
        }

        private void OnRegisterReadProgress(int number, int count, RegisterValue r, out bool isCancel)
        {
            // Runs on the reader thread. BeginInvoke queues the update without waiting, and
            // isCancel is always false, so this read never stops early.
            isCancel = false;
            BeginInvoke(new ReadRegistersThread.OnProgressDelegate(DoOnRegisterReadProgress), new object[] { number, count, r, isCancel });
        }

        private void DoOnRegisterReadProgress(int number, int count, RegisterValue r, out bool isCancel)
        {
            // Length registers are converted to user length units, tank volume to user volume
            // units, and the pulse register to user volume per count. Each converted row's label
            // gets the unit code, and all other registers pass through unchanged.
            var address = (Registers)r.Address;

            if (address == Registers.MEAS_Measurement_distance_value_float 
                || address == Registers.Test_03_10
                || address == Registers.Test_0309
                || address == Registers.Test_0311)
            {
                var v = r.GetValueAsFloat();
                var row = tableSensor.GetRowItemByAddress(address);
                // The converted value is stored both as text with four decimals and as the object
                // value, and then spread to every control in the current list.
                float vu = iSonic.Units.LengthMToUser(v);
                r.Value = FormatVolume(vu);
                r.SetObjvalue(vu);
                row.Label.Text = string.Format("{0} [{1}]", Language.Instance.Get(address.ToString()), iSonic.Units.LengthUnitsCode);
                currentUiList.SetValueForAllControls(r);
            }
            else if (address == Registers.iSonicTankCurrentVolumeUserUnits)
            {
                var v = r.GetValueAsFloat();
                var row = tableMeterSetupTank.GetRowItemByAddress(address);
                if (address == Registers.M5000PulsePulsesPerM3)
                    row = tableInputsOutputs.GetRowItemByAddress(address);
                float vu = iSonic.Units.VolumeM3ToUser(v);
                r.Value = FormatVolume(vu);
                r.SetObjvalue(vu);
                row.Label.Text = string.Format("{0} [{1}]", Language.Instance.Get(address.ToString()), iSonic.Units.VolumeUnitCode);
                currentUiList.SetValueForAllControls(r);
            }
            else if (address == Registers.M5000PulsePulsesPerM3)
            {
                var v = r.GetValueAsFloat();
                var row = tableInputsOutputs.GetRowItemByAddress(address);
                // Number of user volume units in one raw unit. For example, if that is 1000 and
                // the register holds 2, dividing gives 0.002, shown as 0.0020.
                float vm3pulse = iSonic.Units.VolumeM3ToUser(1);
                // Test_0514 ist der Wert pro Caount. Ist der Wert im Metern, zeigt man im Menue Liter pro Count.
                float value = v / vm3pulse;
                r.Value = FormatVolume(value);
                r.SetObjvalue(value);
                row.Label.Text = string.Format("{0} [{1}]", Language.Instance.Get(address.ToString()), iSonic.Units.VolumeUnitCode);
                currentUiList.SetValueForAllControls(r);
            }
            else
            {
                currentUiList.SetValueForAllControls(r);
            }
            isCancel = false;
        }

        private void bImport_Click(object sender, EventArgs e)
        {
            var form = new iSonic4000ImportTableForm();
            form.Init(fmToolApp);
            if (form.ShowDialog()== DialogResult.OK)
            {
                // Import uses the dialog's delimiter, separator and unit choice.
                var csvImport = new Export.CsvImportIsonicTable(fmToolApp);
                csvImport.Delimeter = form.GetDelimiter();
                csvImport.DecimalSeparator = form.GetDecimalSeparator();
                csvImport.UserUnits = iSonic.Units;
                csvImport.IsUseUserUnits = form.GetIsUseUserUnits();
                csvImport.IsTank = iSonic.IsTank;
                // Replaces the points list object. Save, export and later reads then use the
                // imported list.
                points = csvImport.ImportFromFile(form.GetFileName());
                iSonicConversionTablePointBindingSource.DataSource = points;
                iSonicConversionTablePointBindingSource.ResetBindings(false);
            }
        }

        private void iSonic4000SettingsForm_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The table code relies on timerTable's 500 ms interval and
        /// upPointCount's 2 to 256 range set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iSonic4000SettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageActualValues = new System.Windows.Forms.TabPage();
            this.lAutoRefresh = new LocalizationControls.Controls.LocCheckBox();
            this.panelOpenChannel = new System.Windows.Forms.Panel();
            this.lOCCurrentWaterLevel = new System.Windows.Forms.Label();
            this.tOCCurrentWaterLevel = new System.Windows.Forms.TextBox();
            this.locLabel6 = new LocalizationControls.Controls.LocLabel();
            this.lOcTotalizerUnit = new System.Windows.Forms.Label();
            this.lOcFlowRateUnit = new System.Windows.Forms.Label();
            this.tOpenChannelTotalizer = new System.Windows.Forms.TextBox();
            this.locLabel3 = new LocalizationControls.Controls.LocLabel();
            this.tOpenChannelFlow = new System.Windows.Forms.TextBox();
            this.locLabel4 = new LocalizationControls.Controls.LocLabel();
            this.panelTank = new System.Windows.Forms.Panel();
            this.lTankCurrentWaterLevel = new System.Windows.Forms.Label();
            this.tTankCurrentWaterLevel = new System.Windows.Forms.TextBox();
            this.locLabel5 = new LocalizationControls.Controls.LocLabel();
            this.lTankUnits2 = new System.Windows.Forms.Label();
            this.lTankUnits1 = new System.Windows.Forms.Label();
            this.tTankCurrentVolume = new System.Windows.Forms.TextBox();
            this.locLabel2 = new LocalizationControls.Controls.LocLabel();
            this.tTankMax = new System.Windows.Forms.TextBox();
            this.locLabel1 = new LocalizationControls.Controls.LocLabel();
            this.lMode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lStatus = new System.Windows.Forms.Label();
            this.tank1 = new Flowmeter.UI.Common.Tank();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPercent = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonRefreshActualValues = new System.Windows.Forms.Button();
            this.tabPageMeterSetup = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gTank = new System.Windows.Forms.GroupBox();
            this.gOpenChannel = new System.Windows.Forms.GroupBox();
            this.gSetup = new System.Windows.Forms.GroupBox();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.tabPageMeasurements = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.gSensor = new System.Windows.Forms.GroupBox();
            this.buttonRefreshMeas = new System.Windows.Forms.Button();
            this.buttonSaveMeas = new System.Windows.Forms.Button();
            this.tabPageInputsOutputs = new System.Windows.Forms.TabPage();
            this.buttonSaveIO = new System.Windows.Forms.Button();
            this.buttonRefreshIO = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.gOutputs = new System.Windows.Forms.GroupBox();
            this.tabPageClearTotals = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tErrors = new System.Windows.Forms.TextBox();
            this.bCT1 = new System.Windows.Forms.Button();
            this.tabPageCalculation = new System.Windows.Forms.TabPage();
            this.panelCalculation = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.upMaxValue = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.upMaxWaterLevel = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.bFillTable = new LocalizationControls.Controls.LocButton();
            this.upPointCount = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gValues = new System.Windows.Forms.DataGridView();
            this.numberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waterLevelDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iSonicConversionTablePointBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bImport = new LocalizationControls.Controls.LocButton();
            this.bExport = new LocalizationControls.Controls.LocButton();
            this.progressBarTable = new System.Windows.Forms.ProgressBar();
            this.bSaveTable = new LocalizationControls.Controls.LocButton();
            this.bLoadTable = new LocalizationControls.Controls.LocButton();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.bRefreshInfo = new System.Windows.Forms.Button();
            this.bModifyInfo = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.gInfo = new System.Windows.Forms.GroupBox();
            this.gLabels = new System.Windows.Forms.GroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerTable = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageActualValues.SuspendLayout();
            this.panelOpenChannel.SuspendLayout();
            this.panelTank.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageMeterSetup.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageMeasurements.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabPageInputsOutputs.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPageClearTotals.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPageCalculation.SuspendLayout();
            this.panelCalculation.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMaxWaterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upPointCount)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSonicConversionTablePointBindingSource)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageActualValues);
            this.tabControl1.Controls.Add(this.tabPageMeterSetup);
            this.tabControl1.Controls.Add(this.tabPageMeasurements);
            this.tabControl1.Controls.Add(this.tabPageInputsOutputs);
            this.tabControl1.Controls.Add(this.tabPageClearTotals);
            this.tabControl1.Controls.Add(this.tabPageCalculation);
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(999, 647);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageActualValues
            // 
            this.tabPageActualValues.Controls.Add(this.lAutoRefresh);
            this.tabPageActualValues.Controls.Add(this.panelOpenChannel);
            this.tabPageActualValues.Controls.Add(this.panelTank);
            this.tabPageActualValues.Controls.Add(this.lMode);
            this.tabPageActualValues.Controls.Add(this.groupBox1);
            this.tabPageActualValues.Controls.Add(this.tank1);
            this.tabPageActualValues.Controls.Add(this.label6);
            this.tabPageActualValues.Controls.Add(this.textBoxPercent);
            this.tabPageActualValues.Controls.Add(this.label5);
            this.tabPageActualValues.Controls.Add(this.buttonRefreshActualValues);
            this.tabPageActualValues.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabPageActualValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageActualValues.Name = "tabPageActualValues";
            this.tabPageActualValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActualValues.Size = new System.Drawing.Size(991, 621);
            this.tabPageActualValues.TabIndex = 8;
            this.tabPageActualValues.Text = "Actual values";
            this.tabPageActualValues.UseVisualStyleBackColor = true;
            // 
            // lAutoRefresh
            // 
            this.lAutoRefresh.AutoSize = true;
            this.lAutoRefresh.LanguageKey = "iSonic.Actual.AutoRefresh";
            this.lAutoRefresh.Location = new System.Drawing.Point(660, 127);
            this.lAutoRefresh.Name = "lAutoRefresh";
            this.lAutoRefresh.Size = new System.Drawing.Size(124, 23);
            this.lAutoRefresh.TabIndex = 56;
            this.lAutoRefresh.Text = "AutoRefresh";
            this.lAutoRefresh.UseVisualStyleBackColor = true;
            this.lAutoRefresh.CheckedChanged += new System.EventHandler(this.lAutoRefresh_CheckedChanged);
            // 
            // panelOpenChannel
            // 
            this.panelOpenChannel.Controls.Add(this.lOCCurrentWaterLevel);
            this.panelOpenChannel.Controls.Add(this.tOCCurrentWaterLevel);
            this.panelOpenChannel.Controls.Add(this.locLabel6);
            this.panelOpenChannel.Controls.Add(this.lOcTotalizerUnit);
            this.panelOpenChannel.Controls.Add(this.lOcFlowRateUnit);
            this.panelOpenChannel.Controls.Add(this.tOpenChannelTotalizer);
            this.panelOpenChannel.Controls.Add(this.locLabel3);
            this.panelOpenChannel.Controls.Add(this.tOpenChannelFlow);
            this.panelOpenChannel.Controls.Add(this.locLabel4);
            this.panelOpenChannel.Location = new System.Drawing.Point(519, 380);
            this.panelOpenChannel.Name = "panelOpenChannel";
            this.panelOpenChannel.Size = new System.Drawing.Size(464, 235);
            this.panelOpenChannel.TabIndex = 55;
            // 
            // lOCCurrentWaterLevel
            // 
            this.lOCCurrentWaterLevel.AutoSize = true;
            this.lOCCurrentWaterLevel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOCCurrentWaterLevel.Location = new System.Drawing.Point(289, 187);
            this.lOCCurrentWaterLevel.Name = "lOCCurrentWaterLevel";
            this.lOCCurrentWaterLevel.Size = new System.Drawing.Size(21, 16);
            this.lOCCurrentWaterLevel.TabIndex = 56;
            this.lOCCurrentWaterLevel.Text = "M";
            // 
            // tOCCurrentWaterLevel
            // 
            this.tOCCurrentWaterLevel.Location = new System.Drawing.Point(20, 184);
            this.tOCCurrentWaterLevel.Name = "tOCCurrentWaterLevel";
            this.tOCCurrentWaterLevel.ReadOnly = true;
            this.tOCCurrentWaterLevel.Size = new System.Drawing.Size(263, 26);
            this.tOCCurrentWaterLevel.TabIndex = 55;
            // 
            // locLabel6
            // 
            this.locLabel6.AutoSize = true;
            this.locLabel6.LanguageKey = "iSonic.CurrentWaterLevel";
            this.locLabel6.Location = new System.Drawing.Point(16, 159);
            this.locLabel6.Name = "locLabel6";
            this.locLabel6.Size = new System.Drawing.Size(151, 19);
            this.locLabel6.TabIndex = 54;
            this.locLabel6.Text = "CurrentWaterLevel";
            // 
            // lOcTotalizerUnit
            // 
            this.lOcTotalizerUnit.AutoSize = true;
            this.lOcTotalizerUnit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOcTotalizerUnit.Location = new System.Drawing.Point(289, 114);
            this.lOcTotalizerUnit.Name = "lOcTotalizerUnit";
            this.lOcTotalizerUnit.Size = new System.Drawing.Size(26, 16);
            this.lOcTotalizerUnit.TabIndex = 50;
            this.lOcTotalizerUnit.Text = "M³";
            // 
            // lOcFlowRateUnit
            // 
            this.lOcFlowRateUnit.AutoSize = true;
            this.lOcFlowRateUnit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOcFlowRateUnit.Location = new System.Drawing.Point(289, 46);
            this.lOcFlowRateUnit.Name = "lOcFlowRateUnit";
            this.lOcFlowRateUnit.Size = new System.Drawing.Size(26, 16);
            this.lOcFlowRateUnit.TabIndex = 49;
            this.lOcFlowRateUnit.Text = "M³";
            // 
            // tOpenChannelTotalizer
            // 
            this.tOpenChannelTotalizer.Location = new System.Drawing.Point(20, 111);
            this.tOpenChannelTotalizer.Name = "tOpenChannelTotalizer";
            this.tOpenChannelTotalizer.ReadOnly = true;
            this.tOpenChannelTotalizer.Size = new System.Drawing.Size(263, 26);
            this.tOpenChannelTotalizer.TabIndex = 48;
            // 
            // locLabel3
            // 
            this.locLabel3.AutoSize = true;
            this.locLabel3.LanguageKey = "iSonic.OpenChannel.Totalizer";
            this.locLabel3.Location = new System.Drawing.Point(16, 86);
            this.locLabel3.Name = "locLabel3";
            this.locLabel3.Size = new System.Drawing.Size(74, 19);
            this.locLabel3.TabIndex = 47;
            this.locLabel3.Text = "Totalizer";
            // 
            // tOpenChannelFlow
            // 
            this.tOpenChannelFlow.Location = new System.Drawing.Point(20, 43);
            this.tOpenChannelFlow.Name = "tOpenChannelFlow";
            this.tOpenChannelFlow.ReadOnly = true;
            this.tOpenChannelFlow.Size = new System.Drawing.Size(263, 26);
            this.tOpenChannelFlow.TabIndex = 46;
            // 
            // locLabel4
            // 
            this.locLabel4.AutoSize = true;
            this.locLabel4.LanguageKey = "iSonic.OpenChannel.FlowRate";
            this.locLabel4.Location = new System.Drawing.Point(16, 18);
            this.locLabel4.Name = "locLabel4";
            this.locLabel4.Size = new System.Drawing.Size(81, 19);
            this.locLabel4.TabIndex = 45;
            this.locLabel4.Text = "FlowRate";
            // 
            // panelTank
            // 
            this.panelTank.Controls.Add(this.lTankCurrentWaterLevel);
            this.panelTank.Controls.Add(this.tTankCurrentWaterLevel);
            this.panelTank.Controls.Add(this.locLabel5);
            this.panelTank.Controls.Add(this.lTankUnits2);
            this.panelTank.Controls.Add(this.lTankUnits1);
            this.panelTank.Controls.Add(this.tTankCurrentVolume);
            this.panelTank.Controls.Add(this.locLabel2);
            this.panelTank.Controls.Add(this.tTankMax);
            this.panelTank.Controls.Add(this.locLabel1);
            this.panelTank.Location = new System.Drawing.Point(190, 61);
            this.panelTank.Name = "panelTank";
            this.panelTank.Size = new System.Drawing.Size(464, 234);
            this.panelTank.TabIndex = 54;
            // 
            // lTankCurrentWaterLevel
            // 
            this.lTankCurrentWaterLevel.AutoSize = true;
            this.lTankCurrentWaterLevel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lTankCurrentWaterLevel.Location = new System.Drawing.Point(289, 182);
            this.lTankCurrentWaterLevel.Name = "lTankCurrentWaterLevel";
            this.lTankCurrentWaterLevel.Size = new System.Drawing.Size(21, 16);
            this.lTankCurrentWaterLevel.TabIndex = 53;
            this.lTankCurrentWaterLevel.Text = "M";
            // 
            // tTankCurrentWaterLevel
            // 
            this.tTankCurrentWaterLevel.Location = new System.Drawing.Point(20, 179);
            this.tTankCurrentWaterLevel.Name = "tTankCurrentWaterLevel";
            this.tTankCurrentWaterLevel.ReadOnly = true;
            this.tTankCurrentWaterLevel.Size = new System.Drawing.Size(263, 26);
            this.tTankCurrentWaterLevel.TabIndex = 52;
            // 
            // locLabel5
            // 
            this.locLabel5.AutoSize = true;
            this.locLabel5.LanguageKey = "iSonic.CurrentWaterLevel";
            this.locLabel5.Location = new System.Drawing.Point(16, 154);
            this.locLabel5.Name = "locLabel5";
            this.locLabel5.Size = new System.Drawing.Size(151, 19);
            this.locLabel5.TabIndex = 51;
            this.locLabel5.Text = "CurrentWaterLevel";
            // 
            // lTankUnits2
            // 
            this.lTankUnits2.AutoSize = true;
            this.lTankUnits2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lTankUnits2.Location = new System.Drawing.Point(289, 114);
            this.lTankUnits2.Name = "lTankUnits2";
            this.lTankUnits2.Size = new System.Drawing.Size(26, 16);
            this.lTankUnits2.TabIndex = 50;
            this.lTankUnits2.Text = "M³";
            // 
            // lTankUnits1
            // 
            this.lTankUnits1.AutoSize = true;
            this.lTankUnits1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lTankUnits1.Location = new System.Drawing.Point(289, 46);
            this.lTankUnits1.Name = "lTankUnits1";
            this.lTankUnits1.Size = new System.Drawing.Size(26, 16);
            this.lTankUnits1.TabIndex = 49;
            this.lTankUnits1.Text = "M³";
            // 
            // tTankCurrentVolume
            // 
            this.tTankCurrentVolume.Location = new System.Drawing.Point(20, 111);
            this.tTankCurrentVolume.Name = "tTankCurrentVolume";
            this.tTankCurrentVolume.ReadOnly = true;
            this.tTankCurrentVolume.Size = new System.Drawing.Size(263, 26);
            this.tTankCurrentVolume.TabIndex = 48;
            // 
            // locLabel2
            // 
            this.locLabel2.AutoSize = true;
            this.locLabel2.LanguageKey = "iSonic.Tank.CurrentVolume";
            this.locLabel2.Location = new System.Drawing.Point(16, 86);
            this.locLabel2.Name = "locLabel2";
            this.locLabel2.Size = new System.Drawing.Size(124, 19);
            this.locLabel2.TabIndex = 47;
            this.locLabel2.Text = "CurrentVolume";
            // 
            // tTankMax
            // 
            this.tTankMax.Location = new System.Drawing.Point(20, 43);
            this.tTankMax.Name = "tTankMax";
            this.tTankMax.ReadOnly = true;
            this.tTankMax.Size = new System.Drawing.Size(263, 26);
            this.tTankMax.TabIndex = 46;
            // 
            // locLabel1
            // 
            this.locLabel1.AutoSize = true;
            this.locLabel1.LanguageKey = "iSonic.Tank.MaximumVolume";
            this.locLabel1.Location = new System.Drawing.Point(16, 18);
            this.locLabel1.Name = "locLabel1";
            this.locLabel1.Size = new System.Drawing.Size(139, 19);
            this.locLabel1.TabIndex = 45;
            this.locLabel1.Text = "MaximumVolume";
            // 
            // lMode
            // 
            this.lMode.AutoSize = true;
            this.lMode.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lMode.Location = new System.Drawing.Point(33, 23);
            this.lMode.Name = "lMode";
            this.lMode.Size = new System.Drawing.Size(62, 22);
            this.lMode.TabIndex = 53;
            this.lMode.Text = "Mode";
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.lStatus);
            this.groupBox1.Location = new System.Drawing.Point(210, 319);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 72);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status";
            // 
            // lStatus
            // 
            this.lStatus.AutoSize = true;
            this.lStatus.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lStatus.Location = new System.Drawing.Point(15, 34);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(67, 16);
            this.lStatus.TabIndex = 50;
            this.lStatus.Text = "No error";
            // 
            // tank1
            // 
            this.tank1.BackColor = System.Drawing.Color.Transparent;
            this.tank1.BorderColor = System.Drawing.Color.Black;
            this.tank1.EllipseHeight = 43;
            this.tank1.Location = new System.Drawing.Point(37, 79);
            this.tank1.Maximum = 100D;
            this.tank1.Name = "tank1";
            this.tank1.PenSize = 2;
            this.tank1.Size = new System.Drawing.Size(143, 172);
            this.tank1.TabIndex = 44;
            this.tank1.Text = "tank1";
            this.tank1.Value = 30D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(749, 627);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 19);
            this.label6.TabIndex = 43;
            this.label6.Text = "%";
            this.label6.Visible = false;
            // 
            // textBoxPercent
            // 
            this.textBoxPercent.Location = new System.Drawing.Point(480, 623);
            this.textBoxPercent.Name = "textBoxPercent";
            this.textBoxPercent.ReadOnly = true;
            this.textBoxPercent.Size = new System.Drawing.Size(263, 26);
            this.textBoxPercent.TabIndex = 42;
            this.textBoxPercent.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(357, 626);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 19);
            this.label5.TabIndex = 41;
            this.label5.Text = "Percent";
            this.label5.Visible = false;
            // 
            // buttonRefreshActualValues
            // 
            this.buttonRefreshActualValues.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshActualValues.Location = new System.Drawing.Point(660, 23);
            this.buttonRefreshActualValues.Name = "buttonRefreshActualValues";
            this.buttonRefreshActualValues.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshActualValues.TabIndex = 19;
            this.buttonRefreshActualValues.Text = "Refresh";
            this.buttonRefreshActualValues.UseVisualStyleBackColor = true;
            this.buttonRefreshActualValues.Click += new System.EventHandler(this.buttonRefreshActualValues_Click);
            // 
            // tabPageMeterSetup
            // 
            this.tabPageMeterSetup.Controls.Add(this.panel1);
            this.tabPageMeterSetup.Controls.Add(this.buttonModify);
            this.tabPageMeterSetup.Controls.Add(this.buttonRefresh);
            this.tabPageMeterSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeterSetup.Name = "tabPageMeterSetup";
            this.tabPageMeterSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeterSetup.Size = new System.Drawing.Size(991, 621);
            this.tabPageMeterSetup.TabIndex = 0;
            this.tabPageMeterSetup.Text = "Meter Setup";
            this.tabPageMeterSetup.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gTank);
            this.panel1.Controls.Add(this.gOpenChannel);
            this.panel1.Controls.Add(this.gSetup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.panel1.Size = new System.Drawing.Size(622, 615);
            this.panel1.TabIndex = 23;
            // 
            // gTank
            // 
            this.gTank.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gTank.Dock = System.Windows.Forms.DockStyle.Top;
            this.gTank.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gTank.Location = new System.Drawing.Point(0, 307);
            this.gTank.Name = "gTank";
            this.gTank.Size = new System.Drawing.Size(617, 56);
            this.gTank.TabIndex = 23;
            this.gTank.TabStop = false;
            this.gTank.Text = "Tank";
            // 
            // gOpenChannel
            // 
            this.gOpenChannel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gOpenChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gOpenChannel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gOpenChannel.Location = new System.Drawing.Point(0, 251);
            this.gOpenChannel.Name = "gOpenChannel";
            this.gOpenChannel.Size = new System.Drawing.Size(617, 56);
            this.gOpenChannel.TabIndex = 24;
            this.gOpenChannel.TabStop = false;
            this.gOpenChannel.Text = "Open Channel";
            // 
            // gSetup
            // 
            this.gSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.gSetup.Font = new System.Drawing.Font("Arial", 10F);
            this.gSetup.Location = new System.Drawing.Point(0, 0);
            this.gSetup.Name = "gSetup";
            this.gSetup.Size = new System.Drawing.Size(617, 251);
            this.gSetup.TabIndex = 20;
            this.gSetup.TabStop = false;
            this.gSetup.Text = "Common";
            // 
            // buttonModify
            // 
            this.buttonModify.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonModify.Location = new System.Drawing.Point(652, 106);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(110, 65);
            this.buttonModify.TabIndex = 19;
            this.buttonModify.Text = "Modify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefresh.Location = new System.Drawing.Point(652, 35);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(110, 65);
            this.buttonRefresh.TabIndex = 18;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // tabPageMeasurements
            // 
            this.tabPageMeasurements.Controls.Add(this.panel8);
            this.tabPageMeasurements.Controls.Add(this.buttonRefreshMeas);
            this.tabPageMeasurements.Controls.Add(this.buttonSaveMeas);
            this.tabPageMeasurements.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasurements.Name = "tabPageMeasurements";
            this.tabPageMeasurements.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasurements.Size = new System.Drawing.Size(991, 621);
            this.tabPageMeasurements.TabIndex = 1;
            this.tabPageMeasurements.Text = "Measurements";
            this.tabPageMeasurements.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.gSensor);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(3, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(617, 615);
            this.panel8.TabIndex = 25;
            // 
            // gSensor
            // 
            this.gSensor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gSensor.Dock = System.Windows.Forms.DockStyle.Top;
            this.gSensor.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gSensor.Location = new System.Drawing.Point(0, 0);
            this.gSensor.Name = "gSensor";
            this.gSensor.Size = new System.Drawing.Size(617, 56);
            this.gSensor.TabIndex = 26;
            this.gSensor.TabStop = false;
            this.gSensor.Text = "Sensor";
            // 
            // buttonRefreshMeas
            // 
            this.buttonRefreshMeas.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshMeas.Location = new System.Drawing.Point(754, 51);
            this.buttonRefreshMeas.Name = "buttonRefreshMeas";
            this.buttonRefreshMeas.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshMeas.TabIndex = 20;
            this.buttonRefreshMeas.Text = "Refresh";
            this.buttonRefreshMeas.UseVisualStyleBackColor = true;
            this.buttonRefreshMeas.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonSaveMeas
            // 
            this.buttonSaveMeas.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveMeas.Location = new System.Drawing.Point(754, 122);
            this.buttonSaveMeas.Name = "buttonSaveMeas";
            this.buttonSaveMeas.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveMeas.TabIndex = 21;
            this.buttonSaveMeas.Text = "Modify";
            this.buttonSaveMeas.UseVisualStyleBackColor = true;
            this.buttonSaveMeas.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPageInputsOutputs
            // 
            this.tabPageInputsOutputs.AutoScroll = true;
            this.tabPageInputsOutputs.Controls.Add(this.buttonSaveIO);
            this.tabPageInputsOutputs.Controls.Add(this.buttonRefreshIO);
            this.tabPageInputsOutputs.Controls.Add(this.panel6);
            this.tabPageInputsOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputsOutputs.Name = "tabPageInputsOutputs";
            this.tabPageInputsOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInputsOutputs.Size = new System.Drawing.Size(991, 621);
            this.tabPageInputsOutputs.TabIndex = 2;
            this.tabPageInputsOutputs.Text = "Inputs/Outputs";
            this.tabPageInputsOutputs.UseVisualStyleBackColor = true;
            // 
            // buttonSaveIO
            // 
            this.buttonSaveIO.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveIO.Location = new System.Drawing.Point(560, 130);
            this.buttonSaveIO.Name = "buttonSaveIO";
            this.buttonSaveIO.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveIO.TabIndex = 23;
            this.buttonSaveIO.Text = "Modify";
            this.buttonSaveIO.UseVisualStyleBackColor = true;
            this.buttonSaveIO.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonRefreshIO
            // 
            this.buttonRefreshIO.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshIO.Location = new System.Drawing.Point(560, 30);
            this.buttonRefreshIO.Name = "buttonRefreshIO";
            this.buttonRefreshIO.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshIO.TabIndex = 22;
            this.buttonRefreshIO.Text = "Refresh";
            this.buttonRefreshIO.UseVisualStyleBackColor = true;
            this.buttonRefreshIO.Click += new System.EventHandler(this.button4_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.gOutputs);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(617, 615);
            this.panel6.TabIndex = 24;
            // 
            // gOutputs
            // 
            this.gOutputs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gOutputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.gOutputs.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gOutputs.Location = new System.Drawing.Point(0, 0);
            this.gOutputs.Name = "gOutputs";
            this.gOutputs.Size = new System.Drawing.Size(617, 182);
            this.gOutputs.TabIndex = 27;
            this.gOutputs.TabStop = false;
            this.gOutputs.Text = "Outputs";
            // 
            // tabPageClearTotals
            // 
            this.tabPageClearTotals.Controls.Add(this.groupBox5);
            this.tabPageClearTotals.Controls.Add(this.bCT1);
            this.tabPageClearTotals.Location = new System.Drawing.Point(4, 22);
            this.tabPageClearTotals.Name = "tabPageClearTotals";
            this.tabPageClearTotals.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageClearTotals.Size = new System.Drawing.Size(991, 621);
            this.tabPageClearTotals.TabIndex = 3;
            this.tabPageClearTotals.Text = "Clear Totals";
            this.tabPageClearTotals.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tErrors);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox5.Location = new System.Drawing.Point(6, 339);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(404, 114);
            this.groupBox5.TabIndex = 21;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Command Status";
            // 
            // tErrors
            // 
            this.tErrors.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tErrors.ForeColor = System.Drawing.Color.Red;
            this.tErrors.Location = new System.Drawing.Point(13, 26);
            this.tErrors.Multiline = true;
            this.tErrors.Name = "tErrors";
            this.tErrors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tErrors.Size = new System.Drawing.Size(381, 77);
            this.tErrors.TabIndex = 15;
            this.tErrors.Tag = "0xCF";
            // 
            // bCT1
            // 
            this.bCT1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCT1.Location = new System.Drawing.Point(6, 6);
            this.bCT1.Name = "bCT1";
            this.bCT1.Size = new System.Drawing.Size(110, 42);
            this.bCT1.TabIndex = 16;
            this.bCT1.Text = "Clear\r\nT1";
            this.bCT1.UseVisualStyleBackColor = true;
            this.bCT1.Click += new System.EventHandler(this.bCT1_Click);
            // 
            // tabPageCalculation
            // 
            this.tabPageCalculation.Controls.Add(this.panelCalculation);
            this.tabPageCalculation.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalculation.Name = "tabPageCalculation";
            this.tabPageCalculation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCalculation.Size = new System.Drawing.Size(991, 621);
            this.tabPageCalculation.TabIndex = 9;
            this.tabPageCalculation.Text = "Calculation Table";
            this.tabPageCalculation.UseVisualStyleBackColor = true;
            // 
            // panelCalculation
            // 
            this.panelCalculation.Controls.Add(this.panel5);
            this.panelCalculation.Controls.Add(this.panel3);
            this.panelCalculation.Controls.Add(this.panel2);
            this.panelCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCalculation.Location = new System.Drawing.Point(3, 3);
            this.panelCalculation.Name = "panelCalculation";
            this.panelCalculation.Size = new System.Drawing.Size(985, 615);
            this.panelCalculation.TabIndex = 11;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBox2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(334, 64);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(651, 551);
            this.panel5.TabIndex = 10;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.upMaxValue);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.upMaxWaterLevel);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.bFillTable);
            this.groupBox2.Controls.Add(this.upPointCount);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(19, 33);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 157);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Linear Generator";
            // 
            // upMaxValue
            // 
            this.upMaxValue.DecimalPlaces = 2;
            this.upMaxValue.Location = new System.Drawing.Point(161, 77);
            this.upMaxValue.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.upMaxValue.Name = "upMaxValue";
            this.upMaxValue.Size = new System.Drawing.Size(61, 20);
            this.upMaxValue.TabIndex = 9;
            this.upMaxValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(21, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(116, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Flow/Volume Maximum";
            // 
            // upMaxWaterLevel
            // 
            this.upMaxWaterLevel.DecimalPlaces = 4;
            this.upMaxWaterLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.upMaxWaterLevel.Location = new System.Drawing.Point(161, 47);
            this.upMaxWaterLevel.Name = "upMaxWaterLevel";
            this.upMaxWaterLevel.Size = new System.Drawing.Size(61, 20);
            this.upMaxWaterLevel.TabIndex = 7;
            this.upMaxWaterLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Water Level Maximum";
            // 
            // bFillTable
            // 
            this.bFillTable.LanguageKey = "iSonic.Calculation.FillTable";
            this.bFillTable.Location = new System.Drawing.Point(24, 115);
            this.bFillTable.Name = "bFillTable";
            this.bFillTable.Size = new System.Drawing.Size(109, 23);
            this.bFillTable.TabIndex = 5;
            this.bFillTable.Text = "FillTable";
            this.bFillTable.UseVisualStyleBackColor = true;
            this.bFillTable.Click += new System.EventHandler(this.bFillTable_Click);
            // 
            // upPointCount
            // 
            this.upPointCount.Location = new System.Drawing.Point(161, 17);
            this.upPointCount.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.upPointCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.upPointCount.Name = "upPointCount";
            this.upPointCount.Size = new System.Drawing.Size(61, 20);
            this.upPointCount.TabIndex = 4;
            this.upPointCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Number of points";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gValues);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 64);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(334, 551);
            this.panel3.TabIndex = 2;
            // 
            // gValues
            // 
            this.gValues.AutoGenerateColumns = false;
            this.gValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberDataGridViewTextBoxColumn,
            this.waterLevelDataGridViewTextBoxColumn,
            this.valueDataGridViewTextBoxColumn});
            this.gValues.DataSource = this.iSonicConversionTablePointBindingSource;
            this.gValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gValues.Location = new System.Drawing.Point(0, 33);
            this.gValues.Name = "gValues";
            this.gValues.Size = new System.Drawing.Size(334, 518);
            this.gValues.TabIndex = 1;
            this.gValues.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gValues_DataError);
            // 
            // numberDataGridViewTextBoxColumn
            // 
            this.numberDataGridViewTextBoxColumn.DataPropertyName = "Number";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.numberDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.numberDataGridViewTextBoxColumn.Frozen = true;
            this.numberDataGridViewTextBoxColumn.HeaderText = "Number";
            this.numberDataGridViewTextBoxColumn.Name = "numberDataGridViewTextBoxColumn";
            this.numberDataGridViewTextBoxColumn.ReadOnly = true;
            this.numberDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.numberDataGridViewTextBoxColumn.Width = 50;
            // 
            // waterLevelDataGridViewTextBoxColumn
            // 
            this.waterLevelDataGridViewTextBoxColumn.DataPropertyName = "WaterLevelUser";
            dataGridViewCellStyle2.Format = "N4";
            dataGridViewCellStyle2.NullValue = null;
            this.waterLevelDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.waterLevelDataGridViewTextBoxColumn.HeaderText = "WaterLevel [m]";
            this.waterLevelDataGridViewTextBoxColumn.Name = "waterLevelDataGridViewTextBoxColumn";
            this.waterLevelDataGridViewTextBoxColumn.Width = 110;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "ValueUser";
            dataGridViewCellStyle3.Format = "N4";
            this.valueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            // 
            // iSonicConversionTablePointBindingSource
            // 
            this.iSonicConversionTablePointBindingSource.DataSource = typeof(FlowMeter.Entities.iSonicConversionTablePoint);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label7);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(334, 33);
            this.panel4.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 20);
            this.label7.TabIndex = 0;
            this.label7.Text = "Calculation Table";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bImport);
            this.panel2.Controls.Add(this.bExport);
            this.panel2.Controls.Add(this.progressBarTable);
            this.panel2.Controls.Add(this.bSaveTable);
            this.panel2.Controls.Add(this.bLoadTable);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(985, 64);
            this.panel2.TabIndex = 1;
            // 
            // bImport
            // 
            this.bImport.LanguageKey = "iSonic.Calculation.ImportTable";
            this.bImport.Location = new System.Drawing.Point(353, 19);
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(117, 23);
            this.bImport.TabIndex = 4;
            this.bImport.Text = "ImportTable";
            this.bImport.UseVisualStyleBackColor = true;
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // bExport
            // 
            this.bExport.LanguageKey = "iSonic.Calculation.ExportTable";
            this.bExport.Location = new System.Drawing.Point(476, 19);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(117, 23);
            this.bExport.TabIndex = 3;
            this.bExport.Text = "ExportTable";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // progressBarTable
            // 
            this.progressBarTable.Location = new System.Drawing.Point(19, 47);
            this.progressBarTable.Name = "progressBarTable";
            this.progressBarTable.Size = new System.Drawing.Size(240, 11);
            this.progressBarTable.TabIndex = 2;
            this.progressBarTable.Visible = false;
            // 
            // bSaveTable
            // 
            this.bSaveTable.LanguageKey = "iSonic.Calculation.SaveTable";
            this.bSaveTable.Location = new System.Drawing.Point(142, 19);
            this.bSaveTable.Name = "bSaveTable";
            this.bSaveTable.Size = new System.Drawing.Size(117, 23);
            this.bSaveTable.TabIndex = 1;
            this.bSaveTable.Text = "SaveTable";
            this.bSaveTable.UseVisualStyleBackColor = true;
            this.bSaveTable.Click += new System.EventHandler(this.bSaveTable_Click);
            // 
            // bLoadTable
            // 
            this.bLoadTable.LanguageKey = "iSonic.Calculation.ReloadTable";
            this.bLoadTable.Location = new System.Drawing.Point(19, 19);
            this.bLoadTable.Name = "bLoadTable";
            this.bLoadTable.Size = new System.Drawing.Size(117, 23);
            this.bLoadTable.TabIndex = 0;
            this.bLoadTable.Text = "ReloadTable";
            this.bLoadTable.UseVisualStyleBackColor = true;
            this.bLoadTable.Click += new System.EventHandler(this.bLoadTable_Click);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.bRefreshInfo);
            this.tabPageInfo.Controls.Add(this.bModifyInfo);
            this.tabPageInfo.Controls.Add(this.panel7);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfo.Size = new System.Drawing.Size(991, 621);
            this.tabPageInfo.TabIndex = 10;
            this.tabPageInfo.Text = "Display & Info";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // bRefreshInfo
            // 
            this.bRefreshInfo.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bRefreshInfo.Location = new System.Drawing.Point(616, 16);
            this.bRefreshInfo.Name = "bRefreshInfo";
            this.bRefreshInfo.Size = new System.Drawing.Size(110, 65);
            this.bRefreshInfo.TabIndex = 26;
            this.bRefreshInfo.Text = "Refresh";
            this.bRefreshInfo.UseVisualStyleBackColor = true;
            this.bRefreshInfo.Click += new System.EventHandler(this.bRefreshInfo_Click);
            // 
            // bModifyInfo
            // 
            this.bModifyInfo.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bModifyInfo.Location = new System.Drawing.Point(616, 87);
            this.bModifyInfo.Name = "bModifyInfo";
            this.bModifyInfo.Size = new System.Drawing.Size(110, 65);
            this.bModifyInfo.TabIndex = 27;
            this.bModifyInfo.Text = "Modify";
            this.bModifyInfo.UseVisualStyleBackColor = true;
            this.bModifyInfo.Click += new System.EventHandler(this.bModifyInfo_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.gInfo);
            this.panel7.Controls.Add(this.gLabels);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(617, 615);
            this.panel7.TabIndex = 25;
            // 
            // gInfo
            // 
            this.gInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.gInfo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gInfo.Location = new System.Drawing.Point(0, 154);
            this.gInfo.Name = "gInfo";
            this.gInfo.Size = new System.Drawing.Size(617, 91);
            this.gInfo.TabIndex = 27;
            this.gInfo.TabStop = false;
            this.gInfo.Text = "Info";
            // 
            // gLabels
            // 
            this.gLabels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gLabels.Dock = System.Windows.Forms.DockStyle.Top;
            this.gLabels.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gLabels.Location = new System.Drawing.Point(0, 0);
            this.gLabels.Name = "gLabels";
            this.gLabels.Size = new System.Drawing.Size(617, 154);
            this.gLabels.TabIndex = 26;
            this.gLabels.TabStop = false;
            this.gLabels.Text = "Display";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerTable
            // 
            this.timerTable.Interval = 500;
            this.timerTable.Tick += new System.EventHandler(this.timerTable_Tick);
            // 
            // iSonic4000SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(999, 669);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "iSonic4000SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "iSonic4000";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iSonic4000SettingsForm_FormClosing);
            this.Load += new System.EventHandler(this.iSonic4000SettingsForm_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPageActualValues.ResumeLayout(false);
            this.tabPageActualValues.PerformLayout();
            this.panelOpenChannel.ResumeLayout(false);
            this.panelOpenChannel.PerformLayout();
            this.panelTank.ResumeLayout(false);
            this.panelTank.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageMeterSetup.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageMeasurements.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tabPageInputsOutputs.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tabPageClearTotals.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPageCalculation.ResumeLayout(false);
            this.panelCalculation.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMaxWaterLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upPointCount)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iSonicConversionTablePointBindingSource)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMeterSetup;
        private System.Windows.Forms.TabPage tabPageMeasurements;
        private System.Windows.Forms.TabPage tabPageInputsOutputs;
        private System.Windows.Forms.TabPage tabPageClearTotals;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonSaveMeas;
        private System.Windows.Forms.Button buttonRefreshMeas;
        private System.Windows.Forms.Button buttonSaveIO;
        private System.Windows.Forms.Button buttonRefreshIO;
        private System.Windows.Forms.Button bCT1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tErrors;
        private System.Windows.Forms.TabPage tabPageActualValues;
        private System.Windows.Forms.Button buttonRefreshActualValues;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxPercent;
        private System.Windows.Forms.Label label5;
        private Flowmeter.UI.Common.Tank tank1;
        private System.Windows.Forms.TextBox tTankCurrentVolume;
        private LocalizationControls.Controls.LocLabel locLabel2;
        private System.Windows.Forms.TextBox tTankMax;
        private LocalizationControls.Controls.LocLabel locLabel1;
        private System.Windows.Forms.Label lTankUnits2;
        private System.Windows.Forms.Label lTankUnits1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.GroupBox gSetup;
        private System.Windows.Forms.Label lMode;
        private System.Windows.Forms.Panel panelTank;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelOpenChannel;
        private System.Windows.Forms.Label lOcTotalizerUnit;
        private System.Windows.Forms.Label lOcFlowRateUnit;
        private System.Windows.Forms.TextBox tOpenChannelTotalizer;
        private LocalizationControls.Controls.LocLabel locLabel3;
        private System.Windows.Forms.TextBox tOpenChannelFlow;
        private LocalizationControls.Controls.LocLabel locLabel4;
        private System.Windows.Forms.GroupBox gTank;
        private System.Windows.Forms.GroupBox gOpenChannel;
        private LocalizationControls.Controls.LocCheckBox lAutoRefresh;
        /// <summary>
        /// Ticks UpdateActualValuesPage at the 2000 ms interval set in the constructor.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPageCalculation;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Bound to points through the binding source. Columns 1 and 2 get unit headers in
        /// UpdateCalculationTab.
        /// </summary>
        private System.Windows.Forms.DataGridView gValues;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown upPointCount;
        private System.Windows.Forms.Label label8;
        private LocalizationControls.Controls.LocButton bFillTable;
        private System.Windows.Forms.NumericUpDown upMaxWaterLevel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown upMaxValue;
        private System.Windows.Forms.Label label10;
        private LocalizationControls.Controls.LocButton bLoadTable;
        private System.Windows.Forms.BindingSource iSonicConversionTablePointBindingSource;
        private LocalizationControls.Controls.LocButton bSaveTable;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shown only while a table read runs. timerTable_Tick sets its maximum and value.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarTable;
        /// <summary>
        /// Polls the table read progress every 500 ms while a table read runs.
        /// </summary>
        private System.Windows.Forms.Timer timerTable;
        private LocalizationControls.Controls.LocButton bImport;
        private LocalizationControls.Controls.LocButton bExport;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn waterLevelDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox gOutputs;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.Button bRefreshInfo;
        private System.Windows.Forms.Button bModifyInfo;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox gInfo;
        private System.Windows.Forms.GroupBox gLabels;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.GroupBox gSensor;
        private System.Windows.Forms.Label lTankCurrentWaterLevel;
        private System.Windows.Forms.TextBox tTankCurrentWaterLevel;
        private LocalizationControls.Controls.LocLabel locLabel5;
        private System.Windows.Forms.Label lOCCurrentWaterLevel;
        private System.Windows.Forms.TextBox tOCCurrentWaterLevel;
        private LocalizationControls.Controls.LocLabel locLabel6;
        /// <summary>
        /// Enabled only in table mode by UpdateBasicInfo, together with the grid's visibility.
        /// </summary>
        private System.Windows.Forms.Panel panelCalculation;
    }
}
