/*
 * A small conversion calculator for calibration work. Kilograms become litres at the conditions'
 * water temperature. Flow in m³/s, or m³/h converted to m³/s, becomes velocity in m/s for the
 * meter's diameter. Each editable spinner's change handler recomputes only its own read-only
 * result. RecalcAll refreshes all three results and the header, then writes the calibration
 * manager's real and measured series into the log box.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;

namespace Dorvimex.FlowMeter.Calibration.UI
{
    public partial class CalcToolForm : Form
    {
        private CalibrationManager.FlowMeterInfo info;
        private CalibrationManager.ConditionInfo conditions;
        private CalibrationManager cm;

        public CalcToolForm(CalibrationManager cm, CalibrationManager.FlowMeterInfo info, CalibrationManager.ConditionInfo conditions) {
            this.info = info;
            this.conditions = conditions;
            this.cm = cm;
            InitializeComponent();
            // RecalcAll writes into the controls, so it must run after InitializeComponent has
            // created them.
            RecalcAll();
        }

        private void ShowLog() {
            // Each series is written as one row with a tab after every value, including the last;
            // an empty series leaves a blank row.
            char csv = '\t';
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Real Flow Rate [m/s]:");

            foreach (double d in cm.DfCalc.RealFRValues) {
                sb.Append(d);
                sb.Append(csv);
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine("Measured Flow Rate [m/s]:");

            foreach (double d in cm.DfCalc.MeasuredFRValues) {
                sb.Append(d);
                sb.Append(csv);
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine("Real Flow Volume [l]:");

            foreach (double d in cm.DfCalc.RealLitres) {
                sb.Append(d);
                sb.Append(csv);
            }

            sb.AppendLine();
            sb.AppendLine();
            sb.AppendLine("Measured Flow Volume [l]:");

            foreach (double d in cm.DfCalc.MeasuredLitres) {
                sb.Append(d);
                sb.Append(csv);
            }

            sb.AppendLine();

            tLog.Text = sb.ToString();
        }

        public void RecalcAll() {
            // The header shows the first water temperature point, while RecalcLitres uses
            // conditions.WaterTemperature, so the two can differ.
            labelInfo.Text = string.Format("DN{0}, {1}°C", info.DiameterMM, cm.waterTemps.Points[0]);
            RecalcLitres();
            RecalcM3s2ms();
            RecalcM3h();

            ShowLog();
        }

        private void upKg_ValueChanged(object sender, EventArgs e) {
            RecalcLitres();
        }

        private void RecalcLitres() {
            // The result must lie between the spinner's Minimum and its Maximum of 5000000, or
            // setting Value throws ArgumentOutOfRangeException.
            upLitres.Value = (decimal)FlowUnitsHelper.ConvertWeight2Litres((double)upKg.Value, conditions.WaterTemperature);
        }

        private void bRefresh_Click(object sender, EventArgs e) {
            RecalcAll();
        }

        private void CalcToolForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancelling the close keeps this instance and its controls alive, so it can be shown
            // again later.
            e.Cancel = true;
            this.Hide();
        }

        private void upM3s_ValueChanged(object sender, EventArgs e) {
            RecalcM3s2ms();
        }

        private void RecalcM3s2ms() {
            upMS.Value = (decimal)FlowUnitsHelper.FlowRateM3sToVelocityMs((double)upM3s.Value, info.DiameterM);
        }

        private void upM3h_ValueChanged(object sender, EventArgs e) {
            RecalcM3h();
        }

        private void RecalcM3h() {
            upMS2.Value = (decimal)FlowUnitsHelper.FlowRateM3sToVelocityMs(FlowUnitsHelper.ConvertRateM3hToM3s((double)upM3h.Value), info.DiameterM);
        }
    }
}
