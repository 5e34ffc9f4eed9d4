/*
 * Binds a calibration model to a WinForms grid and two error charts, and keeps them in step. The
 * DataTable behind the grid has a caption column followed by one column per measure point, and
 * table row i stands for m.measures.Rows[i] by index. A finished cell edit or a double-click runs
 * Compute. Compute pulls input parameters through a callback, copies the grid into the model,
 * recomputes, writes the results back, notifies the view and redraws both charts.
 * GenerateGridColumns must run before any method that touches tablePoints, and SaveData and
 * LoadData keep the device info and measure rows in a semicolon-separated file named after the
 * electronics serial number.
 */
namespace Dorvimex.FlowMeter.Calibration.UI
{
    using System;
    using System.Linq;
    using System.Text;
    using Dorvimex.FlowMeter.Calibration;
    using System.Windows.Forms;
    using System.Data;
    using Dorvimex.Tools.Units;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Drawing;
    using Dorvimex.Globalization.Languages;
    using CalibrationUploader;
    using Dorvimex.FlowMeter.Business.Controller;
    using System.Globalization;

    /// <summary>
    /// Apart from tablePoints, every value lives in the model m; this class only copies values
    /// between it, the grid and the charts.
    /// </summary>
    public class CalibrationManagerUI
    {
        /// <summary>
        /// Called first in Compute and SaveData so the model has the form's current input
        /// parameters before anything is read or written.
        /// </summary>
        public delegate void OnUpdateInputParametersDelegate();
        /// <summary>
        /// Optional in Compute, which checks it for null before calling it.
        /// </summary>
        public delegate void OnUpdateViewDelegate();

        /// <summary>
        /// Column 0 holds row captions and columns 1..n hold points; the table stays null until
        /// GenerateGridColumns runs.
        /// </summary>
        public DataTable tablePoints;

        private DataGridView dataGrid;
        private CalibrationManager m;
        private OnUpdateInputParametersDelegate onUpdateInputParameters;
        private OnUpdateViewDelegate onUpdateView;
        private Chart chart1;
        private Chart chart2;

        /// <summary>
        /// The grid handlers are attached once here; the grid has no columns or rows until
        /// GenerateGridColumns and SetFromModelToGrid(false) run.
        /// </summary>
        public CalibrationManagerUI(CalibrationManager m, DataGridView dataGrid, Chart chart1, Chart chart2, 
            OnUpdateInputParametersDelegate onUpdateInputParameters, OnUpdateViewDelegate onUpdateView)
        {
            this.m = m;
            this.dataGrid = dataGrid;
            this.chart1 = chart1;
            this.chart2 = chart2;
            this.onUpdateInputParameters = onUpdateInputParameters;
            this.onUpdateView = onUpdateView;

            SetGridEvents(this.dataGrid);
        }

        /// <summary>
        /// Creates the model for the data grid
        /// </summary>
        public void GenerateGridColumns()
        {
            // A new table replaces the old one, but the grid stays bound to the old table until
            // SetFromModelToGrid(false) sets DataSource again.
            tablePoints = new DataTable();

            DataTable t = tablePoints;
            DataColumn c = t.Columns.Add("Name");
            // Captions must not be edited by hand; UpdateRowCaptions lifts this flag only while it
            // writes.
            c.ReadOnly = true;

            for (int i = 0; i < m.measurePointsCount; i++)
            {
                // For example, measurePointsCount 3 gives the columns Name, Point 1, Point 2,
                // Point 3.
                c = t.Columns.Add(String.Format("Point {0}", i + 1));
            }
        }

        /// <summary>
        /// A substitute for number parsing - because sometimes the parse of floats throws exceptions
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private double ParseDouble(string text)
        {
            // Swapping commas for dots lets "1,5" and "1.5" both parse as 1.5 under the invariant
            // culture.
            text = text.Replace(',', '.');
            double result = double.NaN;

            // TryParse sets its out value to 0 when the text is not a number, so such a cell
            // yields 0.
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

            return result;
        }

