using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorvimex.Configs;
using Dorvimex.Globalization.Languages;
using FlowMeterConsole.Forms;
using FlowMeterTool.Business;
using FlowmeterTool.Business;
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

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void Config_SavesAndLoadsWhatTheDialogSets()
        {
            meter.Select("M2000");
            var s = Config.Instance.Settings;
            s.modbusAddress = 7;
            Config.Instance.Settings = s;
            Config.Instance.Save();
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
                ToolStripMenuItem connect = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                    .SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Tag as string == "MainForm.Menu.Connect");
                connect.PerformClick();
                Assert.StartsWith("FlowMeterTool - M5000 v. 2 (12345678", form.Text);
                Assert.Equal("Connect", connect.Text);
                Field<FmToolApp>(form, "fmToolApp").Disconnect();
            }
        }

        [Fact]
        public void RegistersForm_ReadsAllAndWritesAChangedValue()
        {
            FmToolApp app = meter.Connect();
            using (StartMainForm())
            using (RegistersForm form = new RegistersForm(app))
            {
                form.Show();
                WaitFor(() => Field<Panel>(form, "panelTool").Visible);
                DataGridView grid = Field<DataGridView>(form, "gwValues");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DetectorFactor");
                row.Cells[1].Value = "2.25";
                Field<Button>(form, "buttonWriteAll").PerformClick();
            }
            Assert.Equal(2.25, app.Controler.ReadDetectorFactor(), 4);
            app.Disconnect();
        }

        [Fact]
        public void DiagnosticPackage_HoldsTheRegistersAndTheMetersFiles()
        {
            File.WriteAllText(Path.Combine(meter.FilesDir, "DIAG.DLT"), "log");
            Config.Instance.DataDirectory = Path.Combine(Config.Path, "Data");
            Directory.CreateDirectory(Config.Instance.DataDirectory);
            FmToolApp app = meter.Connect();
            var thread = new DiagnosticPackageThread(app, null, null, null);
            thread.StartThread();
            thread.WaitUntilEnd();
            app.Disconnect();
            string zip = Path.Combine(Config.Instance.DataDirectory, "Diagnostic", "DiagnosticPackage " + app.ElectronicsSN + ".zip");
            using (var z = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
            {
                var names = z.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).ToList();
                Assert.Contains("all_registers.csv", names);
                Assert.Contains("DIAG.DLT", names);
            }
        }
    }
}
