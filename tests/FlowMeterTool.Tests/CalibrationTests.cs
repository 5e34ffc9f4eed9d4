using System;
using System.Globalization;
using System.IO;
using CalibrationUploader;
using Dorvimex.Configs;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.Calibration;
using Dorvimex.FlowMeter.Calibration.UI;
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
        /// Types a value into the table cell of a row and point, as the grid would.
        /// </summary>
        private static void Enter(CalibrationForm form, Func<CalibrationManager, MeasureRow> row, int point, double value)
        {
            int index = form.Manager.measures.Rows.IndexOf(row(form.Manager));
            form.ManagerUI.tablePoints.Rows[index][point + 1] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void Compute_GivesTheFittedFactor_AndTheHostWritesItToTheMeter()
        {
            FmToolApp app = ConnectPrepared();
            using (CalibrationForm form = new CalibrationForm(app))
            {
                CalibrationManager cm = form.Manager;
                Assert.Equal(50, cm.Info.DiameterMM);
                Assert.Equal(100, cm.Info.PulseRatioLitres, 6);
                Assert.Equal(40, cm.Info.QMaxM3H, 6);

                // Weighed runs of 60 s at 20 °C, and meter pulses that lie exactly on the line.
                double area = Math.PI / 4 * 0.05 * 0.05;
                for (int i = 0; i < Kilograms.Length; i++)
                {
                    double density = FlowUnitsHelper.GetWaterDensityTanaka(20);
                    double real = Kilograms[i] / (density * 60) * FlowUnitsHelper.AirPressureCorrection / area;
                    double measured = (real - Intercept) / Slope;
                    Enter(form, m => m.endScaleWeight, i, Kilograms[i]);
                    Enter(form, m => m.pulsesCount, i, measured * area * 60 * 100000);
                }
                form.ManagerUI.Compute(false);

                // v = DF * signal + HZ, so the fitted line gives DF' = DF * b1 and HZ' = HZ * b1 + b0,
                // and the runs corrected with them show no error.
                Assert.Equal(OldFactor * Slope, cm.GetNewDF(), 9);
                Assert.Equal(OldZero * Slope + Intercept, cm.GetNewHZ(), 9);
                foreach (double e in cm.errPercentNew.Points)
                    Assert.Equal(0, e, 6);

                form.WriteNewFactorAndZero();
                Assert.Equal(OldFactor * Slope, app.Controler.ReadDetectorFactor(), 5);
                Assert.Equal(OldZero * Slope + Intercept, app.Controler.ReadDetectorZero(), 5);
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
                Enter(form, m => m.endScaleWeight, 1, 123.5);
                form.SaveData();
                Assert.True(File.Exists(Path.Combine(Config.Instance.DataDirectory, form.Manager.Info.ElectronicsSN + ".csv")));

                Enter(form, m => m.endScaleWeight, 1, 0);
                form.ManagerUI.Compute(false);
                form.LoadData();
                Assert.Equal(123.5, form.Manager.endScaleWeight.Points[1]);
            }
            app.Disconnect();
        }
    }
}
