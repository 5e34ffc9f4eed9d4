using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Dorvimex.Configs;
using Dorvimex.FlowMeter.Calibration.UI;
using Dorvimex.Flowmeter.UI;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.DAL.Registers.DB;
using Dorvimex.FlowMeter.DataLogging.Parser;
using Dorvimex.Flowmeter.DataLogging.Parser.Default;
using Dorvimex.Flowmeter.DataLogging.Parser.Total;
using Dorvimex.Globalization.Languages;
using Dorvimex.ToolsLibrary;
using DORVIMEX.FlowMeter.Devices;
using FlowMeterTool.Business;
using Export;
using FlowMeter.UI.Common;
using FlowMeterConsole.Forms;
using FlowmeterTool.Business;
using FlowMeterTool.Download;
using FlowMeterTool.Forms;
using FlowMeterTool.FWUpdate;
using FlowMeterTool.Upload;
using LocalizationControls.Controls;
using log4net;

namespace FlowMeterTool
{
    /// <summary>
    /// Main window: creates the application object at start and reaches every job from its menu.
    /// </summary>
    public class FormMain : LocForm
    {
        private readonly FmToolApp fmToolApp;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly ListView lvFiles = new ListView();
        private readonly ToolStripStatusLabel lStatus = new ToolStripStatusLabel();
        private readonly ToolStripProgressBar progress = new ToolStripProgressBar();
        private readonly List<ToolStripMenuItem> deviceItems = new List<ToolStripMenuItem>();
        private ToolStripMenuItem miLanguage;
        /// <summary>
        /// The one running file or firmware job, null when idle. It is set and cleared only on the
        /// UI thread.
        /// </summary>
        private ExThread runningThread;
        /// <summary>
        /// Volatile because OnProgress reads it on the worker thread.
        /// </summary>
        private volatile bool isStopRequested;

        public FormMain()
        {
            // Config.Path is set and created before the first Config.Instance read below.
            Config.Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FlowMeterTool");
            Directory.CreateDirectory(Config.Path);
            // An empty data directory defaults to a folder under the config path. CreateDirectory
            // does nothing when the folder already exists.
            if (string.IsNullOrEmpty(Config.Instance.DataDirectory))
                Config.Instance.DataDirectory = Path.Combine(Config.Path, "Data");
            Directory.CreateDirectory(Config.Instance.DataDirectory);

            CsvDatabaseManager.Instance.LoadDefault();
            fmToolApp = new FmToolApp(LogManager.GetLogger("Mainlog"));
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            fmToolApp.AppName = "FlowMeterTool";
            fmToolApp.AppVersion3 = version.ToString(3);
            fmToolApp.AppVersion4 = version.ToString(4);
            fmToolApp.AppDir = Path.GetDirectoryName(Application.ExecutablePath);
            fmToolApp.UserProfileDir = Config.Path;
            fmToolApp.IsManufacturingTool = Config.Instance.IsDeveloper;
            // Only the manufacturing tool needs the HistoryEntities connection string in the
            // application config.
            if (fmToolApp.IsManufacturingTool)
                FlowMeterSettingsHistory.ConnectionString = ConfigurationManager.ConnectionStrings["HistoryEntities"].ConnectionString;
            // Fills the text list that the FmToolApp constructor already gave to RegisterValue.
            fmToolApp.LoadFromDB();

            Text = fmToolApp.AppName;
            Icon = SystemIcons.Application;
            Size = new Size(760, 480);
            BuildMenu();
            lvFiles.Dock = DockStyle.Fill;
            lvFiles.View = View.Details;
            lvFiles.FullRowSelect = true;
            lvFiles.Columns.Add("Name", 300);
            lvFiles.Columns.Add("Date", 200);
            lvFiles.Columns.Add("Length", 120, HorizontalAlignment.Right);
            StatusStrip status = new StatusStrip();
            status.Items.Add(progress);
            status.Items.Add(lStatus);
            // The Fill list is added first because WinForms docks later-added controls first. The
            // menu and status bar take their edges and the list gets the rest.
            Controls.Add(lvFiles);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // Runs after BuildMenu because SetLocalize needs miLanguage and the key tags on the
            // items.
            LoadLanguage(Config.Instance.Language);
            // The window starts disconnected, which disables every device item.
            UpdateConnectionState();
        }

