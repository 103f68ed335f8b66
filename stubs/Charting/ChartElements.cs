// Plain stand-in for Microsoft's Chart control (System.Windows.Forms.DataVisualization.Charting), which Mono does
// not implement (its assembly throws NotImplementedException). Only the types and members NanoDetect's files use.
// This file: the shared element base, the collections, chart areas, axes, titles, legends and the enums.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    #region Base and collections

    /// <summary>Base of every chart part: knows its owner so that a change repaints the chart holding it.</summary>
    public abstract class ChartElement
    {
        internal object owner;

        internal static void notify(object element)
        {
            while (element is ChartElement)
            {
                element = ((ChartElement)element).owner;
            }
            Chart chart = element as Chart;
            if (chart != null)
            {
                chart.changed();
            }
        }

        protected void assign<T>(ref T field, T value)
        {
            field = value;
            notify(this);
        }
    }

    /// <summary>A list of chart parts; adding or removing one repaints the chart.</summary>
    public abstract class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        internal readonly object owner;

        internal ChartElementCollection(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// No check for duplicate names here, unlike the Chart's named collections (chart areas,
        /// titles, legends), which throw ArgumentException when a name is already in use.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item.owner = owner;
            base.InsertItem(index, item);
            ChartElement.notify(owner);
        }

        protected override void SetItem(int index, T item)
        {
            item.owner = owner;
            base.SetItem(index, item);
            ChartElement.notify(owner);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            ChartElement.notify(owner);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            ChartElement.notify(owner);
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        internal ChartAreaCollection(object owner) : base(owner) { }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(object owner) : base(owner) { }

        /// <summary>
        /// The text becomes the title's Text. The Chart's TitleCollection.Add(string) gives the new
        /// title that string as its Name instead.
        /// </summary>
        public Title Add(string text)
        {
            Title title = new Title(text);
            Add(title);
            return title;
        }
    }

    public class LegendCollection : ChartElementCollection<Legend>
    {
        internal LegendCollection(object owner) : base(owner) { }
    }

    public class CustomLabelsCollection : ChartElementCollection<CustomLabel>
    {
        internal CustomLabelsCollection(object owner) : base(owner) { }
    }

    #endregion

    #region Areas and axes

    public class ChartArea : ChartElement
    {
        private string name = "";

        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
        }

        public string Name { get { return name; } set { assign(ref name, value); } }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
    }

    public class Axis : ChartElement
    {
        private string title = "";
        private Font titleFont;
        private double minimum = double.NaN;
        private double maximum = double.NaN;
        private double interval;
        private double intervalOffset;
        private bool isMarginVisible = true;

        internal Axis(ChartArea area)
        {
            owner = area;
            LabelStyle = new LabelStyle { owner = this };
            MajorGrid = new Grid { owner = this };
            MajorTickMark = new TickMark { owner = this };
            CustomLabels = new CustomLabelsCollection(this);
        }

        public string Title { get { return title; } set { assign(ref title, value); } }
        public Font TitleFont { get { return titleFont; } set { assign(ref titleFont, value); } }
        /// <summary>NaN (the default) means: taken from the data.</summary>
        public double Minimum { get { return minimum; } set { assign(ref minimum, value); } }
        public double Maximum { get { return maximum; } set { assign(ref maximum, value); } }
        /// <summary>0 (the default) means: chosen from the range.</summary>
        public double Interval { get { return interval; } set { assign(ref interval, value); } }
        public double IntervalOffset { get { return intervalOffset; } set { assign(ref intervalOffset, value); } }
        public bool IsMarginVisible { get { return isMarginVisible; } set { assign(ref isMarginVisible, value); } }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }
    }

    public class LabelStyle : ChartElement
    {
        private bool enabled = true;
        private string format = "";
        private int angle;

        public bool Enabled { get { return enabled; } set { assign(ref enabled, value); } }
        /// <summary>A .NET number format, optionally in braces ("{#.00}").</summary>
        public string Format { get { return format; } set { assign(ref format, value); } }
        /// <summary>
        /// Any angle is accepted here, unlike the Chart's LabelStyle.Angle, which throws
        /// ArgumentOutOfRangeException outside -90 to 90.
        /// </summary>
        public int Angle { get { return angle; } set { assign(ref angle, value); } }
    }

    public class Grid : ChartElement
    {
        private bool enabled = true;
        private double interval = double.NaN;
        private double intervalOffset = double.NaN;

        public bool Enabled { get { return enabled; } set { assign(ref enabled, value); } }
        /// <summary>NaN (the default) means: the axis interval.</summary>
        public double Interval { get { return interval; } set { assign(ref interval, value); } }
        public double IntervalOffset { get { return intervalOffset; } set { assign(ref intervalOffset, value); } }
    }

    public class TickMark : Grid
    {
    }

    /// <summary>Kept only: a custom label list that is not empty replaces the numeric labels of its axis.</summary>
    public class CustomLabel : ChartElement
    {
    }

    #endregion

    #region Titles and legends

    public class Title : ChartElement
    {
        private string name = "";
        private string text = "";
        private Font font;

        public Title()
        {
        }

        public Title(string text)
        {
            this.text = text;
        }

        public string Name { get { return name; } set { assign(ref name, value); } }
        public string Text { get { return text; } set { assign(ref text, value); } }
        public Font Font { get { return font; } set { assign(ref font, value); } }
    }

    public class Legend : ChartElement
    {
        private Font font;

        public Font Font { get { return font; } set { assign(ref font, value); } }
    }

    #endregion

    #region Enums (only the values used; 0 means "not set" where no value is named 0)

    public enum SeriesChartType
    {
        Point,
        Line,
        Column,
        Bubble,
        BoxPlot,
        RangeColumn,
        Pie
    }

    /// <summary>
    /// Circle is 1 here. In the Chart's MarkerStyle, Circle is 2 (None 0, Square 1), so numeric
    /// casts differ.
    /// </summary>
    public enum MarkerStyle
    {
        Circle = 1
    }

    public enum ChartValueType
    {
        String = 1
    }

    public enum ChartDashStyle
    {
        Dash = 1
    }

    public enum PointSortOrder
    {
        Ascending
    }

    public enum ChartImageFormat
    {
        Png
    }

    #endregion
}
