// Plain stand-in for System.Windows.Forms.DataVisualization.Charting, NOT the framework's chart.
// Mono's System.Windows.Forms.DataVisualization throws NotImplementedException when a series or
// chart area is added (seen under Mono 6.8), and no package serves the chart for net48. It has
// only the members CalibrationManagerUI calls, and draws each series as a line with point
// marks on a plain Control, scaled to the points, with a zero line and a small legend.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum ChartValueType { Double }

    public enum MarkerStyle { None, Diamond }

    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public SeriesCollection Series { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            double x0 = double.MaxValue, x1 = double.MinValue, y0 = 0, y1 = 0;
            foreach (Series s in Series)
                foreach (DataPoint p in s.Points)
                {
                    x0 = Math.Min(x0, p.X); x1 = Math.Max(x1, p.X);
                    y0 = Math.Min(y0, p.Y); y1 = Math.Max(y1, p.Y);
                }
            if (x0 > x1 || double.IsNaN(x0 + x1 + y0 + y1) || double.IsInfinity(x0 + x1 + y0 + y1))
                return;
            if (x1 - x0 < 1e-12) { x0 -= 1; x1 += 1; }
            if (y1 - y0 < 1e-12) { y0 -= 1; y1 += 1; }
            Rectangle r = new Rectangle(60, 10, Math.Max(Width - 80, 10), Math.Max(Height - 60, 10));
            Func<double, float> px = x => (float)(r.Left + (x - x0) / (x1 - x0) * r.Width);
            Func<double, float> py = y => (float)(r.Bottom - (y - y0) / (y1 - y0) * r.Height);

            g.DrawRectangle(Pens.Gray, r);
            g.DrawLine(Pens.DarkGray, r.Left, py(0), r.Right, py(0));
            foreach (double y in new[] { y0, y1 })
                g.DrawString(y.ToString("G4", CultureInfo.InvariantCulture), Font, Brushes.Black, 2, py(y) - 7);
            if (py(y0) - py(0) > 14 && py(0) - py(y1) > 14)
                g.DrawString("0", Font, Brushes.Black, 2, py(0) - 7);
            foreach (double x in new[] { x0, x1 })
                g.DrawString(x.ToString("G4", CultureInfo.InvariantCulture), Font, Brushes.Black, px(x) - 20, r.Bottom + 2);

            int legendY = r.Bottom + 20;
            int legendX = r.Left;
            foreach (Series s in Series)
            {
                using (Pen pen = new Pen(s.Color, Math.Max(s.BorderWidth, 1)))
                {
                    for (int i = 1; i < s.Points.Count; i++)
                        g.DrawLine(pen, px(s.Points[i - 1].X), py(s.Points[i - 1].Y), px(s.Points[i].X), py(s.Points[i].Y));
                }
                using (Brush b = new SolidBrush(s.Color))
                {
                    float m = s.MarkerStyle == MarkerStyle.None ? 0 : s.MarkerSize / 2f;
                    foreach (DataPoint p in s.Points)
                    {
                        float x = px(p.X), y = py(p.Y);
                        g.FillPolygon(b, new[] { new PointF(x, y - m), new PointF(x + m, y), new PointF(x, y + m), new PointF(x - m, y) });
                    }
                    if (s.IsVisibleInLegend)
                    {
                        g.FillRectangle(b, legendX, legendY + 4, 10, 10);
                        g.DrawString(s.LegendText, Font, Brushes.Black, legendX + 14, legendY);
                        legendX += 24 + (int)g.MeasureString(s.LegendText ?? "", Font).Width;
                    }
                }
            }
        }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public new void Add(Series s)
        {
            s.Chart = chart;
            base.Add(s);
            chart.Invalidate();
        }

        public new void Clear()
        {
            base.Clear();
            chart.Invalidate();
        }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
            LegendText = name;
            Points = new DataPointCollection(this);
            // Every series starts blue in this stub, while the framework's chart gives a series
            // that has no color of its own one from its palette.
            Color = Color.Blue;
        }

        internal Chart Chart { get; set; }

        public string Name { get; private set; }
        public string LegendText { get; set; }
        public DataPointCollection Points { get; private set; }
        public SeriesChartType ChartType { get; set; }
        public ChartValueType XValueType { get; set; }
        /// <summary>
        /// ChartType, XValueType, ToolTip and IsValueShownAsLabel are only stored here: OnPaint
        /// draws every series as a line and shows no tooltips or value labels, unlike the
        /// framework's chart.
        /// </summary>
        public string ToolTip { get; set; }
        /// <summary>
        /// This starts false here, so a series appears in the legend only once it is set; the
        /// framework's Series defaults it to true.
        /// </summary>
        public bool IsVisibleInLegend { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public int BorderWidth { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        /// <summary>
        /// This starts at 0 here, so markers stay invisible until a size is set; the framework's
        /// Series defaults it to 5.
        /// </summary>
        public int MarkerSize { get; set; }
        public Color Color { get; set; }
    }

    public class DataPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double x, double y)
        {
            Add(new DataPoint { X = x, Y = y });
            if (series.Chart != null)
                series.Chart.Invalidate();
            return Count - 1;
        }

        public new void Clear()
        {
            base.Clear();
            if (series.Chart != null)
                series.Chart.Invalidate();
        }
    }
}
