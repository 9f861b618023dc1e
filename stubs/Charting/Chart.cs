// STAND-IN for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting).
// Mono ships that assembly as an API-only shell (adding a chart area throws), and no package
// registry here serves a chart control for .NET Framework. This is a small working chart with only
// the members FPSLogViewer's Form1 uses: chart areas, series bound to objects' properties, empty
// points in gaps, sorting, and painting of the visible area's enabled series as lines over a time
// axis.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Spline }

    public enum ChartValueType { Auto, Double, DateTime }

    public enum IntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds }

    public enum PointSortOrder { Ascending, Descending }

    /// <summary>Elements looked up by name; an unknown name throws, as the real collections do.</summary>
    public class NamedCollection<T> : Collection<T> where T : class
    {
        private readonly Func<T, string> m_name;
        internal Action Changed = delegate { };

        internal NamedCollection(Func<T, string> name)
        {
            m_name = name;
        }

        public T this[string name]
        {
            get
            {
                T found = this.FirstOrDefault(e => m_name(e) == name);
                if (found == null)
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                return found;
            }
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea>
    {
        internal ChartAreaCollection() : base(a => a.Name) { }
    }

    public class SeriesCollection : NamedCollection<Series>
    {
        internal SeriesCollection() : base(s => s.Name) { }
    }

    public class LegendCollection : NamedCollection<Legend>
    {
        internal LegendCollection() : base(l => l.Name) { }
    }

    /// <summary>
    /// Legends are only held by name here and nothing draws them, whereas the library's chart
    /// paints each legend.
    /// </summary>
    public class Legend
    {
        public string Name { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        /// <summary>The range last fitted by RecalculateAxesScale; NaN until then.</summary>
        internal double Minimum = double.NaN, Maximum = double.NaN;
    }

    public class ChartArea
    {
        private bool m_visible = true;
        internal Chart Chart;

        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Chart?.Invalidate(); }
        }

        /// <summary>Fits both axes to the points of this area's enabled series.</summary>
        public void RecalculateAxesScale()
        {
            Fit(EnabledPoints().ToList(), AxisX, AxisY);
            Chart?.Invalidate();
        }

        /// <summary>Fits the axes' ranges to the points (Y from zero at most); no points leave them unset.</summary>
        internal static void Fit(List<DataPoint> points, Axis x, Axis y)
        {
            if (points.Count == 0)
            {
                x.Minimum = x.Maximum = y.Minimum = y.Maximum = double.NaN;
                return;
            }
            x.Minimum = points.Min(p => p.XValue);
            x.Maximum = points.Max(p => p.XValue);
            y.Minimum = Math.Min(0, points.Min(p => p.YValues[0]));
            y.Maximum = points.Max(p => p.YValues[0]);
        }

        internal IEnumerable<Series> EnabledSeries()
        {
            if (Chart == null) return Enumerable.Empty<Series>();
            return Chart.Series.Where(s => s.Enabled && s.ChartArea == Name);
        }

        internal IEnumerable<DataPoint> EnabledPoints()
        {
            return EnabledSeries().SelectMany(s => s.Points).Where(p => !p.IsEmpty);
        }
    }

    public class DataPoint
    {
        public DataPoint(double x, double y)
        {
            XValue = x;
            YValues = new[] { y };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsEmpty { get; set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        internal Series Owner;

        /// <summary>Replaces the points with one per item, reading the named properties for X and Y.</summary>
        public void DataBindXY(IEnumerable xValue, string xField, IEnumerable yValue, string yField)
        {
            Clear();
            object[] xs = xValue.Cast<object>().ToArray();
            object[] ys = yValue.Cast<object>().ToArray();
            for (int i = 0; i < xs.Length && i < ys.Length; i++)
                Add(new DataPoint(Field(xs[i], xField), Field(ys[i], yField)));
            Owner?.DataChanged();
        }

        private static double Field(object item, string name)
        {
            PropertyInfo p = item.GetType().GetProperty(name);
            object value = p != null ? p.GetValue(item, null) : item;
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value);
        }
    }

    public class Series
    {
        private bool m_enabled = true;
        internal Chart Chart;

        public Series()
        {
            Points = new DataPointCollection { Owner = this };
        }

        public string Name { get; set; }
        public string ChartArea { get; set; } = "";
        /// <summary>
        /// The default type is Line here, while the library's Series defaults to Column; this
        /// stub's painting also draws every type, Point and Spline included, as straight lines.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public ChartValueType XValueType { get; set; }
        public Color Color { get; set; } = Color.Black;
        /// <summary>
        /// The tooltip text is only stored and never shown, unlike the library, which shows a
        /// series' ToolTip when the pointer rests on one of its points.
        /// </summary>
        public string ToolTip { get; set; } = "";
        public DataPointCollection Points { get; }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; Chart?.Invalidate(); }
        }

        internal void DataChanged()
        {
            if (Chart == null) return;
            foreach (ChartArea area in Chart.ChartAreas.Where(a => a.Name == ChartArea))
                Charting.ChartArea.Fit(new List<DataPoint>(), area.AxisX, area.AxisY);
            Chart.Invalidate();
        }
    }

    public class DataManipulator
    {
        private readonly Chart m_chart;

        internal DataManipulator(Chart chart)
        {
            m_chart = chart;
        }

        /// <summary>
        /// Puts an empty point into every gap between neighbouring points (in X order) that is wider
        /// than the interval, one interval after the earlier point, so a line breaks there.
        /// </summary>
        public void InsertEmptyPoints(double interval, IntervalType intervalType, string seriesName)
        {
            // For a 4.5-minute gap with a one-minute step this stub adds a single empty point,
            // appended after the existing points, while the library puts an empty point into each
            // missing interval.
            double step = interval * IntervalInDays(intervalType);
            foreach (string name in seriesName.Split(','))
            {
                Series series = m_chart.Series[name.Trim()];
                List<DataPoint> sorted = series.Points.OrderBy(p => p.XValue).ToList();
                for (int i = 1; i < sorted.Count; i++)
                {
                    if (sorted[i].XValue - sorted[i - 1].XValue > step + 1e-9)
                        series.Points.Add(new DataPoint(sorted[i - 1].XValue + step, 0) { IsEmpty = true });
                }
                series.DataChanged();
            }
        }

        public void Sort(PointSortOrder pointSortOrder, string sortBy, Series series)
        {
            Comparison<DataPoint> byValue;
            if (sortBy == "X")
                byValue = (a, b) => a.XValue.CompareTo(b.XValue);
            else
                byValue = (a, b) => a.YValues[0].CompareTo(b.YValues[0]);
            List<DataPoint> sorted = series.Points.ToList();
            // A stable sort, so points with equal values keep their order.
            sorted = (pointSortOrder == PointSortOrder.Ascending
                ? sorted.OrderBy(p => p, Comparer<DataPoint>.Create(byValue))
                : sorted.OrderByDescending(p => p, Comparer<DataPoint>.Create(byValue))).ToList();
            series.Points.Clear();
            series.Points.AddRange(sorted);
            series.DataChanged();
        }

        private static double IntervalInDays(IntervalType type)
        {
            switch (type)
            {
                case IntervalType.Weeks: return 7;
                case IntervalType.Hours: return 1.0 / 24;
                case IntervalType.Minutes: return 1.0 / 1440;
                case IntervalType.Seconds: return 1.0 / 86400;
                case IntervalType.Milliseconds: return 1.0 / 86400000;
                // Months, Years, Number and Auto all count as one day here, while the library
                // steps Months and Years by calendar months and years.
                default: return 1;
            }
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ChartAreas = new ChartAreaCollection();
            Series = new SeriesCollection();
            Legends = new LegendCollection();
            DataManipulator = new DataManipulator(this);
            ChartAreas.Changed = () => { foreach (ChartArea a in ChartAreas) a.Chart = this; Invalidate(); };
            Series.Changed = () => { foreach (Series s in Series) s.Chart = this; Invalidate(); };
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; }
        public DataManipulator DataManipulator { get; }
        public Color BorderlineColor { get; set; } = Color.Black;
        public Color BackSecondaryColor { get; set; } = Color.White;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            // Every visible area is painted over the whole control, so two visible areas overlap
            // here, while the library gives each area its own part of the chart.
            foreach (ChartArea area in ChartAreas.Where(a => a.Visible))
                PaintArea(g, area, new Rectangle(Padding.Left, Padding.Top,
                    Width - Padding.Horizontal - 1, Height - Padding.Vertical - 1));
            using (Pen border = new Pen(BorderlineColor))
                g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
        }

        private void PaintArea(Graphics g, ChartArea area, Rectangle bounds)
        {
            // Until RecalculateAxesScale fits the axes, the current enabled points are fitted here.
            Axis axisX = area.AxisX, axisY = area.AxisY;
            if (double.IsNaN(axisX.Minimum))
            {
                axisX = new Axis();
                axisY = new Axis();
                Charting.ChartArea.Fit(area.EnabledPoints().ToList(), axisX, axisY);
            }
            double xMin = axisX.Minimum, xMax = axisX.Maximum;
            double yMin = axisY.Minimum, yMax = axisY.Maximum;
            if (double.IsNaN(xMin))
            {
                xMin = DateTime.Today.ToOADate(); xMax = xMin + 1; yMin = 0; yMax = 1;
            }
            if (xMax <= xMin) xMax = xMin + 1.0 / 1440;
            if (yMax <= yMin) yMax = yMin + 1;

            Font font = Font;
            Rectangle plot = new Rectangle(bounds.Left + 70, bounds.Top + 24, bounds.Width - 90, bounds.Height - 74);
            if (plot.Width < 10 || plot.Height < 10) return;
            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);

            Func<double, float> px = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height);

            using (Pen grid = new Pen(Color.LightGray))
            using (Brush text = new SolidBrush(ForeColor))
            {
                for (int i = 0; i <= 5; i++)
                {
                    double y = yMin + (yMax - yMin) * i / 5;
                    g.DrawLine(grid, plot.Left, py(y), plot.Right, py(y));
                    string label = y.ToString(area.AxisY.LabelStyle.Format);
                    SizeF size = g.MeasureString(label, font);
                    g.DrawString(label, font, text, plot.Left - size.Width - 4, py(y) - size.Height / 2);

                    double x = xMin + (xMax - xMin) * i / 5;
                    g.DrawLine(grid, px(x), plot.Top, px(x), plot.Bottom);
                    label = DateTime.FromOADate(x).ToString(area.AxisX.LabelStyle.Format);
                    size = g.MeasureString(label, font);
                    g.DrawString(label, font, text, px(x) - size.Width / 2, plot.Bottom + 4);
                }
                SizeF title = g.MeasureString(area.AxisX.Title, font);
                g.DrawString(area.AxisX.Title, font, text, plot.Left + (plot.Width - title.Width) / 2, plot.Bottom + 24);
                g.DrawString(area.AxisY.Title, font, text, bounds.Left + 2, bounds.Top);
            }
            g.DrawRectangle(Pens.Gray, plot);

            foreach (Series series in area.EnabledSeries())
            {
                using (Pen pen = new Pen(series.Color, 2))
                {
                    DataPoint previous = null;
                    foreach (DataPoint point in series.Points)
                    {
                        if (point.IsEmpty) { previous = null; continue; }
                        if (previous != null)
                            g.DrawLine(pen, px(previous.XValue), py(previous.YValues[0]), px(point.XValue), py(point.YValues[0]));
                        previous = point;
                    }
                }
            }
        }
    }
}
