// Plain stand-in for Microsoft's Chart control (System.Windows.Forms.DataVisualization.Charting), which Mono does
// not implement (its assembly throws NotImplementedException). Only the types and members NanoDetect's files use.
// This file: series, data points and their collections.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(object owner) : base(owner) { }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(object owner) : base(owner) { }

        /// <summary>
        /// Adds a point. A string x makes a category: the point sits at position Count + 1 and the axis shows the text.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            if (xValue is string)
            {
                point.XValue = Count + 1;
                point.axisLabel = (string)xValue;
            }
            else
            {
                point.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            }
            point.yValues = yValue.Select(y => Convert.ToDouble(y, CultureInfo.InvariantCulture)).ToArray();
            Add(point);
            return Count - 1;
        }

        internal void reorder(List<DataPoint> points)
        {
            Items.Clear();
            foreach (DataPoint point in points)
            {
                Items.Add(point);
            }
            ChartElement.notify(owner);
        }
    }

    public class DataPoint : ChartElement
    {
        private double xValue;
        private Color color = Color.Empty;
        private string label = "";
        internal double[] yValues = { 0 };
        internal string axisLabel;

        internal DataPoint()
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            yValues = new[] { yValue };
        }

        /// <summary>Several y values: [y, size] for bubbles, [min, max] for range columns,
        /// [lower whisker, upper whisker, Q1, Q3, mean, median] for box plots.</summary>
        public DataPoint(double xValue, double[] yValues)
        {
            this.xValue = xValue;
            this.yValues = (double[])yValues.Clone();
        }

        public double XValue { get { return xValue; } set { assign(ref xValue, value); } }
        public Color Color { get { return color; } set { assign(ref color, value); } }
        public string Label { get { return label; } set { assign(ref label, value); } }

        internal double y(int index)
        {
            return index < yValues.Length ? yValues[index] : double.NaN;
        }
    }

    public class Series : ChartElement
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        private string name = "";
        private string chartArea = "";
        private SeriesChartType chartType = SeriesChartType.Column;
        private ChartValueType xValueType;
        private int yValuesPerPoint = 1;
        private Color color = Color.Empty;
        private Color borderColor = Color.Empty;
        private ChartDashStyle borderDashStyle;
        private int borderWidth = 1;
        private Font font;
        private bool isValueShownAsLabel;
        private bool isVisibleInLegend = true;
        private string label = "";
        private Color labelForeColor = Color.Black;
        private string legendText = "";
        private Color markerBorderColor = Color.Empty;
        private int markerBorderWidth = 1;
        private Color markerColor = Color.Empty;
        private int markerSize = 5;
        private MarkerStyle markerStyle;
        private string toolTip = "";

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            this.name = name;
        }

        public DataPointCollection Points { get; private set; }

        public string Name { get { return name; } set { assign(ref name, value); } }
        /// <summary>Name of the chart area to draw in; empty or unknown means the first area.</summary>
        public string ChartArea { get { return chartArea; } set { assign(ref chartArea, value); } }
        public SeriesChartType ChartType { get { return chartType; } set { assign(ref chartType, value); } }
        public ChartValueType XValueType { get { return xValueType; } set { assign(ref xValueType, value); } }
        public int YValuesPerPoint { get { return yValuesPerPoint; } set { assign(ref yValuesPerPoint, value); } }
        public Color Color { get { return color; } set { assign(ref color, value); } }
        public Color BorderColor { get { return borderColor; } set { assign(ref borderColor, value); } }
        public ChartDashStyle BorderDashStyle { get { return borderDashStyle; } set { assign(ref borderDashStyle, value); } }
        public int BorderWidth { get { return borderWidth; } set { assign(ref borderWidth, value); } }
        public Font Font { get { return font; } set { assign(ref font, value); } }
        public bool IsValueShownAsLabel { get { return isValueShownAsLabel; } set { assign(ref isValueShownAsLabel, value); } }
        public bool IsVisibleInLegend { get { return isVisibleInLegend; } set { assign(ref isVisibleInLegend, value); } }
        /// <summary>Text shown at every point of the series (a point's own Label wins).</summary>
        public string Label { get { return label; } set { assign(ref label, value); } }
        public Color LabelForeColor { get { return labelForeColor; } set { assign(ref labelForeColor, value); } }
        public string LegendText { get { return legendText; } set { assign(ref legendText, value); } }
        public Color MarkerBorderColor { get { return markerBorderColor; } set { assign(ref markerBorderColor, value); } }
        public int MarkerBorderWidth { get { return markerBorderWidth; } set { assign(ref markerBorderWidth, value); } }
        public Color MarkerColor { get { return markerColor; } set { assign(ref markerColor, value); } }
        public int MarkerSize { get { return markerSize; } set { assign(ref markerSize, value); } }
        public MarkerStyle MarkerStyle { get { return markerStyle; } set { assign(ref markerStyle, value); } }
        /// <summary>Kept only; the stand-in shows no tool tips.</summary>
        public string ToolTip { get { return toolTip; } set { assign(ref toolTip, value); } }

        /// <summary>Custom properties; the painter reads "BoxPlotShowMedian".</summary>
        public string this[string name]
        {
            get
            {
                string value;
                return customProperties.TryGetValue(name, out value) ? value : "";
            }
            set
            {
                customProperties[name] = value;
                notify(this);
            }
        }

        /// <summary>Sorts the points by x ("X") or by their first y value ("Y"), keeping equal ones in order.</summary>
        public void Sort(PointSortOrder pointSortOrder, string sortBy)
        {
            Func<DataPoint, double> key = p => sortBy == "Y" ? p.y(0) : p.XValue;
            Points.reorder(Points.OrderBy(key).ToList());
        }
    }
}
