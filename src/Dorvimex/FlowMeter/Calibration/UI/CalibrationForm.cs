using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Dorvimex.Configs;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.Globalization.Languages;
using FlowMeterTool;
using LocalizationControls.Controls;

namespace Dorvimex.FlowMeter.Calibration.UI
{
    /// <summary>
    /// Calibration window of the connected meter: the measurement table and its two error charts
    /// (CalibrationManagerUI over a CalibrationManager), the run settings the table reads, the
    /// unit calculator, save and load of the measurements in the data directory, and the write of
    /// the new detector factor and zero to the meter. Built in code.
    /// </summary>
    public class CalibrationForm : LocForm
    {
        private readonly FmToolApp fmToolApp;
        private readonly CalibrationManager cm;
        private readonly CalibrationManagerUI ui;
        private CalcToolForm calcTool;

        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Top, Height = 250, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        private readonly Chart chart1 = new Chart { Dock = DockStyle.Fill };
        private readonly Chart chart2 = new Chart { Dock = DockStyle.Fill };

        private readonly NumericUpDown upPoints = new NumericUpDown { Minimum = 2, Maximum = 10, Width = 50 };
        private readonly NumericUpDown upTemperature = new NumericUpDown { Minimum = 0, Maximum = 100, DecimalPlaces = 1, Width = 60 };
        private readonly NumericUpDown upTime = new NumericUpDown { Minimum = 1, Maximum = 100000, Width = 70 };
        private readonly LocCheckBox chRealInVolume = new LocCheckBox { AutoSize = true, LanguageKey = "Calibration.UI.RealInVolume" };
        private readonly LocCheckBox chMeasuredInVolume = new LocCheckBox { AutoSize = true, LanguageKey = "Calibration.UI.MeasuredInVolume" };
        private readonly ComboBox cbVolumeUnits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly NumericUpDown upDensity = new NumericUpDown { Minimum = 900, Maximum = 1100, DecimalPlaces = 3, Value = 998.2M, Width = 80 };

        private readonly LocButton bCalcTool = new LocButton { AutoSize = true, LanguageKey = "Calibration.UI.CalcTool" };
        private readonly LocButton bWrite = new LocButton { AutoSize = true, LanguageKey = "Calibration.UI.WriteToMeter" };
        private readonly LocButton bSave = new LocButton { AutoSize = true, LanguageKey = "Calibration.UI.SaveData" };
        private readonly LocButton bLoad = new LocButton { AutoSize = true, LanguageKey = "Calibration.UI.LoadData" };

        private readonly Label lInfo = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Label lResult = new Label { Dock = DockStyle.Top, Height = 22 };

        /// <summary>
        /// Reads the meter's calibration data through fmToolApp.Controler, so the meter must be
        /// connected; the table starts with the default measures and no results.
        /// </summary>
        public CalibrationForm(FmToolApp fmToolApp)
        {
            this.fmToolApp = fmToolApp;
            Size = new Size(900, 720);
            StartPosition = FormStartPosition.CenterParent;
            lResult.Font = new Font(Font, FontStyle.Bold);

            FlowLayoutPanel inputs = NewRow();
            AddLabeled(inputs, "Calibration.UI.PointsCount", upPoints);
            AddLabeled(inputs, "Calibration.UI.Temperature", upTemperature);
            AddLabeled(inputs, "Calibration.UI.MeasureTime", upTime);
            inputs.Controls.Add(chRealInVolume);
            inputs.Controls.Add(chMeasuredInVolume);
            AddLabeled(inputs, "Calibration.UI.VolumeUnits", cbVolumeUnits);
            AddLabeled(inputs, "Calibration.UI.WaterDensity", upDensity);
            FlowLayoutPanel buttons = NewRow();
            buttons.Controls.AddRange(new Control[] { bCalcTool, bWrite, bSave, bLoad });

            TableLayoutPanel charts = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            charts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            charts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            charts.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            charts.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            charts.Controls.Add(new LocLabel { AutoSize = true, LanguageKey = "Calibration.UI.Chart.ErrorMM" }, 0, 0);
            charts.Controls.Add(new LocLabel { AutoSize = true, LanguageKey = "Calibration.UI.Chart.ErrorPercent" }, 1, 0);
            charts.Controls.Add(chart1, 0, 1);
            charts.Controls.Add(chart2, 1, 1);

            // Docked from the last added, so the inputs end up topmost and the charts fill the rest.
            Controls.Add(charts);
            Controls.Add(grid);
            Controls.Add(lResult);
            Controls.Add(lInfo);
            Controls.Add(buttons);
            Controls.Add(inputs);

            cm = new CalibrationManager(fmToolApp.Controler, Language.Instance);
            cm.ReadInfo();
            // The conditions start at the default temperature of the table rows (20 °C) and time
            // (60 s), and upDensity is used only when the manager is in Alreno mode.
            upPoints.Value = cm.measurePointsCount;
            upTemperature.Value = 20;
            upTime.Value = 60;
            upDensity.Enabled = cm.IsAlrenoMode;

            ui = new CalibrationManagerUI(cm, grid, chart1, chart2, OnUpdateInputParameters, OnUpdateView);
            ui.GenerateGridColumns();
            // LoadDefaultMeasures creates the rows and sets their captions (SetCaptions needs the
            // rows, so it is not called before).
            cm.LoadDefaultMeasures();
            ui.SetFromModelToGrid(false, true);
            SetLocalize(Language.Instance);
            ui.Compute(true);

            upPoints.ValueChanged += (s, e) => ui.UpdatePointsCount((int)upPoints.Value);
            upTemperature.ValueChanged += (s, e) => { ui.SetTemperature((double)upTemperature.Value); ui.Compute(false); };
            upTime.ValueChanged += (s, e) => { ui.SetTime((int)upTime.Value); ui.Compute(false); };
            chRealInVolume.CheckedChanged += (s, e) => OnVolumeSwitchChanged();
            chMeasuredInVolume.CheckedChanged += (s, e) => OnVolumeSwitchChanged();
            cbVolumeUnits.SelectedIndexChanged += (s, e) => { ui.SetVolumeUnits(SelectedVolumeUnits); cm.SetCaptions(); ui.Compute(true); };
            upDensity.ValueChanged += (s, e) => ui.Compute(false);
            bCalcTool.Click += (s, e) => ShowCalcTool();
            bWrite.Click += (s, e) => Run(() =>
            {
                WriteNewFactorAndZero();
                ui.Compute(false);
                lResult.Text = string.Format(Language.Instance.Get("Calibration.UI.Written"),
                    cm.Info.DetectorFactor, cm.Info.DetectorZero);
            });
            bSave.Click += (s, e) => Run(SaveData);
            bLoad.Click += (s, e) => Run(LoadData);
        }