        public void ReadDataFromGridToModel()
        {
            // is measuring rows are above system rows
            for (int rowIndex = 0; rowIndex < tablePoints.Rows.Count; rowIndex++)
            {
                // Columns.Count - 1 leaves out the caption column, and ccIndex + 1 maps point j to
                // table column j + 1; with 3 points, ccIndex 0..2 reads columns 1..3.
                for (int ccIndex = 0; ccIndex < tablePoints.Columns.Count - 1; ccIndex++)
                {
                    // read value from specified cell and add it to double list
                    m.measures.Rows[rowIndex].Points[ccIndex] = ParseDouble(
                        tablePoints.Rows[rowIndex].ItemArray[ccIndex + 1].ToString());
                }
            }
        }

        public void SetTemperature(double temp)
        {
            // The model is set first, and grid row 0 is then overwritten as well, because the next
            // ReadDataFromGridToModel would otherwise put the old grid values back into the model.
            m.SetTemperature(temp);

            // first two are not calibration points -> temp should be located in first measuring row
            int rowIndex = 0;

            // ColumnIndex=0 equals captions - they can't change temperature
            if (dataGrid.Rows.Count > 0)
            {
                // first column of measuring points: points in view, starting position of real data should be 1
                int ccIndex = 0;
                // Cells are written through the grid rather than tablePoints; "F2" turns 21.456
                // into "21.46", and that rounded text is what gets parsed back later.
                foreach (DataGridViewCell cell in dataGrid.Rows[rowIndex].Cells)
                {
                    if (ccIndex > 0)    // skip caption
                        cell.Value = temp.ToString("F2");

                    ccIndex++;
                }
            }
        }

        public void SetTime(int time)
        {
            m.SetTime(time);

            // Time lives in row 1, next to the temperature row 0, and its cells are filled in the
            // same way.
            int rowIndex = 1;

            // ColumnIndex=0 equals captions - they can't change temperature
            if (dataGrid.Rows.Count > 0)
            {
                int ccIndex = 0;
                foreach (DataGridViewCell cell in dataGrid.Rows[rowIndex].Cells)
                {
                    if (ccIndex > 0)    // skip caption
                        cell.Value = time.ToString();

                    ccIndex++;
                }
            }
        }

