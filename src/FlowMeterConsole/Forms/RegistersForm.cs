/*
 * Shows the connected device's registers in an editable grid, reads them from the meter on a
 * background reader and writes user edits back. RegistersForm_Shown fills the grid from
 * fmToolApp.Device.RegisterValues and starts a one-shot read. The reader reports through three
 * callbacks, which run on its thread and marshal onto the UI thread with Invoke or BeginInvoke
 * before touching controls. Each grid row keeps its RegisterValue in Tag, so edits,
 * single-register refreshes, Write All, CSV restore and history snapshots all work on the same
 * RegisterValue objects and their Value, IsChanged and BackupValue state. In manufacturing mode a
 * separate thread opens the settings history store, and the history panel and the Store button
 * wait for it through CheckDBConnection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dorvimex.Flowmeter.UI;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.DAL.Registers;
using Dorvimex.Globalization.Languages;
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Devices;
using FlowMeterDAL;
using FlowMeterTool;
using FlowMeterTool.Business;
using FlowmeterTool.Business;
using FlowMeterTool.Properties;
using Dorvimex.Configs;
using Entities;


namespace FlowMeterConsole.Forms
{
    public partial class RegistersForm : LocalizationControls.Controls.LocForm
    {
        /// <summary>
        /// Shared application context: the controller, the device with its RegisterValues list, and
        /// the mode flags that decide which controls and registers are shown.
        /// </summary>
        private FmToolApp fmToolApp;
        private string deviceName;
        /// <summary>
        /// Firmware version text, read once in RegistersForm_Shown. buttonWriteAll_Click parses it
        /// to pick the EEPROM store command.
        /// </summary>
        private string version;
        /// <summary>
        /// Assigned on threadDBConnect by DBConnect. It stays null if that constructor throws or
        /// the thread was never started, and the history methods check for null before using it.
        /// </summary>
        private FlowMeterSettingsHistory settingsHistory;
        /// <summary>
        /// Time the latest full read started, set in StartReadRegisters. It labels the current
        /// entry in the history list and is stored with a new history item.
        /// </summary>
        private DateTime readDate;
        private Thread threadDBConnect;
        /// <summary>
        /// Background reader for all registers. It is built in the constructor with the three
        /// callbacks below, and the form sets it to null while closing.
        /// </summary>
        private ReadAllRegistersThread readAllRegistersThread;
        /// <summary>
        /// True while a one-shot read or continuous refresh is running. gwValues_CellClick returns
        /// early while it is set, so a single-register read never runs in between the background
        /// reader's requests.
        /// </summary>
        private bool isRefreshIsProgress;

        public RegistersForm(FmToolApp fmToolApp)
        {
            InitializeComponent();

            if (fmToolApp.IsManufacturingTool)
            {
                // The history store is opened on its own thread so the form can appear without
                // waiting for the database. CheckDBConnection later joins this thread.
                threadDBConnect = new Thread(DBConnect);
                threadDBConnect.Start();
            }

            // This sets the localized title first. The device description assigned further down
            // then replaces it.
            SetLocalize(Language.Instance);

            checkBoxCommitChangesToEEPROM.Visible = Config.Instance.IsDeveloper;

            chAutoRefresh.Visible = fmToolApp.IsManufacturingTool;
            panelTool.Visible = false;

            // The icon is taken from the first open form rather than from this form's resources.
            Icon = Application.OpenForms[0].Icon;
            this.fmToolApp = fmToolApp;
            

            // Rows are added by hand in SetDataToGrid and nothing is bound, so the grid keeps only
            // the three designer columns.
            gwValues.AutoGenerateColumns = false;

            deviceName = fmToolApp.GetWindowDeviceDescription();
            Text = deviceName;

            // parameter versions allways in connect and not in history
            splitContainer1.Panel1Collapsed = true;
            // The history toggle and the Store button exist only for the manufacturing tool.
            // Elsewhere threadDBConnect is never created.
            checkBox1.Visible = fmToolApp.IsManufacturingTool;
            bHistoryStore.Visible = fmToolApp.IsManufacturingTool;

            // The reader receives the controller and the manufacturing flag together with the
            // finished, progress and error callbacks.
            readAllRegistersThread = new ReadAllRegistersThread(fmToolApp.Controler, fmToolApp.IsManufacturingTool, OnReadRegistersFinished, OnReadRegistersProgress, OnReadRegistersError);

            button1.Visible = fmToolApp.IsDebug;
        }


        /// <summary>
        /// Reloads history from the database and rebuilds listView1. Item 0 is always the current
        /// device reading and has no Tag. After it come stored items of the device's type whose
        /// ElectronicsSN contains the filter text, compared case-sensitively. UpdateViewDetail
        /// relies on index 0 being the current reading. Nothing happens while settingsHistory is
        /// null.
        /// </summary>
        private void UpdateSettingsHistory()
        {
            if (settingsHistory != null)
            {
                settingsHistory.RefreshItemsFromDB();

                listView1.Items.Clear();


                // chci polozku na zacatku pro soucasne nastaveni
                var item = listView1.Items.Add("- Current flow meter - " + readDate.ToString());
                item.SubItems.Add(fmToolApp.ElectronicsSN);

                foreach (var hi in settingsHistory.GetItemsByType((int)fmToolApp.Device.DeviceType, fmToolApp))
                {
                    if (string.IsNullOrEmpty(tHistoryFilter.Text) || hi.ElectronicsSN.Contains(tHistoryFilter.Text))
                    {
                        item = listView1.Items.Add(hi.Date.ToString());
                        item.SubItems.Add(hi.ElectronicsSN);

                        item.Tag = hi;
                    }
                }
            }
        }


        public void SetCommands()
        {
        }


        // read all registers
        private void StartReadRegisters(bool isRefresh)
        {
            // initialize progressbar
            progressBar1.Maximum = fmToolApp.Device.RegisterValues.Count;
            // Progress runs from 0 to the count of all registers, not only the rows the filter
            // shows.
            progressBar1.Value = 0;

            readDate = DateTime.Now;
            // Continuous refresh and diagnostics stay disabled until DoReadRegistersFinished turns
            // them back on after this one-shot read.
            chAutoRefresh.Enabled = false;
            bCreateDiagnosticPackage.Enabled = false;
            // Any running pass, including a continuous one, is stopped first. The thread is then
            // restarted with IsRepeatMode false and the new IsRefresh value.
            readAllRegistersThread.StopThread();
            readAllRegistersThread.IsRepeatMode = false;
            isRefreshIsProgress = true;
            readAllRegistersThread.IsRefresh = isRefresh;
            readAllRegistersThread.StartThread();
        }

        /// <summary>
        /// Called on the reader thread. Invoke blocks until DoReadRegistersError has run on the UI
        /// thread and hands its bool back to the reader.
        /// </summary>
        private bool OnReadRegistersError()
        {
            return (bool)Invoke(new ReadRegistersThread.OnErrorDelegate(DoReadRegistersError));
        }

        /// <summary>
        /// Only updates the transport counters in the status bar and always returns false. Any
        /// exception from the status update is swallowed.
        /// </summary>
        private bool DoReadRegistersError()
        {
            try
            {
                UpdateStatusLabel();
            }
            catch (Exception)
            {
            }

            return false;
        }


        /// <summary>
        /// Invoke keeps the reader thread waiting until the UI thread has finished
        /// DoReadRegistersFinished.
        /// </summary>
        private void OnReadRegistersFinished()
        {
            Invoke(new ReadRegistersThread.OnFinishedDelegate(DoReadRegistersFinished));
        }

        private void DoReadRegistersFinished()
        {
            try
            {
                // In repeat mode every completed pass redraws the filtered grid and leaves the
                // controls disabled. The controls are released only after a one-shot read.
                if (readAllRegistersThread.IsRepeatMode)
                {
                    SetDataToGrid(tFilter.Text);
                }
                else
                {
                    // IsRefresh is false only for the first read, the one started from
                    // RegistersForm_Shown.
                    if (!readAllRegistersThread.IsRefresh)
                    {
                        SetCommands();
                    }

                    panelReading.Visible = false;
                    panelTool.Visible = true;
                    buttonCommandExec.Enabled = true;
                    chAutoRefresh.Enabled = true;
                    bCreateDiagnosticPackage.Enabled = true;

                    isRefreshIsProgress = false;
                    tFilter.Focus();
                }
            }
            catch (Exception)
            {
            }
        }




        private void OnReadRegistersProgress(int number, int count, RegisterValue r, out bool isCancel)
        {
            // isCancel is always false here. BeginInvoke does not wait for the UI side, so that
            // side cannot tell the reader to stop.
            isCancel = false;
            BeginInvoke(new ReadRegistersThread.OnProgressDelegate(DoReadRegistersProgress), new object[] { number, count, r, isCancel});
        }

        /// <summary>
        /// Finds every shown row whose register has the same address as the reported one and copies
        /// that row's RegisterValue.Value into the value column. A register hidden by the filter
        /// has no row, so only the progress bar moves.
        /// </summary>
        private void DoReadRegistersProgress(int number, int count, RegisterValue r2, out bool isCancel)
        {
            // update gridview for readable register
            isCancel = false;
            try
            {
                // data refresh
                progressBar1.Value = number;
                foreach (DataGridViewRow row in gwValues.Rows)
                {
                    var r = row.Tag as RegisterValue;
                    if (r.Address == r2.Address)
                    {

                        // Setting the cell raises gwValues_CellValueChanged. The cell now equals
                        // r.Value, so DoOnValueChange does not mark the register as changed.
                        row.Cells[1].Value = r.Value;
                    }
                }

                UpdateStatusLabel();
            }
            catch (Exception)
            {
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refresh paints the form before the blocking version read. The grid is then filled with
        /// the values held so far, and the first, non-refresh read fills them in.
        /// </summary>
        private void RegistersForm_Shown(object sender, EventArgs e)
        {
            buttonCommandExec.Enabled = false;
            Refresh();

            // ReadAppVersion is a synchronous device call on the UI thread. Its text is kept for
            // the EEPROM store decision in buttonWriteAll_Click.
            version = fmToolApp.Controler.ReadAppVersion();
            SetDataToGrid();
            StartReadRegisters(false);
        }

        private void ClearValues()
        {
            // Every register becomes an empty string, so the grid shows blank cells until the
            // reader fills them again.
            fmToolApp.Device.RegisterValues.ForEach(r => r.Value = String.Empty);
        }
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            Text = fmToolApp.GetWindowDeviceDescription();
            RefreshData();
        }

        private void RefreshData()
        {
            // Clearing the filter raises tFilter_TextChanged, which already rebuilds the grid. It
            // is rebuilt once more after the values are cleared.
            tFilter.Text = string.Empty;
            tFilter.Focus();
            FlowMeterController flowMeterController = fmToolApp.Controler;
            try
            {
                Cursor = Cursors.WaitCursor;
                // If the connection test throws, nothing is cleared and no read starts. The old
                // values stay on screen and the message box shows the error.
                flowMeterController.TestIfConnectionIsOk();

                panelReading.Visible = true;
                panelTool.Visible = false;
                panelReading.Refresh();
                buttonCommandExec.Enabled = false;
                // delete values
                ClearValues();
                SetDataToGrid();
                gwValues.Refresh();

                StartReadRegisters(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Communication failed: " + ex.Message, Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Rebuilds every row from fmToolApp.Device.RegisterValues. A row has the register in Tag,
        /// a name cell with tooltip, and a value cell that is either a text box or a drop-down.
        /// Filter matching ignores case and looks at Name or AddressHex.
        /// </summary>
        private void SetDataToGrid(string filter = null)
        {
            gwValues.Rows.Clear();
            int number = 0;

            // A null or empty filter shows every visible register.
            if (filter is string) filter = filter.ToUpper();

            // visibility of values in gridview, is manufacturing or not
            int visibilityMode = 0;
            // The mode is 0 for the normal tool and 1 for the manufacturing tool.
            if (fmToolApp.IsManufacturingTool) visibilityMode = 1;

            // A register is shown when its VisibilityMode is zero or negative, or when it equals
            // visibilityMode. For example, mode 1 appears only in the manufacturing tool, and mode
            // 2 never appears.
            foreach (RegisterValue iRegisterValue in fmToolApp.Device.RegisterValues)
            {
                // only show visible registers or registers of the same value like manufacturing
                if(iRegisterValue.VisibilityMode <= 0 || (iRegisterValue.VisibilityMode!= 0 && iRegisterValue.VisibilityMode == visibilityMode))
                {
                    // For example, the filter "1a" becomes "1A" and matches any register whose
                    // upper-cased AddressHex contains 1A.
                    if (!(string.IsNullOrEmpty(filter) || (iRegisterValue.Name.ToUpper().Contains(filter) || iRegisterValue.AddressHex.ToUpper().Contains(filter)))) continue;

                    // For correctly sorting
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    cell.Value = iRegisterValue.Name;
                    cell.ToolTipText = iRegisterValue.GetToolTip();
                    dataGridViewRow.Tag = iRegisterValue;
                    dataGridViewRow.Cells.Add(cell);

                    DataGridViewCell valueCell;
                    // Only enum registers with the ReadHoldingRegisters function get a drop-down.
                    // Its items come from EnumText for the register's EnumTextId, and the cell
                    // value is matched against their Text property.
                    if (iRegisterValue.Type == "enum" && iRegisterValue.Function == (byte)DeviceFunction.ReadHoldingRegisters)
                    {
                        DataGridViewComboBoxCell cbCell = new DataGridViewComboBoxCell();

                        if (Program.IsVistaAndNew) cbCell.FlatStyle = FlatStyle.Flat;

                        valueCell = cbCell;
                        cbCell.DataSource = fmToolApp.EnumText.GetAllTexts(iRegisterValue.EnumTextId);
                        cbCell.ValueMember = @"Text";
                    }
                    else
                        valueCell = new DataGridViewTextBoxCell();

                    // Registers whose Function is not 3, and read-only ones, get grey text.
                    // gwValues_CellBeginEdit blocks editing in exactly these two cases.
                    if (iRegisterValue.Function != 3) valueCell.Style.ForeColor = Color.FromArgb(255, 80, 80, 80);

                    if(iRegisterValue.IsReadOnly) valueCell.Style.ForeColor = Color.FromArgb(255, 80, 80, 80);
                    
                    dataGridViewRow.Cells.Add(valueCell);
                    // The row is not yet in gwValues at this point, so this assignment does not
                    // reach gwValues_CellValueChanged.
                    valueCell.Value = iRegisterValue.Value;

                    // udchovani poradi
                    iRegisterValue.RowIndex = number++;

                    // Rows are added in RegisterValues order, so each register's RowIndex equals
                    // its grid index under the current filter.
                    gwValues.Rows.Add(dataGridViewRow);
                }
            }
        }

        /// <summary>
        /// single refresh register
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gwValues_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the Refresh image column, index 2, reads that one register synchronously
            // on the UI thread and writes its value back into the row.
            if(isRefreshIsProgress) return;
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                if (e.ColumnIndex == 2)
                {
                    if(Cursor != Cursors.WaitCursor) Cursor = Cursors.WaitCursor;
                    RegisterValue register = gwValues.Rows[e.RowIndex].Tag as RegisterValue;
                    fmToolApp.Controler.ReadRegister(register);

                    // synchronization gridview and data
                    register.IsChanged = false;
                    // Clearing IsChanged and copying the name cell's background drops any pending
                    // edit for this register.
                    gwValues.Rows[e.RowIndex].Cells[1].Style.BackColor = gwValues.Rows[e.RowIndex].Cells[0].Style.BackColor;

                    // Assigning the cell raises gwValues_CellValueChanged. It now equals
                    // register.Value, so the register is not marked changed again.
                    if (gwValues.Rows[e.RowIndex].Cells[1] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell cell = (gwValues.Rows[e.RowIndex].Cells[1] as DataGridViewComboBoxCell);
                        cell.Value = register.Value;
                    }
                    else
                    {
                        DataGridViewTextBoxCell cell = (gwValues.Rows[e.RowIndex].Cells[1] as DataGridViewTextBoxCell);
                        cell.Value = register.Value;
                    }

                    UpdateStatusLabel();
                    if(Cursor != Cursors.Default) Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// write values to flow meter, all changed values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gwValues_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Value column, index 1, is handled, and header events are excluded by the
            // RowIndex check.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 1))
            {
                DoOnValueChange(e.RowIndex);
            }
        }

        /// <summary>
        /// When the cell text differs from register.Value, the register is marked changed and the
        /// cell turns pink. The cell text is then copied into register.Value. Typing the old value
        /// back does not clear the mark; IsChanged is cleared only in buttonWriteAll_Click and
        /// gwValues_CellClick.
        /// </summary>
        private void DoOnValueChange(int rowIndex)
        {
            RegisterValue register = gwValues.Rows[rowIndex].Tag as RegisterValue;
            DataGridViewCell cell = gwValues.Rows[rowIndex].Cells[1];

            if (!string.Equals(cell.Value as string, register.Value))
            {
                register.IsChanged = true;
                cell.Style.BackColor = Color.FromArgb(255, 255, 220, 220);
            }

            // synchronize data and gridview
            register.Value = cell.Value.ToString();
        }

        private void gwValues_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cell conversion errors, such as a drop-down value missing from its item list, are
            // suppressed instead of raising an exception.
            e.ThrowException = false;
        }

        private void gwValues_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing the Value column is cancelled for registers whose Function is not 3 and for
            // read-only registers.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 1))
            {       
                
                RegisterValue rd = (gwValues.Rows[e.RowIndex].Tag as RegisterValue);
                e.Cancel = rd.Function != 3;

                if(rd.IsReadOnly) e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes every register that has IsChanged set and is not read-only, across all of
        /// RegisterValues and not only the filtered rows.
        /// </summary>
        private void buttonWriteAll_Click(object sender, EventArgs e)
        {
            FlowMeterController flowMeterController = fmToolApp.Controler;
            int noWrites = 0;
            bool wasWrite = false;
            foreach (RegisterValue rd in fmToolApp.Device.RegisterValues)
            {
                if (rd.IsChanged && !rd.IsReadOnly)
                {
                    // When a write returns false it is counted for the warning. The register is
                    // still cleared and backed up the same way as after a successful write.
                    if (!flowMeterController.WriteRegister(rd)) noWrites++;

                    rd.IsChanged = false;
                    wasWrite = true;
                    // The background is reset by the parity of the register's row, if the filter shows it;
                    // odd rows are the alternating ones.
                    var row = gwValues.Rows.Cast<DataGridViewRow>().FirstOrDefault(gr => gr.Tag == rd);
                    if (row != null)
                        row.Cells[1].Style.BackColor = (row.Index % 2 == 0) ? gwValues.RowsDefaultCellStyle.BackColor : gwValues.AlternatingRowsDefaultCellStyle.BackColor;
                    rd.Backup();
                }
            }

            // The EEPROM store runs once after the loop, only when at least one write was
            // attempted and the commit box is checked. That box starts checked and is visible only
            // to developers.
            if (wasWrite && checkBoxCommitChangesToEEPROM.Checked)
            {
                AppVersion ver = new AppVersion(version);
                // The remote store is chosen only when IsM2000 is set and the stored version
                // passes the check against "1.9". In every other case WriteStoreToEeprom is used.
                if(fmToolApp.IsM2000 && ver.IsGreaterThan("1.9")) // Not all flowmeter firmware supports RemoteWrite
                    flowMeterController.WriteStoreToEepromRemote();
                else
                    flowMeterController.WriteStoreToEeprom();
            }

            gwValues.Refresh();
            // noWrites fills the placeholder in the localized warning. For example, two rejected
            // writes show that text with 2.
            if (noWrites > 0) MessageBox.Show(string.Format(Language.Instance.Get("RegistersForm.RegisterChange.SecurityError"), noWrites), Text,
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public override void SetLocalize(ILanguage language)
        {
            // The base class localizes the controls first. After that the form title and the three
            // column headers are set from their own keys.
            base.SetLocalize(language);

            // form
            Text = Language.Instance.Get(@"RegistersForm.Title");

            // columns head
            ColumnName.HeaderText = Language.Instance.Get(@"RegistersForm.Drid.Column.Name");
            ColumnValue.HeaderText = Language.Instance.Get(@"RegistersForm.Drid.Column.Value");
            RefreshColumn.HeaderText = Language.Instance.Get(@"RegistersForm.Drid.Column.Refresh");
        }

        /// <summary>
        /// Reads a CSV into fmToolApp.StoredRegisters and copies matching values into the grid,
        /// where they show as pending pink edits. Nothing reaches the device until Write All.
        /// </summary>
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] lines = System.IO.File.ReadAllLines(openFileDialog1.FileName);
                // The previous stored set is discarded even when the file yields no usable lines.
                fmToolApp.StoredRegisters.Clear();

                bool isReadouts = false;
                foreach (string s in lines)
                {
                    if (s.Length > 0)
                    {
                        // Lines before the ";;;" separator are skipped as header. Each later
                        // non-empty line must have at least three ';' fields: field 1 is the
                        // address in hex and field 2 is the value. For example, "x;1A;5" gives
                        // address 26 and value "5". A shorter line, or one whose field 1 is not
                        // hex, is skipped.
                        if (s == ";;;")
                        {
                            isReadouts = true;
                            continue;
                        }
                        if (!isReadouts)
                        {
                            continue;
                        }
                        var split = s.Split(';');
                        if (split.Length < 3) continue;
                        string hex = split[1];
                        RegisterValue registerValue = new RegisterValue();
                        registerValue.Value = split[2];
                        try
                        {
                            registerValue.Address = Convert.ToUInt16(hex, 16);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        fmToolApp.StoredRegisters.Add(registerValue);
                    }
                }

                // The serial number check decides what may be copied. With a different SN, only
                // registers with IsToCopy are restored, and read-only registers never are.
                bool sameSN = fmToolApp.GetSNFromStoredRegisters() == fmToolApp.ElectronicsSN;
                if (!sameSN)
                {
                    MessageBox.Show(Language.Instance.Get("RegistersForm.RegisterChange.Restore.DifferentSN"), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Detector factor and detector zero are skipped unless the user answers Yes. With
                // a different SN the question is not asked, so they are always skipped.
                bool cancelDetectorChange = false;
                if(sameSN)
                    cancelDetectorChange = MessageBox.Show(Language.Instance.Get("RegistersForm.RegisterChange.Restore.DetectorCalibration"), Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                // zmena jen hodnot a propojeni s tabulkou nastavani
                foreach (DataGridViewRow r in gwValues.Rows)
                {
                    // For each shown row, the stored entries are searched in file order. The first
                    // entry with the same address copies its value and ends the inner loop. Rows
                    // hidden by the filter are not restored.
                    foreach (RegisterValue rv in fmToolApp.StoredRegisters)
                    {
                        var register = r.Tag as RegisterValue;

                        if ((register.Address == (ushort)Registers.DetectorFactor || register.Address == (ushort)Registers.DetectorZero) && !cancelDetectorChange)
                            continue;

                        if (!register.IsReadOnly && (register.IsToCopy || sameSN))
                        {
                            if (register.Address == rv.Address)
                            {
                                r.Cells[1].Value = rv.Value;
                                // The cell assignment already runs DoOnValueChange through
                                // CellValueChanged. This second call finds the values equal and
                                // changes nothing.
                                DoOnValueChange(r.Index);
                                break;
                            }
                            //Set date and time
                            if (register.Address == (ushort)Registers.DateTime)
                            {
                                // Until an entry with the DateTime address is reached, the
                                // DateTime row gets the current local time as short date plus long
                                // time.
                                DateTime now = DateTime.Now;
                                r.Cells[1].Value = now.ToShortDateString() + " " + now.ToLongTimeString();
                                DoOnValueChange(r.Index);
                            }
                            
                        }
                    }
                }

                MessageBox.Show(Language.Instance.Get("RegistersForm.RegisterChange.Restore"), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// A failure is ignored only for the Reset command. Failures of any other command propagate
        /// out of the click handler.
        /// </summary>
        private void buttonCommandExec_Click(object sender, EventArgs e)
        {
            ushort commandData = (ushort)((cbCommands.SelectedItem as CommandItem).Value);
            FlowMeterController flowMeterController = fmToolApp.Controler;
            try
            {
                flowMeterController.WriteSystemActionCommand(commandData);
            }
            catch (Exception)
            {
                // Device does not support reading of registers but command is sent correctly (ResetDevice command for DFMx devices)
                if (commandData != (ushort)CommandActionRequest.Reset)
                    throw;
            }
        }

        /// <summary>
        /// refresh continues, repeat mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // Checking starts the reader in repeat mode, which redraws the filtered grid after
            // every pass. Unchecking stops the reader and shows the tool panel again.
            if (chAutoRefresh.Checked)
            {
                panelReading.Visible = true;
                panelTool.Visible = false;
                panelReading.Refresh();
                buttonCommandExec.Enabled = false;

                readAllRegistersThread.IsRepeatMode = true;
                readAllRegistersThread.IsRefresh = true;
                readAllRegistersThread.StartThread();
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                readAllRegistersThread.StopThread();

                // In repeat mode DoReadRegistersFinished leaves the controls as they are, so this
                // branch is where they are restored.
                panelReading.Visible = false;
                panelTool.Visible = true;
                buttonCommandExec.Enabled = true;
                Cursor = Cursors.Default;
            }

            // Single-register refresh clicks stay blocked for as long as continuous refresh is on.
            isRefreshIsProgress = chAutoRefresh.Checked;
        }




        /// <summary>
        /// Reads the packet, error and reconnect counters from the device transport. For example,
        /// the status bar might show "Packets 120, errors 2, reconnect 0".
        /// </summary>
        protected void UpdateStatusLabel()
        {
            var communication = fmToolApp.Device.GetCommunication();
            var maxPackets = communication.Master.Transport.MessagesWriten;
            var errCount = communication.Master.Transport.ErrCount;
            var reconnectCount = communication.Master.Transport.ReconnectCount;
            SetStatusLabel(string.Format(@"Packets {0}, errors {1}, reconnect {2}", maxPackets, errCount, reconnectCount));
        }

        protected void SetStatusLabel(string label)
        {
            toolStripStatusLabel1.Text = label;
        }

        /// <summary>
        /// register filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tFilter_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke rebuilds the whole grid. New cells start with the default style, so
            // pink highlighting disappears while IsChanged stays set on the registers.
            SetDataToGrid(tFilter.Text);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // show or hide settings history
            splitContainer1.Panel1Collapsed = !checkBox1.Checked;

            // When the history store is not open yet, this waits for the connect thread, so the
            // first toggle can block the UI.
            CheckDBConnection();

            if (!splitContainer1.Panel1Collapsed) UpdateSettingsHistory();
        }

        private void bHistoryStore_Click(object sender, EventArgs e)
        {
            if (settingsHistory != null)
            {
                CheckDBConnection();

                settingsHistory.StoreNewItem(fmToolApp, readDate);
                UpdateSettingsHistory();
            }
        }

        /// <summary>
        /// When settingsHistory is still null, blocks the UI thread under a wait cursor until
        /// DBConnect has finished. If DBConnect failed, settingsHistory is still null after the
        /// join, and any exception from Join is swallowed.
        /// </summary>
        private void CheckDBConnection()
        {
            if (settingsHistory == null)
            {
                // wait until connection is ready
                try
                {
                    Cursor = Cursors.WaitCursor;
                    threadDBConnect.Join();
                }
                catch (Exception)
                {
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void DBConnect()
        {
            try
            {
                // Runs on threadDBConnect. If the constructor fails, settingsHistory stays null
                // and the history features do nothing.
                settingsHistory = new FlowMeterSettingsHistory();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the history thread if it is still alive and stops the reader. Failures of either
        /// are swallowed so closing goes ahead.
        /// </summary>
        private void RegistersForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // waiting to end of threads

            if (threadDBConnect != null && threadDBConnect.IsAlive)
            {
                try
                {
                    threadDBConnect.Abort();
                    
                }
                catch (Exception)
                {
                }
            }

            if (readAllRegistersThread != null)
            {
                try
                {
                    readAllRegistersThread.StopThread();
                    readAllRegistersThread = null;
                }
                catch (Exception)
                {
                }
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateViewDetail();
        }

        /// <summary>
        /// Item 0 restores every register from its backup. Any other item loads that history
        /// snapshot into RegisterValues and blanks registers it lacks. The grid is then rebuilt,
        /// and every value that differs from BackupValue is marked changed and tinted, so Write All
        /// would send the snapshot to the device.
        /// </summary>
        private void UpdateViewDetail()
        {
            if (listView1.FocusedItem != null)
            {
                if (listView1.FocusedItem.Index == 0)
                {
                    // normal state
                    foreach (RegisterValue rv in fmToolApp.Device.RegisterValues)
                    {
                        rv.Restore();
                    }
                }
                else
                {
                    // Every item after index 0 has a HistoryItem in Tag, set in
                    // UpdateSettingsHistory.
                    HistoryItem hi = listView1.FocusedItem.Tag as HistoryItem;
                    List<HistoryRegister> hrs = new List<HistoryRegister>();
                    hrs.AddRange(hi.HistoryRegisters);

                    foreach (RegisterValue rv in fmToolApp.Device.RegisterValues)
                    {
                        var hr = hrs.Find(hri => hri.Address == rv.Address);

                        if (hr != null) rv.Value = hr.Value;
                        else rv.Value = String.Empty;
                    }
                }

                SetDataToGrid(tFilter.Text);

                foreach (DataGridViewRow row in gwValues.Rows)
                {
                    var r = row.Tag as RegisterValue;
                    var cell = gwValues.Rows[row.Index].Cells[1];

                    // Commas become dots before comparing, so "1,5" and "1.5" count as equal and
                    // stay unmarked.
                    var val = r.Value.Replace(',','.');
                    var backup = r.BackupValue.Replace(',','.');

                    if (!string.Equals(val, backup))
                    {
                        r.IsChanged = true;
                        cell.Style.BackColor = Color.FromArgb(255, 255, 220, 220);
                    }
                }
            }
        }

        private void tHistoryFilter_TextChanged(object sender, EventArgs e)
        {
            UpdateSettingsHistory();
        }

        private void locButton1_Click(object sender, EventArgs e)
        {
            if (saveFileDialogAll.ShowDialog() == DialogResult.OK)
            {
                FlowMeterController controller = fmToolApp.Controler;
                // The saved text comes from the controller's FormatCurrentParametersFile for the
                // current device description, not from the grid cells.
                string csv = controller.FormatCurrentParametersFile(fmToolApp.GetWindowDeviceDescription());
                System.IO.File.WriteAllText(saveFileDialogAll.FileName, csv);
            }
        }

        private void bCreateDiagnosticPackage_Click(object sender, EventArgs e)
        {
            DiagnosticForm form = new DiagnosticForm(fmToolApp);
            form.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// Test of default values of M2000 and differeent detector factors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click_1(object sender, EventArgs e)
        {
            FlowMeterController controller = fmToolApp.Controler;
            // Runs 1000 rounds on the UI thread. Each round writes detector factor 2000+i, applies
            // the defaults and reads the four factors back. It throws with the round number when a
            // default reading falls outside 0.01 percent of the current reading.
            for(int i = 0; i < 1000; i++)
            {
                double newDetectorFactor = 2000 + i;
                controller.SaveDetectorFactor(newDetectorFactor);
                SetDefaultsInM2000();

                var detectorFactor = controller.ReadDetectorFactor();
                var defaultDetectorFactor = controller.ReadDefaultDetectorFactor();
                var amplifierFactor = controller.ReadAmplifierFactor();
                var defaultAmpifierFactor = controller.ReadDefaultAmplifierFactor();

                if (!GetIsInBoundaries(detectorFactor, defaultDetectorFactor, 0.01)
                    || !GetIsInBoundaries(amplifierFactor, defaultAmpifierFactor, 0.01))
                    throw new Exception("Chyba nastavení Default hodnot M2000 #" + i);
                // The carriage return keeps the round counter on a single console line.
                Console.Write(i + "\r");
            }
            MessageBox.Show("OK");
        }
        /// <summary>
        /// Tests whether value lies within plus or minus percentBoudary percent of estimatedValue.
        /// For example, an estimate of 2000 with 0.01 gives a margin of 0.2, so 1999.8 to 2000.2
        /// pass. An estimate of 0 passes only 0, and for a negative estimate the lower bound is
        /// above the upper bound, so nothing passes.
        /// </summary>
        public bool GetIsInBoundaries(double estimatedValue, double value, double percentBoudary)
        {
            percentBoudary /= 100;
            return (value >= estimatedValue - estimatedValue * percentBoudary) &&
                   (value <= estimatedValue + estimatedValue * percentBoudary);
        }
        /// <summary>
        /// Pauses 100 ms before each device request, sends the detector-factor default command with
        /// its second argument true, then stores to EEPROM.
        /// </summary>
        private void SetDefaultsInM2000()
        {
            FlowMeterController controller = fmToolApp.Controler;
            Thread.Sleep(100);
            controller.WriteSystemActionCommand(CommandActionRequest.DetectorfactorDefault, true);
            Thread.Sleep(100);
            controller.WriteStoreToEeprom();
        }
    }
}