        /// <summary>
        /// The language key sits in Tag, and LocalizeItems sets the item's text from it. Sub-items
        /// default to device items, which are enabled only while connected; top-level menus are
        /// never disabled.
        /// </summary>
        private ToolStripMenuItem AddItem(ToolStripMenuItem parent, string languageKey, EventHandler onClick, bool isDeviceItem = true)
        {
            ToolStripMenuItem item = new ToolStripMenuItem { Tag = languageKey };
            if (onClick != null)
                item.Click += onClick;
            if (parent == null)
                menu.Items.Add(item);
            else
                parent.DropDownItems.Add(item);
            if (isDeviceItem && parent != null)
                deviceItems.Add(item);
            return item;
        }

        private void BuildMenu()
        {
            ToolStripMenuItem connection = AddItem(null, "MainForm.Menu.Connection", null);
            AddItem(connection, "MainForm.CommunicationSettings", CommunicationSettings_Click, false);
            AddItem(connection, "MainForm.Menu.Connect", Connect_Click, false);
            // This is a device item, so it is disabled while disconnected.
            AddItem(connection, "MainForm.Menu.Disconnect", (s, e) => { fmToolApp.Disconnect(); UpdateConnectionState(); });
            AddItem(connection, "MainForm.Menu.Exit", (s, e) => Close(), false);

            ToolStripMenuItem device = AddItem(null, "MainForm.Menu.Device", null);
            AddItem(device, "MainForm.Menu.DeviceSettings", (s, e) => ShowWindow(CreateSettingsForm));
            AddItem(device, "MainForm.Menu.AllRegisters", (s, e) => ShowDialog(new RegistersForm(fmToolApp)));
            AddItem(device, "MainForm.Menu.DiagnosticPackage", (s, e) => ShowDialog(new DiagnosticForm(fmToolApp)));
            AddItem(device, "MainForm.Menu.DiagnosticFolder", (s, e) => DiagnosticPackage.ShowFilesFolderWindow(), false);
            AddItem(device, "MainForm.Menu.FirmwareUpdate", FirmwareUpdate_Click);
            AddItem(device, "MainForm.Menu.Calibration", (s, e) => ShowWindow(() => new CalibrationForm(fmToolApp)));

            ToolStripMenuItem files = AddItem(null, "MainForm.Menu.Files", null);
            AddItem(files, "MainForm.Menu.Files.Refresh", (s, e) => RefreshFiles());
            AddItem(files, "MainForm.Menu.Files.Download", Download_Click);
            AddItem(files, "MainForm.Menu.Files.Upload", Upload_Click);
            AddItem(files, "MainForm.Menu.Files.Delete", Delete_Click);
            AddItem(files, "MainForm.Menu.Files.ExportCsv", ExportCsv_Click);
            // Not a device item, so Stop stays usable whatever the connection state.
            AddItem(files, "MainForm.Menu.Stop", (s, e) => StopRunningThread(), false);

            miLanguage = AddItem(null, "MainForm.Menu.Language", null);
            foreach (LanguageInfo info in Language.Instance.Languages)
            {
                // The Tag holds a LanguageInfo, not a key string, so LocalizeItems leaves the
                // language names as they are.
                ToolStripMenuItem item = new ToolStripMenuItem(info.Name) { Tag = info };
                // Each lambda captures its own info, since a foreach variable is new on each pass.
                item.Click += (s, e) => { Config.Instance.Language = info.Key; Config.Instance.Save(); LoadLanguage(info.Key); };
                miLanguage.DropDownItems.Add(item);
            }
        }