        /// <summary>
        /// Writes data from model to grid - clears grid before inserstion
        /// </summary>
        public void SetFromModelToGrid(bool isFromCompute, bool updateRowCaptions = false)
        {
            // The compute path writes into the existing rows, which keeps the binding and column
            // styling; tablePoints must already have one row per model row.
            if (isFromCompute)
            {
                int i = 0;
                foreach (MeasureRow row in m.measures.Rows)
                {
                    for (int j = 0; j < row.Points.Count; j++)
                    {
                        // The pulses-count row is shown through GetIntPoint, so it appears as
                        // whole numbers.
                        if (row == m.pulsesCount)
                            tablePoints.Rows[i][j + 1] = row.GetIntPoint(j);
                        else
                            tablePoints.Rows[i][j + 1] = row.GetPoint(j);
                    }
                    i++;
                }
            }
            else
            {
                // The full path clears all rows and adds them again; Rows.Add(object[]) fills
                // columns from index 0 onward.
                tablePoints.Clear();
                foreach (MeasureRow item in m.measures.Rows)
                {
                    var dataRow = item == m.pulsesCount ? 
                        tablePoints.Rows.Add(item.ToIntArray()) : tablePoints.Rows.Add(item.ToArray());
                }

                // Setting DataSource makes the grid build its columns again, so the settings below
                // have to be applied after it.
                dataGrid.DataSource = tablePoints;

                foreach (DataGridViewColumn col in dataGrid.Columns)
                {
                    // Sorting would reorder the grid rows and break the row-index mapping to
                    // m.measures that every handler relies on.
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            if (updateRowCaptions)
                UpdateRowCaptions();
        }

        /// <summary>
        /// When Input state changed or points were added or removed the captions will go askew.
        /// This method ensures their correctness
        /// </summary>
        private void UpdateRowCaptions()
        {
            int i = 0;
            // A DataColumn marked ReadOnly rejects changes made from code too, so the flag is
            // cleared only for the length of the loop.
            tablePoints.Columns[0].ReadOnly = false;
            foreach (MeasureRow row in m.measures.Rows)
            {
                tablePoints.Rows[i][0] = row.Text;
                i++;
            }
            tablePoints.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// Every row modified paint event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row 0 and any row index past the model's rows are left unstyled.
            if (e.RowIndex > 0 && e.RowIndex < m.measures.Rows.Count)
            {
                if (m.measures.Rows[e.RowIndex].IsReadOnly)
                    e.CellStyle.BackColor = Color.Silver;

                // This check runs after the read-only check, so for the oldErrPercent row Gray
                // replaces Silver.
                if (m.measures.Rows[e.RowIndex] == m.oldErrPercent)
                    e.CellStyle.BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// Allow editing of row only if not readonly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the same bounds as painting, so row 0 and rows with no model row are never
            // cancelled here.
            if (e.RowIndex > 0 && e.RowIndex < m.measures.Rows.Count)
            {
                if (m.measures.Rows[e.RowIndex].IsReadOnly)
                    e.Cancel = true;
            }
        }

        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking the first point column in row 0 or 1 (temperature or time) copies
            // Points[0] into every other point of that row.
            if (e.ColumnIndex == 1)
            {
                if (e.RowIndex >= 0 && e.RowIndex < 2 &&
                    !m.measures.Rows[e.RowIndex].IsReadOnly)
                {
                    for (int i = 1; i < m.measurePointsCount; i++)
                    {
                        m.measures.Rows[e.RowIndex].Points[i] = m.measures.Rows[e.RowIndex].Points[0];
                    }
                    // The grid is updated before Compute because Compute reads the grid back into
                    // the model, and the old cell values would otherwise undo the copy.
                    SetFromModelToGrid(true);
                    Compute(false);
                }
            }
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every committed edit recomputes the whole model and redraws the charts.
            Compute(false);
        }

        private void SetGridEvents(DataGridView g)
        {
            g.CellPainting += new DataGridViewCellPaintingEventHandler(OnCellPainting);
            g.CellBeginEdit += new DataGridViewCellCancelEventHandler(OnCellBeginEdit);
            g.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit);

            g.CellDoubleClick += new DataGridViewCellEventHandler(OnCellDoubleClick);
        }

        /// <summary>
        /// The order matters: the model is resized, defaults fill the new size, the columns are
        /// rebuilt and bound, and only then does Compute read the grid. Any values already entered
        /// are dropped.
        /// </summary>
        public void UpdatePointsCount(int points)
        {
            m.SetMeasurePointsCount(points);
            // Reset default measures for new count
            m.LoadDefaultMeasures();
            // refresh grid to suit reloaded data
            GenerateGridColumns();
            SetFromModelToGrid(false);
            Compute(false);
        }

        public void Compute(bool updateCaptions)
        {
            onUpdateInputParameters();
            ReadDataFromGridToModel();
            // Density is updated after the grid values are in the model and before Compute, which
            // can use it.
            m.UpdateWaterDensity();
            m.Compute();
            SetFromModelToGrid(true, updateCaptions);
            if(onUpdateView != null)
                onUpdateView();
            UpdateChart();
        }

        internal void SetInputIsInLitres(bool isInVolume)
        {
            // Only the model changes here; the grid is not bound again.
            m.SetIsRealInVolume(isInVolume);
            m.LoadDefaultMeasures();
        }

        /// <summary>
        /// Write the graph from calculation results
        /// </summary>
        private void UpdateChart()
        {
            // finally puts the cursor back even if an index in the loop is out of range.
            try
            {
                chart1.Cursor = Cursors.WaitCursor;

                chart1.Series.Clear();
                var s1 = CreateSeries1("Measured error", Color.Blue);
                var s2 = CreateSeries1("Estimated error after correction", Color.Green);

                // The loop count comes from MeasuredFRValues, so RealFRValues and both error lists
                // must be at least that long.
                for (int i = 0; i < m.DfCalc.MeasuredFRValues.Count; i++)
                {
                    s1.Points.AddXY(m.DfCalc.RealFRValues[i], m.DfCalc.OldErrorMM[i]);
                    s2.Points.AddXY(m.DfCalc.RealFRValues[i], m.DfCalc.EstimateErrorAfterCorrectionMM[i]);
                }

            }
            finally
            {
                chart1.Cursor = Cursors.Default;
            }

            try
            {
                chart2.Cursor = Cursors.WaitCursor;

                chart2.Series.Clear();
                var s1 = CreateSeries2("Measured error", Color.Blue);
                var s2 = CreateSeries2("Estimated error after correction", Color.Green);

                for (int i = 0; i < m.DfCalc.MeasuredFRValues.Count; i++)
                {
                    s1.Points.AddXY(m.DfCalc.RealFRValues[i], m.DfCalc.OldErrorPercent[i]);
                    s2.Points.AddXY(m.DfCalc.RealFRValues[i], m.DfCalc.EstimateErrorAfterCorrectionPercent[i]);
                }

            }
            finally
            {
                chart2.Cursor = Cursors.Default;
            }
        }

        private Series CreateSeries1(string text, Color color)
        {
            Series s = new Series(text);
            // The series is added to chart1 before it is set up; #VALX and #VALY are chart
            // keywords that show each point's values to five decimals.
            chart1.Series.Add(s);

            s.LegendText = text;
            s.Points.Clear();
            s.ChartType = SeriesChartType.Line;

            s.XValueType = ChartValueType.Double;
            s.ToolTip = "Flow #VALX{0.00000} [m/s] error #VALY{0.00000} [mm/s]";

            s.IsVisibleInLegend = true;
            s.IsValueShownAsLabel = false;
            s.BorderWidth = 3;
            s.MarkerStyle = MarkerStyle.Diamond;
            s.MarkerSize = 12;
            s.Color = color;

            return s;
        }

        /// <summary>
        /// Same as CreateSeries1, but it targets chart2 and its tooltip shows percent.
        /// </summary>
        private Series CreateSeries2(string text, Color color)
        {
            Series s = new Series(text);
            chart2.Series.Add(s);

            s.LegendText = text;
            s.Points.Clear();
            s.ChartType = SeriesChartType.Line;

            s.XValueType = ChartValueType.Double;
            s.ToolTip = "Flow #VALX{0.00000} [m/s] error #VALY{0.00000} %";

            s.IsVisibleInLegend = true;
            s.IsValueShownAsLabel = false;
            s.BorderWidth = 3;
            s.MarkerStyle = MarkerStyle.Diamond;
            s.MarkerSize = 12;
            s.Color = color;

            return s;
        }

        /// <summary>
        /// Applies a hand-entered detector factor and hydraulic zero without reading the grid, then
        /// writes the errors back in place; the charts are not redrawn.
        /// </summary>
        internal void ChangeNewDFandHZ(double df, double hz)
        {
            m.DfCalc.NewDetectorFactor = df;
            m.DfCalc.NewHydraulicZero = hz;
            m.DfCalc.Update();
            m.UpdateErrors();
            SetFromModelToGrid(true);
        }

        internal void SaveData(string dir)
        {
            onUpdateInputParameters();
            var deviceName = m.Info.ElectronicsSN;
            // A null serial falls back to the same name that LoadData uses, so the two methods
            // work on the same file.
            if (deviceName == null)
            {
                deviceName = "Last Flow Meter";
            }
            // For example, dir "C:\cal" and serial "A1" give C:\cal\A1.csv.
            string path = dir + '\\' + deviceName + ".csv";

            StringBuilder sb = new StringBuilder();


            // The header is key;value lines; LoadData matches lines by key substring, and SN,
            // ProductName, FWName and CurrentVersion are not read back.
            Appendline(sb, "SN", deviceName);
            Appendline(sb, "ProductName", m.Info.ProductName);
            Appendline(sb, "FWName", m.Info.FWName);
            Appendline(sb, "DetectorFactor", m.Info.DetectorFactor);
            Appendline(sb, "DetectorZero", m.Info.DetectorZero);
            Appendline(sb, "DN", m.Info.DiameterMM);
            Appendline(sb, "Pulse/Litre", m.Info.PulseRatioLitres);
            Appendline(sb, "QMaxM3/H", m.Info.QMaxM3H);  
            Appendline(sb, "CurrentVersion", m.Info.CurrentVersion);

            // The grid is read just before the rows are written, so the file matches what is on
            // screen.
            ReadDataFromGridToModel();

            sb.AppendLine("Data:");
            foreach (MeasureRow row in m.measures.Rows)
            {
                sb.Append(row.Text);
                sb.Append(';');
                sb.AppendLine(row.ToCSVString());
            }

            // Written in code page 1250, the same encoding LoadData reads with.
            System.IO.File.WriteAllText(path, sb.ToString(), System.Text.Encoding.GetEncoding(1250));
        }

        private void Appendline(StringBuilder sb, string key, object value)
        {
            sb.Append(key);
            sb.Append(';');
            // A null value becomes an empty field rather than throwing.
            sb.Append(value == null ? string.Empty : value.ToString());
            sb.AppendLine();
        }

        internal void LoadData(string dir)
        {
            var deviceName = m.Info.ElectronicsSN;
            if (deviceName == null)
            {
                deviceName = "Last Flow Meter";
            }
            string path = dir + '\\' + deviceName + ".csv";

            string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.GetEncoding(1250));
            bool readData = false;
            int dataRowCount = 0;
            // Header keys are matched anywhere in the line, so they can also match after "Data:";
            // after that marker, each line fills the next model row in order.
            foreach (string line in lines)
            {
                if (line.Contains("DetectorFactor"))
                {
                    m.Info.DetectorFactor = ParseSecondDoubleValue(line);
                }
                if (line.Contains("DetectorZero"))
                {
                    m.Info.DetectorZero = ParseSecondDoubleValue(line);
                }
                if (line.Contains("DN"))
                {
                    m.Info.DiameterMM = ParseSecondDoubleValue(line);
                }
                if (line.Contains("Pulse/Litre"))
                {
                    m.Info.PulseRatioLitres = ParseSecondDoubleValue(line);
                }
                if (line.Contains("QMaxM3/H"))
                {
                    m.Info.QMaxM3H = ParseSecondDoubleValue(line);
                }

                if (line == "Data:")
                {
                    readData = true;
                    dataRowCount = 0;
                    continue;
                }

                if (readData)
                {
                    string[] words = line.Split(';');

                    // Extra file columns are ignored; for example, 7 fields against a 3-point
                    // table give min(6, 3) = 3. Shorter lines leave the remaining points
                    // unchanged.
                    int count = Math.Min(words.Length - 1, tablePoints.Columns.Count - 1);
                    for (int columnsCount = 0; columnsCount < count; columnsCount++)
                    {
                        // words[0] is the row caption, so point j comes from field j + 1.
                        m.measures.Rows[dataRowCount].Points[columnsCount] = ParseDouble(words[columnsCount + 1]);
                    }
                    dataRowCount++;
                }
            }

            // Model values go to a rebuilt grid first, since Compute reads them back from the
            // grid.
            SetFromModelToGrid(false);
            onUpdateView();
            Compute(false);
        }

        /// <summary>
        /// Take second colon-separate value and parses it
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private double ParseSecondDoubleValue(string line)
        {
            string[] words = line.Split(';');
            // For example, "DN;50" gives 50; a line with no ';' throws IndexOutOfRangeException.
            return ParseDouble(words[1]);
        }

        internal void SetIsMeasuredInVolume(bool isInVolume)
        {
            m.SetIsMeasuredInVolume(isInVolume);
        }

        internal void SetVolumeUnits(VolumeUnits u)
        {
            m.SetVolumeUnits(u);
        }

        public void SetSensusWaterDensity(double density)
        {
            // Only the model field is set here; nothing is recomputed.
            m.AlrenoWaterDensity = density;
        }

        internal void UpdateCaptions()
        {
            // Captions are regenerated and defaults reloaded and pushed to the grid, because
            // Compute reads the grid back into the model; Compute(true) then writes the new row
            // captions into column 0.
            m.SetCaptions();
            m.LoadDefaultMeasures();
            SetFromModelToGrid(false);
            Compute(true);
        }
    }
}