        /// <summary>
        /// Writes the computed detector factor and hydraulic zero to the meter, and reads the
        /// meter's calibration data again, so the next computation starts from them.
        /// </summary>
        public void WriteNewFactorAndZero()
        {
            fmToolApp.Controler.SaveDetectorFactor(cm.GetNewDF());
            fmToolApp.Controler.SaveDetectorZero(cm.GetNewHZ());
            cm.ReadInfo();
        }

        /// <summary>
        /// Saves the measurements as "&lt;serial number&gt;.csv" in the program's data directory.
        /// </summary>
        public void SaveData()
        {
            ui.SaveData(Config.Instance.DataDirectory);
        }

        public void LoadData()
        {
            ui.LoadData(Config.Instance.DataDirectory);
        }

        public override void SetLocalize(ILanguage language)
        {
            base.SetLocalize(language);
            Text = language.Get("Calibration.UI.Title");
            int unit = Math.Max(cbVolumeUnits.SelectedIndex, 0);
            cbVolumeUnits.Items.Clear();
            foreach (VolumeUnits u in Enum.GetValues(typeof(VolumeUnits)))
                cbVolumeUnits.Items.Add(VolumeUnitsHelper.ToString(u, language));
            cbVolumeUnits.SelectedIndex = unit;
        }

        private VolumeUnits SelectedVolumeUnits
        {
            get { return (VolumeUnits)Math.Max(cbVolumeUnits.SelectedIndex, 0); }
        }

        /// <summary>
        /// Called by CalibrationManagerUI before each computation and save: the settings that
        /// change no table rows.
        /// </summary>
        private void OnUpdateInputParameters()
        {
            cm.Conditions.WaterTemperature = (double)upTemperature.Value;
            ui.SetVolumeUnits(SelectedVolumeUnits);
            ui.SetSensusWaterDensity((double)upDensity.Value);
        }

        /// <summary>
        /// The reference and meter quantities decide which rows the table has, so a switch
        /// reloads the default measures and rebuilds the table.
        /// </summary>
        private void OnVolumeSwitchChanged()
        {
            ui.SetIsMeasuredInVolume(chMeasuredInVolume.Checked);
            ui.SetInputIsInLitres(chRealInVolume.Checked);
            ui.UpdatePointsCount((int)upPoints.Value);
        }

        private void OnUpdateView()
        {
            CalibrationManager.FlowMeterInfo i = cm.Info;
            lInfo.Text = string.Format(Language.Instance.Get("Calibration.UI.DeviceInfo"),
                i.ProductName, i.ElectronicsSN, i.DiameterMM, i.QMaxM3H, i.PulseRatioLitres, i.DetectorFactor, i.DetectorZero);
            lResult.Text = string.Format(Language.Instance.Get("Calibration.UI.NewValues"), cm.GetNewDFAsString(), cm.GetNewHZAsString());
            // The calculator leaves the new factor at zero while any run is still empty.
            bWrite.Enabled = cm.GetNewDF() != 0;
            grid.AutoResizeColumns();
        }

        /// <summary>
        /// The unit calculator hides instead of closing, so one instance is kept and refreshed; it
        /// has no owner, because its cancelled closing would otherwise keep this window open.
        /// </summary>
        private void ShowCalcTool()
        {
            if (calcTool == null)
                calcTool = new CalcToolForm(cm, cm.Info, cm.Conditions);
            else
                calcTool.RecalcAll();
            calcTool.Show();
            calcTool.BringToFront();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (calcTool != null)
                calcTool.Dispose();
            base.OnFormClosed(e);
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static FlowLayoutPanel NewRow()
        {
            return new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
        }

        private static void AddLabeled(FlowLayoutPanel row, string languageKey, Control input)
        {
            row.Controls.Add(new LocLabel { AutoSize = true, LanguageKey = languageKey, Anchor = AnchorStyles.Left, Margin = new Padding(6, 6, 0, 0) });
            row.Controls.Add(input);
        }
    }
}