        private void LoadLanguage(string key)
        {
            // Only the ExcelXml language can switch. An unknown key keeps the loaded language but
            // still relabels the window.
            Dorvimex.Globalization.ExcelXml.Language la = Language.Instance as Dorvimex.Globalization.ExcelXml.Language;
            if (la != null && la.GetLanguageByKey(key) != null)
                la.LoadByKey(key);
            SetLocalize(Language.Instance);
        }

        public override void SetLocalize(ILanguage language)
        {
            base.SetLocalize(language);
            LocalizeItems(menu.Items, language);
            // Every item under this menu must carry a LanguageInfo Tag, or the cast throws.
            foreach (ToolStripMenuItem item in miLanguage.DropDownItems)
                item.Checked = ((LanguageInfo)item.Tag).Key == Config.Instance.Language;
        }

        private void LocalizeItems(ToolStripItemCollection items, ILanguage language)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Tag is string)
                    item.Text = language.Get((string)item.Tag);
                if (item is ToolStripMenuItem)
                    LocalizeItems(((ToolStripMenuItem)item).DropDownItems, language);
            }
        }

        private void UpdateConnectionState()
        {
            bool isConnected = fmToolApp.Controler != null;
            foreach (ToolStripMenuItem item in deviceItems)
                item.Enabled = isConnected;
            // The title names the device only while connected.
            Text = isConnected ? fmToolApp.AppName + " - " + fmToolApp.GetWindowDeviceDescription() : fmToolApp.AppName;
            // Files from a closed connection are not kept in the list.
            if (!isConnected)
                lvFiles.Items.Clear();
        }

        private void ShowDialog(Form form)
        {
            // A form shown modally is not disposed when it closes, so the using block disposes it.
            using (form)
                form.ShowDialog(this);
        }

        /// <summary>
        /// The settings window of the connected family; a family without one gets all registers.
        /// </summary>
        private Form CreateSettingsForm()
        {
            // The first matching family wins, so the order of these tests matters. A family
            // without its own form gets the register list.
            if (fmToolApp.IsiSonic4000)
                return new iSonic4000SettingsForm(fmToolApp);
            if (fmToolApp.IsM2000)
                return new M2000SettingsForm(fmToolApp);
            if (fmToolApp.IsM1000RFamily)
                return new M1000SettingsForm(fmToolApp);
            if (fmToolApp.IsM5000Family)
                return new M5000SettingsForm(fmToolApp);
            return new RegistersForm(fmToolApp);
        }

        /// <summary>
        /// Opens a window that reads the meter while it is created; a failed read is shown.
        /// </summary>
        private void ShowWindow(Func<Form> create)
        {
            try
            {
                // create() is inside the try, so a read that fails in a form's constructor is
                // reported and no window opens.
                ShowDialog(create());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, fmToolApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CommunicationSettings_Click(object sender, EventArgs e)
        {
            // This only saves the settings. They take effect on the next Connect, which reads them
            // afresh.
            using (SelectDeviceForm f = new SelectDeviceForm(fmToolApp.IsManufacturingTool,
                s => { Config.Instance.Settings = s; Config.Instance.Save(); }, Config.Instance.Settings, Language.Instance))
            {
                f.ShowDialog(this);
            }
        }

        private void Connect_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Closes any open link first. A failed Connect already leaves Controler null, so
                // the state update below shows disconnected.
                fmToolApp.Disconnect();
                fmToolApp.Connect();
                // An unsupported Water Utility Meter is disconnected again right after connecting.
                if (fmToolApp.IsWaterUtilityMeterUnsupported)
                {
                    fmToolApp.Disconnect();
                    MessageBox.Show(this, Language.Instance.Get("MainForm.WaterUtilityMeterUnsupported"), fmToolApp.AppName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, fmToolApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Runs after both success and failure, since all exceptions are caught above.
            UpdateConnectionState();
        }

        private void RefreshFiles()
        {
            fmToolApp.RefreshFiles();
            lvFiles.Items.Clear();
            foreach (Dorvimex.FlowMeter.DataLogging.Parser.File f in fmToolApp.Files)
            {
                // Directory entries are left out, matching GetFilesCount for the status text.
                if (!f.IsDirectory)
                    lvFiles.Items.Add(new ListViewItem(new[] { f.FileName, f.DateAsString, f.Length.ToString() }) { Tag = f });
            }
            lStatus.Text = string.Format(Language.Instance.Get("MainForm.Files.Count"), fmToolApp.GetFilesCount());
        }

        private List<Dorvimex.FlowMeter.DataLogging.Parser.File> GetSelectedFiles()
        {
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> files = new List<Dorvimex.FlowMeter.DataLogging.Parser.File>();
            foreach (ListViewItem item in lvFiles.SelectedItems)
                files.Add((Dorvimex.FlowMeter.DataLogging.Parser.File)item.Tag);
            return files;
        }

        /// <summary>
        /// Only one job runs at a time; starting a second one while a job runs only shows a busy
        /// message.
        /// </summary>
        private bool CanStartThread()
        {
            if (runningThread == null)
                return true;
            MessageBox.Show(this, Language.Instance.Get("MainForm.Busy"), fmToolApp.AppName);
            return false;
        }

        private void StartThread(ExThread thread)
        {
            // The flag is cleared before the start so an earlier Stop cannot break the new run.
            // runningThread is set before the start so CanStartThread blocks another job at once.
            isStopRequested = false;
            runningThread = thread;
            thread.StartThread();
        }

        private void StopRunningThread()
        {
            // OnProgress passes this flag back to the worker as isBreak.
            isStopRequested = true;
            DownloadThread download = runningThread as DownloadThread;
            if (download != null)
                download.SignalStop();
            FileUploadThread upload = runningThread as FileUploadThread;
            if (upload != null)
                upload.SignalStop();
            FWUpdateThread update = runningThread as FWUpdateThread;
            if (update != null)
                update.StopThread();
            // A stopped upload, download or firmware update skips its end callback, so the run is ended here.
            if (download == null && upload == null && update == null)
                return;
            // WaitUntilEnd runs on the UI thread and holds the window until the worker returns.
            runningThread.WaitUntilEnd();
            runningThread = null;
            progress.Value = 0;
            lStatus.Text = Language.Instance.Get("MainForm.Job.Stopped");
            UpdateConnectionState();
        }

        /// <summary>
        /// Progress of the file threads, called on their worker thread.
        /// </summary>
        private void OnProgress(uint current, uint max, out bool isBreak)
        {
            // isBreak is answered at once from the flag, and the bar update is posted without
            // waiting for the UI thread.
            isBreak = isStopRequested;
            BeginInvoke((Action)(() =>
            {
                // A progress posted before Stop ended the run leaves the bar reset.
                if (runningThread == null)
                    return;
                // Maximum is at least 1 and Value never exceeds it. A max of 0 gives Maximum 1,
                // and 120 of 100 shows 100.
                progress.Maximum = (int)Math.Max(max, 1);
                progress.Value = (int)Math.Min(current, (uint)progress.Maximum);
            }));
        }

        /// <summary>
        /// Ends a thread's run on the UI thread and shows how it went.
        /// </summary>
        private void OnThreadEnd(string messageKey, bool isError)
        {
            BeginInvoke((Action)(() =>
            {
                runningThread = null;
                progress.Value = 0;
                // The list is refreshed only while a connection remains.
                if (fmToolApp.Controler != null)
                    RefreshFiles();
                // An error shows Job.Failed instead of the job's own message.
                lStatus.Text = Language.Instance.Get(isError ? "MainForm.Job.Failed" : messageKey);
                UpdateConnectionState();
            }));
        }

        private void Download_Click(object sender, EventArgs e)
        {
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> files = GetSelectedFiles();
            if (files.Count == 0 || !CanStartThread())
                return;
            using (FolderBrowserDialog d = new FolderBrowserDialog { SelectedPath = Config.Instance.DataDirectory })
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                // Declared before assignment so the lambda can read thread.IsError. The callback
                // runs only after the worker starts, by which time thread is set.
                DownloadThread thread = null;
                thread = new DownloadThread(fmToolApp, OnProgress, (name, number, isLast) =>
                {
                    // The callback fires once per file, and only the last one ends the run.
                    if (isLast)
                        OnThreadEnd("MainForm.Files.Downloaded", thread.IsError);
                });
                thread.Files = files;
                thread.DestinationDir = d.SelectedPath;
                StartThread(thread);
            }
        }

        private void Upload_Click(object sender, EventArgs e)
        {
            if (!CanStartThread())
                return;
            using (OpenFileDialog d = new OpenFileDialog())
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                FileUploadThread thread = null;
                thread = new FileUploadThread(fmToolApp, d.FileName, Path.GetFileName(d.FileName), OnProgress,
                    () => OnThreadEnd("MainForm.Files.Uploaded", thread.IsError));
                StartThread(thread);
            }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> files = GetSelectedFiles();
            if (files.Count == 0 || !CanStartThread())
                return;
            if (MessageBox.Show(this, Language.Instance.Get("MainForm.Files.DeleteQuestion"), fmToolApp.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Runs on the UI thread and waits for the meter. CanStartThread above keeps it from
            // running during a job.
            fmToolApp.Controler.DeleteFiles(files);
            RefreshFiles();
        }

        private void FirmwareUpdate_Click(object sender, EventArgs e)
        {
            if (!CanStartThread())
                return;
            using (OpenFileDialog d = new OpenFileDialog { Filter = "*.bin|*.bin|*.*|*.*" })
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                ulong size;
                // A file the controller rejects stops here before any job starts. The checked size
                // is passed to the thread.
                if (!fmToolApp.Controler.CheckFwFile(d.FileName, out size))
                {
                    MessageBox.Show(this, Language.Instance.Get("MainForm.Firmware.BadFile"), fmToolApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                FWUpdateThread thread = null;
                // The reset question uses Invoke, which waits for the answer, so the worker has
                // CancelReset before it goes on. Any answer but Yes cancels the reset.
                thread = new FWUpdateThread(fmToolApp, d.FileName, OnProgress,
                    () => OnThreadEnd("MainForm.Firmware.Updated", thread.IsError),
                    () => Invoke((Action)(() => thread.CancelReset = MessageBox.Show(this,
                        Language.Instance.Get("MainForm.Firmware.ResetQuestion"), fmToolApp.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes)),
                    size);
                StartThread(thread);
            }
        }

        /// <summary>
        /// Parses a downloaded log with the parser its header and name choose, and writes the CSV
        /// beside it.
        /// </summary>
        private void ExportCsv_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog { InitialDirectory = Config.Instance.DataDirectory })
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                // The CSV goes beside the log, with the same name and the .csv extension.
                string csv = Path.ChangeExtension(d.FileName, ".csv");
                try
                {
                    ExportLogToCsv(d.FileName, csv);
                    MessageBox.Show(this, string.Format(Language.Instance.Get("MainForm.Export.Done"), csv), fmToolApp.AppName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, string.Format(Language.Instance.Get("MainForm.Export.Failed"), ex.Message), fmToolApp.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void ExportLogToCsv(string logFile, string csvFile)
        {
            // Upper-cased so the name tests ignore case. The tests run in order, so "STARTUP.BIN"
            // takes the binary branch.
            string name = Path.GetFileName(logFile).ToUpperInvariant();
            // Null while disconnected. Only DEFAULT.BIN dumps and START logs parse without it.
            FlowMeterController c = fmToolApp.Controler;
            using (FileStream stream = System.IO.File.OpenRead(logFile))
            {
                if (name.EndsWith(".BIN"))
                {
                    System.IO.File.WriteAllText(csvFile, ParseBinFile(name, stream, c));
                    return;
                }
                if (name.Contains("START"))
                {
                    StartupParser p = new StartupParser();
                    p.Parse(stream);
                    System.IO.File.WriteAllText(csvFile, p.ToString());
                    return;
                }
                // Every other log needs the "DATA:" header, which CommonParser reads first.
                CommonParser common = new CommonParser();
                common.Parse(stream);
                if (common.IsiSonic4000)
                {
                    iSonic4000TotalizersParser p = new iSonic4000TotalizersParser();
                    p.Parse(stream);
                    // The connected device must also be an iSonic 4000, or this cast throws. Its
                    // tank flag and units shape the CSV.
                    iSonic4000 device = (iSonic4000)c.Device;
                    new CsvExportIsonicTotal(fmToolApp) { IsTank = device.IsTank, UserUnits = device.Units }.ExportToFile(csvFile, p.Records);
                }
                else if (name.Contains("EVENT") || name.Contains("CONFIG"))
                {
                    ConfigEventParser p = new ConfigEventParser(c.Device.RegisterValues);
                    p.Parse(stream);
                    new CsvExportEventLog(fmToolApp).ExportToFile(csvFile, p.Records);
                }
                else
                {
                    TotalizersAndErrorsParser p = new TotalizersAndErrorsParser(c.DeviceType);
                    p.Parse(stream);
                    // The totalizer unit is read live from the connected meter, not taken from the
                    // file.
                    new CsvExportTotalErr(fmToolApp, (VolumeUnits)c.ReadTotalizerUnit()).ExportToFile(csvFile, p.Records);
                }
            }
        }

        /// <summary>
        /// The binary dumps: DEFAULT.BIN, the configuration dump and the totalizer dump of the
        /// connected family, written as name and value lines.
        /// </summary>
        private string ParseBinFile(string name, Stream stream, FlowMeterController c)
        {
            StringBuilder sb = new StringBuilder();
            // DEFAULT is tested first, so a name holding both words uses the default parser.
            if (name.Contains("DEFAULT") || name.Contains("CONFIG"))
            {
                DefaultBinValues values;
                if (name.Contains("DEFAULT"))
                {
                    DefaultBinParser p = new DefaultBinParser();
                    p.Parse(stream);
                    values = p.Values;
                }
                else
                {
                    // The M1000R family has its own layout, and every other family uses the M5000
                    // parser.
                    BaseConfigBinParser p = c.IsM1000RFamily ? (BaseConfigBinParser)new M1000ConfigBinParser(true) : new M5000ConfigBinParser(true);
                    p.Parse(stream);
                    values = p.Values;
                }
                foreach (DefaultBinItem item in values.Items)
                    sb.AppendLine(item.Name + ";" + item.Value);
                return sb.ToString();
            }
            // When IsM5000 holds, the parser's own text is written; the other families write
            // name;value lines.
            if (c.IsM5000)
            {
                M5000TotalBinParser p = new M5000TotalBinParser();
                p.Parse(stream);
                return p.ToString();
            }
            ITotalParser total;
            // The first matching family picks the parser. Anything unmatched is read as M5000 v2,
            // given the app version read from the meter.
            if (c.IsM1000RFamily)
                total = new M1000TotalBinParser();
            else if (c.IsiSonic4000)
                total = new iSonicTotalBinParser();
            else if (c.IsWaterUtilityMeter)
                total = new WaterMeterTotalBinParser();
            else
                total = new M5000v2TotalBinParser(new AppVersion(c.ReadAppVersion()));
            total.Parse(stream);
            foreach (TotalBinItem item in total.Items)
                sb.AppendLine(item.Name + ";" + item.Value);
            return sb.ToString();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A running job is stopped first. A job of a kind StopRunningThread does not handle is
            // still running afterwards, so it is stopped directly. Then the link is closed and the
            // settings saved.
            if (runningThread != null)
            {
                StopRunningThread();
                if (runningThread != null)
                    runningThread.StopThread();
            }
            fmToolApp.Disconnect();
            Config.Instance.Save();
            base.OnFormClosing(e);
        }
    }
}
