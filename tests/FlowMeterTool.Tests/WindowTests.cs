/*
 * Drives the program's windows and background jobs against the StandIn fixture, which xUnit
 * creates once and shares across this class. Private fields and methods of the forms are reached
 * by reflection through Field and Call. WaitFor pumps the WinForms message loop while it polls, so
 * the UI-thread callbacks of running jobs get handled. Several tests start FormMain first, which
 * sets the shared Language instance that the other windows read. Each test disconnects its
 * FmToolApp at the end so the next test can connect again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorvimex.Configs;
using Dorvimex.Globalization.Languages;
using Dorvimex.ToolsLibrary;
using FlowMeterConsole.Forms;
using FlowMeterTool.Business;
using FlowmeterTool.Business;
using FlowMeterTool.FWUpdate;
using FlowMeterTool.Upload;
using Entities;
using Xunit;

namespace FlowMeterTool.Tests
{
    /// <summary>
    /// The program's windows as it runs them, against the stand-in meter.
    /// </summary>
    public class WindowTests : IClassFixture<StandIn>
    {
        private readonly StandIn meter;

        public WindowTests(StandIn meter)
        {
            this.meter = meter;
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// call then fails with a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls for at most 20 seconds. DoEvents lets queued UI work such as progress updates
            // and thread-end callbacks run while the test thread waits.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Checked again after the loop, so a timeout fails the test instead of passing
            // silently.
            Assert.True(done());
        }

        [Fact]
        public void Config_SavesAndLoadsWhatTheDialogSets()
        {
            meter.Select("M2000");
            var s = Config.Instance.Settings;
            s.modbusAddress = 7;
            // The edited settings are assigned back before Save, as the dialog's callback does.
            Config.Instance.Settings = s;
            Config.Instance.Save();
            // Passing true lets Activator use a non-public constructor, so a fresh Config is read
            // from the saved file instead of reusing Config.Instance. The port string proves that
            // Select had stored the fixture's TCP endpoint.
            var loaded = (Config)Activator.CreateInstance(typeof(Config), true);
            Assert.Equal("TCPIP,127.0.0.1," + meter.Port, loaded.Settings.lastComPort);
            Assert.Equal("M2000", loaded.Settings.lastDeviceType);
            Assert.Equal(7, loaded.Settings.modbusAddress);
        }

        /// <summary>
        /// The main window as Program starts it; the other windows take its icon.
        /// </summary>
        static FormMain StartMainForm()
        {
            // The language must be the shared instance before FormMain is built, because the
            // windows read Language.Instance.
            var la = new Dorvimex.Globalization.ExcelXml.Language();
            Language.SetInstance(la);
            la.LoadLanguages();
            FormMain form = new FormMain();
            form.Show();
            return form;
        }

        [Fact]
        public void FormMain_ConnectsAndShowsTheDeviceDescription()
        {
            using (FormMain form = StartMainForm())
            {
                meter.Select("Auto detect");
                ToolStripMenuItem connect = MenuItem(form, "MainForm.Menu.Connect");
                connect.PerformClick();
                // The fixture is set to auto-detect, so the title shows the type the meter
                // reports, not one chosen in settings.
                Assert.StartsWith("FlowMeterTool - M5000 v. 2 (12345678", form.Text);
                Assert.Equal("Connect", connect.Text);
                // fmToolApp is private, so the test disconnects it through reflection to leave the
                // fixture free.
                Field<FmToolApp>(form, "fmToolApp").Disconnect();
            }
        }

        static ToolStripMenuItem MenuItem(FormMain form, string languageKey)
        {
            // Searches only the items one level below the top menu, matching on the language key
            // stored in Tag. Single throws if none or more than one item matches.
            return form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Tag as string == languageKey);
        }

        static object Call(object o, string method, params object[] args)
        {
            // Looks up by name alone, so it needs the method to have no overloads.
            return o.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Files > Stop ends a running firmware update, before its restart question, and a running
        /// upload itself, so the next upload starts, and its result stays in the status line after
        /// the file list is refreshed.
        /// </summary>
        [Fact]
        public void Stop_EndsTheFirmwareUpdateAndTheUpload_AndTheNextUploadRunsAndShowsItsResult()
        {
            using (FormMain form = StartMainForm())
            {
                meter.Select("M5000 v. 2");
                MenuItem(form, "MainForm.Menu.Connect").PerformClick();
                FmToolApp app = Field<FmToolApp>(form, "fmToolApp");
                ToolStripProgressBar progress = Field<ToolStripProgressBar>(form, "progress");
                ToolStripStatusLabel status = Field<ToolStripStatusLabel>(form, "lStatus");
                string file = Path.Combine(meter.LocalDir(), "BIG.DLT");
                // 200000 bytes, each the low byte of i * 13. The file is large enough that
                // progress shows before the job ends, and varied enough that a shifted or dropped
                // block would fail the final comparison.
                byte[] data = Enumerable.Range(0, 200000).Select(i => (byte)(i * 13)).ToArray();
                File.WriteAllBytes(file, data);
                // Binds the form's own progress handler, so both jobs report to the progress bar
                // the test watches.
                var onProgress = (Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate)Delegate.CreateDelegate(
                    typeof(Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate), form, "OnProgress");

                bool resetAsked = false;
                foreach (ExThread stopped in new ExThread[] {
                    new FWUpdateThread(app, file, onProgress, null, () => resetAsked = true, (ulong)data.Length),
                    new FileUploadThread(app, file, "BIG.DLT", onProgress, null) })
                {
                    // Each job is stopped only after its first progress report. This shows Stop
                    // ends a job that has really started, not one still queued.
                    Call(form, "StartThread", stopped);
                    WaitFor(() => progress.Value > 0);
                    MenuItem(form, "MainForm.Menu.Stop").PerformClick();
                    // Lets the form handle the stop before its fields are checked.
                    Application.DoEvents();
                    Assert.Null(Field<object>(form, "runningThread"));
                    Assert.Equal(0, progress.Value);
                    Assert.Equal(Language.Instance.Get("MainForm.Job.Stopped"), status.Text);
                }
                // The firmware job was stopped before it reached its restart callback.
                Assert.False(resetAsked);

                FileUploadThread second = null;
                // second is declared first so its end callback can read second.IsError.
                // OnThreadEnd then writes the result text that the test expects to find in the
                // status line.
                second = new FileUploadThread(app, file, "BIG.DLT", onProgress,
                    () => Call(form, "OnThreadEnd", "MainForm.Files.Uploaded", second.IsError));
                Call(form, "StartThread", second);
                WaitFor(() => Field<object>(form, "runningThread") == null);
                Assert.Equal(Language.Instance.Get("MainForm.Files.Uploaded"), status.Text);
                // The copy in the fixture's FilesDir must match byte for byte, which proves the
                // stopped upload did not block or corrupt this one.
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(meter.FilesDir, "BIG.DLT")));
                app.Disconnect();
            }
        }

        [Fact]
        public void RegistersForm_ReadsAllAndWritesChangedValues_AlsoOnesTheFilterHides()
        {
            FmToolApp app = meter.Connect();
            // FormMain is started only to set up the shared language and icon. The registers
            // window gets its own FmToolApp from the fixture.
            using (StartMainForm())
            using (RegistersForm form = new RegistersForm(app))
            {
                form.Show();
                // The tool panel becomes visible once the initial read-all has finished. The grid
                // is filled only after that.
                WaitFor(() => Field<Panel>(form, "panelTool").Visible);
                DataGridView grid = Field<DataGridView>(form, "gwValues");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DetectorFactor");
                row.Cells[1].Value = "2.25";
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DetectorZero").Cells[1].Value = "1.75";
                // The filter hides the DetectorZero row. The read-back below shows Write All still
                // writes its changed value.
                Field<TextBox>(form, "tFilter").Text = "DetectorFactor";
                Field<Button>(form, "buttonWriteAll").PerformClick();
            }
            // Values are read back from the meter itself and compared to four decimal places.
            Assert.Equal(2.25, app.Controler.ReadDetectorFactor(), 4);
            Assert.Equal(1.75, app.Controler.ReadFloat(Registers.DetectorZero), 4);
            app.Disconnect();
        }

        [Fact]
        public void DiagnosticPackage_HoldsTheRegistersAndTheMetersFiles()
        {
            // Placing a file on the meter first lets the package be checked for copies of the
            // meter's files.
            File.WriteAllText(Path.Combine(meter.FilesDir, "DIAG.DLT"), "log");
            Config.Instance.DataDirectory = Path.Combine(Config.Path, "Data");
            // The package is written under DataDirectory, so the folder has to exist before the
            // job runs.
            Directory.CreateDirectory(Config.Instance.DataDirectory);
            FmToolApp app = meter.Connect();
            var thread = new DiagnosticPackageThread(app, null, null, null);
            thread.StartThread();
            // StartThread and WaitUntilEnd run the job to completion without a window.
            thread.WaitUntilEnd();
            app.Disconnect();
            // The package name includes the electronics serial number that the connection read
            // from the meter.
            string zip = Path.Combine(Config.Instance.DataDirectory, "Diagnostic", "DiagnosticPackage " + app.ElectronicsSN + ".zip");
            using (var z = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
            {
                var names = z.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("all_registers.csv", names);
                Assert.Contains("DIAG.DLT", names);
            }
        }

        /// <summary>
        /// Communication settings as the main window opens them outside the manufacturing tool,
        /// where the saved "Auto detect" is not listed: the first listed type is shown and OK saves it.
        /// </summary>
        [Fact]
        public void CommunicationSettings_OkSavesTheFirstListedType_WhenTheSavedOneIsNotListed()
        {
            meter.Select("Auto detect");
            using (StartMainForm())
            using (var f = new FlowMeter.UI.Common.SelectDeviceForm(false, s => Config.Instance.Settings = s, Config.Instance.Settings, Language.Instance))
            {
                f.Show();
                Field<Button>(f, "buttonOk").PerformClick();
            }
            // The test expects index 1 of GetDevices to be the first type the dialog lists when
            // the saved "Auto detect" is absent.
            Assert.Equal(DORVIMEX.FlowMeter.Devices.FlowMeterDevices.GetDevices()[1].ToString(), Config.Instance.Settings.lastDeviceType);
        }
    }
}
