/*
 * Opens each meter family's settings window against a StandIn process of that model, started by a
 * small subclass per model. Each test saves a value through the controller, checks that the
 * window's field shows it, edits the field and checks that buttonModify wrote it back. The windows
 * have no message loop of their own, so Open, Click and Pump call Application.DoEvents in polling
 * loops. CloseMessageBoxes closes and counts any message box a step raises. Fields are found by
 * the register number kept in each control's Tag. Tests that need a meter create and dispose their
 * own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Entities;
using Export;
using FlowMeter.Entities;
using FlowMeterTool.Forms;
using FlowMeterTool.Forms.Settings.UIControls;
using FlowMeterTool.UI;
using FlowMeterTool.UI.Controls;
using Xunit;

namespace FlowMeterTool.Tests
{
    /// <summary>
    /// Each family's settings window against the stand-in playing that model: the window reads
    /// the meter's values into its controls and its Save button writes a changed field back.
    /// </summary>
    public class SettingsWindowsTests
    {
        /// <summary>
        /// Each subclass only passes a model name to the protected StandIn constructor.
        /// </summary>
        class M1000Meter : StandIn { public M1000Meter() : base("M1000") { } }
        class M2000Meter : StandIn { public M2000Meter() : base("M2000") { } }
        class M5000v2Meter : StandIn { public M5000v2Meter() : base("M5000v2") { } }
        class ISonicMeter : StandIn { public ISonicMeter() : base("iSonic4000") { } }

        [Fact]
        public void M1000_ReadsSavesAndClearsT1()
        {
            using (var meter = new M1000Meter())
            {
                FmToolApp app = meter.Connect();
                // The value is saved before the window opens, so the field can only show 123 if
                // the window read it from the meter.
                app.Controler.SaveUInt16((ushort)Registers.BatchQSamples, 123);
                var form = new M1000SettingsForm(app);
                Open(form, "tabPageMeterSetup");
                Control c = Field(form, Registers.BatchQSamples);
                Assert.Equal("123", c.Text);

                ((NumericUpDown)c).Value = 456;
                // Reading the register back through the controller, not the field, shows that 456
                // reached the meter.
                Click(form, "buttonModify");
                Assert.Equal("456", app.Controler.ReadRegister(Registers.BatchQSamples).Value);

                Open(form, "tabPageClearTotals");
                // Clearing T1 is checked by the command it leaves in CommandRequest, read back as
                // 7.
                Click(form, "bCT1");
                Assert.Equal("7", app.Controler.ReadRegister(Registers.CommandRequest).Value);
                form.Close();
                app.Disconnect();
            }
        }

        [Fact]
        public void M2000_ReadsSavesAndClearsTheErrorCounters()
        {
            using (var meter = new M2000Meter())
            {
                FmToolApp app = meter.Connect();
                app.Controler.SaveUInt16((ushort)Registers.REG_YEAR_OF_PRODUCTION, 2015);
                var form = new M2000SettingsForm(app);
                Open(form, "tabPageMeterSetup");
                Control c = Field(form, Registers.REG_YEAR_OF_PRODUCTION);
                Assert.Equal("2015", c.Text);

                ((NumericUpDown)c).Value = 2021;
                Click(form, "buttonModify");
                Assert.Equal("2021", app.Controler.ReadRegister(Registers.REG_YEAR_OF_PRODUCTION).Value);

                Open(form, "tabPageErrors");
                // This button raises one message box, which has to be closed before Click can
                // return; the clear then shows as 13 in CommandRequest.
                Assert.Equal(1, CloseMessageBoxes(() => Click(form, "buttonClearErrors")));
                Assert.Equal("13", app.Controler.ReadRegister(Registers.CommandRequest).Value);
                form.Close();
                app.Disconnect();
            }
        }

        [Fact]
        public void M5000v2_ReadsAndSavesAnEnum()
        {
            using (var meter = new M5000v2Meter())
            {
                FmToolApp app = meter.Connect();
                app.Controler.SaveUInt16((ushort)Registers.Units_of_Volume, 1);
                // The expected texts for values 1 and 2 come from app.EnumText rather than
                // literals, so the check holds for whatever text table is loaded.
                string text1 = app.EnumText.GetText(3, 1);
                string text2 = app.EnumText.GetText(3, 2);
                var form = new M5000SettingsForm(app);
                Open(form, "tabPageMeterSetup");
                var cb = (ComboBox)Field(form, Registers.Units_of_Volume);
                Assert.Equal(text1, cb.Text);

                // Selecting by exact text picks value 2. After saving, a register read gives that
                // value's text, not its number.
                cb.SelectedIndex = cb.FindStringExact(text2);
                Click(form, "buttonModify");
                Assert.Equal(text2, app.Controler.ReadRegister(Registers.Units_of_Volume).Value);
                form.Close();
                app.Disconnect();
            }
        }

        [Fact]
        public void ISonic4000_ReadsAndSavesTheTankSetup()
        {
            using (var meter = new ISonicMeter())
            {
                FmToolApp app = meter.Connect();
                // The unit codes are saved before the window opens, so it reads named units rather
                // than the zeroed ones.
                SetUnits(app);
                app.Controler.SaveFloat32(Registers.MeasReferenceHight, 2.5);
                var form = new iSonic4000SettingsForm(app);
                Open(form, "tabPageMeterSetup");
                Control c = Field(form, Registers.MeasReferenceHight);
                // The text is polled for, with messages pumped for up to the default 10 s, until
                // it shows "2.500".
                Pump(() => c.Text == "2.500");
                Assert.Equal("2.500", c.Text);

                ((NumericUpDown)c).Value = 3.25m;
                Click(form, "buttonModify");
                // 3.25 is exact in float32, so the read-back can be compared with Equal.
                Assert.Equal(3.25f, app.Controler.ReadFloat(Registers.MeasReferenceHight));
                form.Close();
                app.Disconnect();
            }
        }

        [Fact]
        public void ISonic4000_TableExportThenImportGivesTheSamePoints()
        {
            var units = new iSonicUserUnits();
            var points = new List<iSonicConversionTablePoint>();
            for (int i = 0; i < 5; i++)
                points.Add(new iSonicConversionTablePoint(true, units, i + 1, i * 0.25f, i * i * 1.5f));
            string file = Path.Combine(Path.GetTempPath(), "isonic-table-" + Guid.NewGuid() + ".csv");

            // Export and import have to agree on delimiter, decimal comma, units and tank flag.
            // The import is given no header setting, so the equality below also checks that the
            // header line the export writes is passed over.
            var export = new CsvExportIsonicTable(null) { Delimeter = ";", DecimalSeparator = ",", UserUnits = units, IsAddColumnHeader = true, IsTank = true };
            export.ExportToFile(file, points);
            var import = new CsvImportIsonicTable(null) { Delimeter = ";", DecimalSeparator = ",", UserUnits = units, IsTank = true };
            List<iSonicConversionTablePoint> read = import.ImportFromFile(file);
            File.Delete(file);

            // Points are compared as tuples of number, level and value, so other members of the
            // point type take no part.
            Assert.Equal(points.Select(p => Tuple.Create(p.Number, p.WaterLevel, p.Value)), read.Select(p => Tuple.Create(p.Number, p.WaterLevel, p.Value)));
        }

        /// <summary>
        /// Metre, m3/s and m3, which the stand-in's zeroed unit registers do not name.
        /// </summary>
        static void SetUnits(FmToolApp app)
        {
            app.Controler.SaveUInt16((ushort)Registers.iSonicUnitcodesLength, 45);
            app.Controler.SaveUInt16((ushort)Registers.iSonicUnitcodesVolumetricflow, 28);
            app.Controler.SaveUInt16((ushort)Registers.iSonicUnitcodesVolume, 43);
        }

        /// <summary>
        /// Shows the window, which reads on Load, and selects the tab, which reads that tab.
        /// </summary>
        static void Open(Form form, string tabPage)
        {
            // The window is shown only on the first call; later calls just switch tabs. The fixed
            // 300 ms pumps let the Load and tab reads start, since there is no condition to wait
            // on.
            if (!form.Visible)
            {
                form.Show();
                Pump(() => false, 300);
            }
            // Find searches nested controls, and [0] throws when the name is absent, which fails
            // the test at that step.
            var tabs = (TabControl)form.Controls.Find("tabControl1", true)[0];
            tabs.SelectedTab = (TabPage)form.Controls.Find(tabPage, true)[0];
            Pump(() => false, 300);
        }

        static Control Field(Form form, Registers register)
        {
            // Generated fields carry their register number in Tag as a ushort; First throws if no
            // control has it.
            return All(form).First(c => c.Tag is ushort && (ushort)c.Tag == (ushort)register);
        }

        /// <summary>
        /// Clicks once the button is enabled, and waits until a read it starts has ended.
        /// </summary>
        static void Click(Form form, string name)
        {
            var button = (Button)form.Controls.Find(name, true)[0];
            // The 300 ms pause lets the click's work disable the button first; without it the
            // final wait for Enabled could pass at once.
            Pump(() => button.Enabled);
            button.PerformClick();
            Pump(() => false, 300);
            Pump(() => button.Enabled);
        }

        static IEnumerable<Control> All(Control parent)
        {
            // A control is yielded before its children, so tab pages and panels at any depth are
            // covered.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Runs the window's messages until done is true or the time is up.
        /// </summary>
        static void Pump(Func<bool> done, int milliseconds = 10000)
        {
            // The loop uses wall-clock time and sleeps 10 ms per turn. When time runs out it
            // returns quietly, so callers assert afterwards.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The meter goes away before the table is saved: the failure is shown and the table
        /// buttons work again.
        /// </summary>
        [Fact]
        public void ISonic4000_TableSaveThatFailsSaysSoAndKeepsTheTableButtons()
        {
            // No using here, because the meter is disposed partway through to cut the link while
            // the window stays open.
            var meter = new ISonicMeter();
            FmToolApp app = meter.Connect();
            SetUnits(app);
            var form = new iSonic4000SettingsForm(app);
            Open(form, "tabPageCalculation");
            Control save = form.Controls.Find("bSaveTable", true)[0];
            // The table buttons are waited for before anything is clicked.
            Pump(() => save.Enabled);
            Click(form, "bFillTable");
            // Killing the StandIn process takes the meter away before the save.
            meter.Dispose();
            Assert.Equal(1, CloseMessageBoxes(() => Click(form, "bSaveTable")));
            Assert.True(save.Enabled && form.Controls.Find("bLoadTable", true)[0].Enabled);
            form.Close();
        }

        /// <summary>
        /// Rows flagged invisible (no control), rows without a register and the 0x202 row on an
        /// M5000 are passed over when labelling, reading and saving, and the rows after them are
        /// written.
        /// </summary>
        [Fact]
        public void ParameterTables_PassOverRowsWithoutAControlOrARegister()
        {
            using (var meter = new M5000v2Meter())
            {
                FmToolApp app = meter.Connect();
                var form = new Form();
                // The tables are generated onto a bare form, not a settings window. The generator
                // gets an invisible row addressed by DetectorFactor, an empty RowItem2, and two
                // rows cast from registers.
                var table2 = new UIParameterGenerator2(app, form, app.Device.RegisterValues);
                table2.Generate(new RowItem2 { Address = Registers.DetectorFactor, IsFromAddress = true, IsVisible = false },
                    new RowItem2(), (RowItem2)Registers.M5000PulsePulsesPerM3, (RowItem2)Registers.AmplifierFactor);
                table2.UpdateLabelForAllControls();
                // The value given here belongs to DetectorFactor, the row that has no control.
                table2.SetValueForAllControls(app.GetRegisterValueByAddress(Registers.DetectorFactor));
                var table = new UIParameterGenerator(app, form, app.Device.RegisterValues);
                // An empty row before DetectorZero makes the second generator meet a row without a
                // register too.
                table.Generate(new RowItem(), Registers.DetectorZero);
                table.ReadValuesForAllControls();

                ((NumericUpDown)Field(form, Registers.AmplifierFactor)).Value = 1.5m;
                ((NumericUpDown)Field(form, Registers.DetectorZero)).Value = 2.5m;
                // Both saves must pass without a message box. The fields after the passed-over
                // rows must still reach the meter.
                Assert.Equal(0, CloseMessageBoxes(() => { table2.SaveAllChanged(); table.SaveAllChanged(); }));
                Assert.Equal(1.5f, app.Controler.ReadFloat(Registers.AmplifierFactor));
                Assert.Equal(2.5f, app.Controler.ReadFloat(Registers.DetectorZero));
                form.Dispose();
                app.Disconnect();
            }
        }

        /// <summary>
        /// Runs the action, closing each message box it shows, and gives how many there were.
        /// </summary>
        static int CloseMessageBoxes(Action action)
        {
            int count = 0;
            // A Forms timer ticks on the UI thread, so it only runs while action pumps messages,
            // in Pump or in a modal box's own loop. Only forms whose type is named MessageBoxForm
            // are closed.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the forms first, because closing one changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.Close();
                        count++;
                    }
                };
                timer.Start();
                action();
            }
            // The timer is disposed before returning, so a box shown later is not counted.
            return count;
        }
    }
}
