using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalibrationUploader;
using Dorvimex.Configs;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.Calibration;
using Dorvimex.FlowMeter.Calibration.UI;
using Dorvimex.Globalization.Languages;
using Entities;
using Xunit;

namespace FlowMeterTool.Tests
{
    public class CalibrationTests : IClassFixture<StandIn>
    {
        private const double OldFactor = 1.5, OldZero = 0.002;
        // The meter reads low: reference velocity = Slope * meter velocity + Intercept.
        private const double Slope = 1.02, Intercept = -0.003;
        private static readonly double[] Kilograms = { 150, 300, 450 };

        private readonly StandIn meter;

        public CalibrationTests(StandIn meter)
        {
            this.meter = meter;
            // The table's rows are found by their captions, in the program's English texts.
            var la = new Dorvimex.Globalization.ExcelXml.Language();
            Language.SetInstance(la);
            la.LoadLanguages();
            la.LoadByKey("eng");
        }

        /// <summary>
        /// The meter: DN50 (enum 6), 100000 pulses per m3, Qmax 40 m3/h, factor 1.5, zero 0.002.
        /// </summary>
        private FmToolApp ConnectPrepared()
        {
            FmToolApp app = meter.Connect("M5000 v. 2");
            app.Controler.SaveDetectorFactor(OldFactor);
            app.Controler.SaveDetectorZero(OldZero);
            app.Controler.SaveUInt16(Registers.DetectorDiameterEnum, 6);
            app.Controler.SaveFloat32(Registers.M5000PulsePulsesPerM3, 100000);
            app.Controler.SaveFlowUnit(FlowUnits.M3_H);
            app.Controler.SaveFloat32(Registers.FullScaleFlowUserUnits, 40);
            return app;
        }

        /// <summary>
        /// The table row with the caption of languageKey.
        /// </summary>
        private static DataGridViewRow Row(CalibrationForm form, string languageKey)
        {
            return WindowTests.Field<DataGridView>(form, "grid").Rows.Cast<DataGridViewRow>()
                .Single(r => r.Cells[0].Value as string == Language.Instance.Get(languageKey));
        }

        /// <summary>
        /// Types a value into the table cell of a row and point, as the grid would.
        /// </summary>
        private static void Enter(CalibrationForm form, string languageKey, int point, double value)
        {
            Row(form, languageKey).Cells[point + 1].Value = value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The window as the Device menu opens it: the runs typed into its table, a change of the
        /// temperature computes, and "Write to meter" writes the new factor and zero, then starts
        /// the next computation from what the meter now holds.
        /// </summary>
        [Fact]
        public void WriteToMeter_WritesTheFittedFactor_AndTheNextComputationStartsFromIt()
        {
            FmToolApp app = ConnectPrepared();
            using (CalibrationForm form = new CalibrationForm(app))
            {
                form.Show();
                // Weighed runs of 60 s at 21 °C, and meter pulses that lie exactly on the line.
                double area = Math.PI / 4 * 0.05 * 0.05;
                for (int i = 0; i < Kilograms.Length; i++)
                {
                    double density = FlowUnitsHelper.GetWaterDensityTanaka(21);
                    double real = Kilograms[i] / (density * 60) * FlowUnitsHelper.AirPressureCorrection / area;
                    double measured = (real - Intercept) / Slope;
                    Enter(form, "Calibration.UI.Scale.EndWeight", i, Kilograms[i]);
                    Enter(form, "Calibration.UI.Table.MeasuredPulses", i, measured * area * 60 * 100000);
                }
                WindowTests.Field<NumericUpDown>(form, "upTemperature").Value = 21;
                Button write = WindowTests.Field<Button>(form, "bWrite");

                // v = DF * signal + HZ, so the fitted line gives DF' = DF * b1 and HZ' = HZ * b1 + b0.
                write.PerformClick();
                Assert.Equal(OldFactor * Slope, app.Controler.ReadDetectorFactor(), 5);
                Assert.Equal(OldZero * Slope + Intercept, app.Controler.ReadDetectorZero(), 5);
                Assert.Contains("factor " + app.Controler.ReadDetectorFactor() + ",", WindowTests.Field<Label>(form, "lInfo").Text);

                write.PerformClick();
                Assert.Equal(OldFactor * Slope * Slope, app.Controler.ReadDetectorFactor(), 5);
            }
            app.Disconnect();
        }

        [Fact]
        public void SaveData_WritesTheRunsToTheDataDirectory_AndLoadDataReadsThemBack()
        {
            FmToolApp app = ConnectPrepared();
            Config.Instance.DataDirectory = Path.Combine(Config.Path, "Data-" + Guid.NewGuid());
            Directory.CreateDirectory(Config.Instance.DataDirectory);
            using (CalibrationForm form = new CalibrationForm(app))
            {
                Enter(form, "Calibration.UI.Scale.EndWeight", 1, 123.5);
                form.SaveData();
                Assert.True(File.Exists(Path.Combine(Config.Instance.DataDirectory, app.Controler.ReadSerialNumber() + ".csv")));

                Enter(form, "Calibration.UI.Scale.EndWeight", 1, 0);
                form.LoadData();
                DataGridViewRow row = Row(form, "Calibration.UI.Scale.EndWeight");
                Assert.Equal(123.5, double.Parse(row.Cells[2].Value.ToString(), CultureInfo.InvariantCulture));
            }
            app.Disconnect();
        }

        [Fact]
        public void ReadInfo_GivesTheFullScaleVelocityOfTheFullScaleFlow()
        {
            FmToolApp app = ConnectPrepared();
            using (CalibrationForm form = new CalibrationForm(app))
            {
                // 40 m3/h through DN50 is 5.66 m/s.
                double velocity = 40.0 / 3600 / (Math.PI / 4 * 0.05 * 0.05);
                Assert.Equal(velocity, WindowTests.Field<CalibrationManager>(form, "cm").Info.MaxVelocityMSec, 5);
            }
            app.Disconnect();
        }

        /// <summary>
        /// A double-click on the header of the first point column, and a reload of the defaults
        /// with their captions.
        /// </summary>
        [Fact]
        public void HeaderDoubleClick_ChangesNothing_AndUpdateCaptionsShowsTheDefaults()
        {
            FmToolApp app = ConnectPrepared();
            using (CalibrationForm form = new CalibrationForm(app))
            {
                // The grid's handler as .NET calls it for a header, with row index -1 (Mono's grid
                // raises no such event).
                const BindingFlags NonPublic = BindingFlags.NonPublic | BindingFlags.Instance;
                CalibrationManagerUI ui = WindowTests.Field<CalibrationManagerUI>(form, "ui");
                typeof(CalibrationManagerUI).GetMethod("OnCellDoubleClick", NonPublic).Invoke(ui, new object[] { null, new DataGridViewCellEventArgs(1, -1) });

                Enter(form, "Calibration.UI.Scale.EndWeight", 0, 150);
                typeof(CalibrationManagerUI).GetMethod("UpdateCaptions", NonPublic).Invoke(ui, null);
                Assert.Equal(0, double.Parse(Row(form, "Calibration.UI.Scale.EndWeight").Cells[1].Value.ToString(), CultureInfo.InvariantCulture));
            }
            app.Disconnect();
        }
    }
}
