// Plain stand-in for Microsoft's Chart control (System.Windows.Forms.DataVisualization.Charting), which Mono does
// not implement (its assembly throws NotImplementedException). Only the types and members NanoDetect's files use.
// This file: draws a chart's titles, legend and areas (axes, grid, series, labels) plainly with GDI+.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartPainter
    {
        #region Fields and helpers

        /// <summary>
        /// Series and pie points without their own colour take these colours in turn. The Chart
        /// instead takes them from its Palette, which is BrightPastel by default.
        /// </summary>
        private static readonly Color[] palette =
        {
            Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
            Color.Goldenrod, Color.Teal, Color.SaddleBrown, Color.HotPink, Color.DimGray
        };

        // one per thread: charts for export are drawn by a background worker while the window paints its own
        [ThreadStatic]
        private static Font threadFont;

        private static Font defaultFont
        {
            get { return threadFont ?? (threadFont = new Font(FontFamily.GenericSansSerif, 8f)); }
        }

        /// <summary>Value range and tick spacing of one axis, and the pixel span it maps to.</summary>
        private class Scale
        {
            public Axis axis;
            public double min, max, interval;
            public bool fixedMin;
            public float from, to;

            public float map(double value)
            {
                double pixel = from + (value - min) / (max - min) * (to - from);
                return (float)Math.Max(-1e5, Math.Min(1e5, pixel));
            }

            /// <summary>Positions step apart (the axis interval when step is not usable), shifted by offset,
            /// counted from a set minimum, otherwise from the multiples of step.</summary>
            public List<double> ticks(double step, double offset)
            {
                if (!(step > 0) || double.IsInfinity(step) || (max - min) / step > 500)
                {
                    step = interval;
                }
                if (!isFinite(offset))
                {
                    offset = 0;
                }
                double start = fixedMin ? min + offset : Math.Ceiling((min - offset) / step - 1e-9) * step + offset;
                if (start < min)
                {
                    start += Math.Ceiling((min - start) / step - 1e-9) * step;
                }
                List<double> list = new List<double>();
                for (int k = 0; k < 1000 && start + k * step <= max + step * 1e-9; k++)
                {
                    list.Add(start + k * step);
                }
                return list;
            }
        }

        private static bool isFinite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>A set Minimum/Maximum is used unless it is NaN, infinite or near double.MinValue/MaxValue.</summary>
        private static bool usable(double value)
        {
            return isFinite(value) && Math.Abs(value) < 1e300;
        }

        private static bool barLike(Series series)
        {
            return series.ChartType == SeriesChartType.Column || series.ChartType == SeriesChartType.RangeColumn
                || series.ChartType == SeriesChartType.BoxPlot;
        }

        private static StringFormat align(StringAlignment horizontal, StringAlignment vertical)
        {
            return new StringFormat { Alignment = horizontal, LineAlignment = vertical };
        }

        private static double niceStep(double raw)
        {
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / magnitude;
            return (n < 1.5 ? 1 : n < 3 ? 2 : n < 7 ? 5 : 10) * magnitude;
        }

        /// <summary>Formats with a .NET number format, braces around it allowed ("{#.00}").</summary>
        private static string format(double value, string numberFormat)
        {
            if (!string.IsNullOrEmpty(numberFormat))
            {
                try
                {
                    return value.ToString(numberFormat.Trim('{', '}'), CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Math.Round(value, 9).ToString("G10", CultureInfo.CurrentCulture);
        }

        private static Color seriesColor(Chart chart, Series series)
        {
            return series.Color.IsEmpty ? palette[Math.Max(0, chart.Series.IndexOf(series)) % palette.Length] : series.Color;
        }

        /// <summary>Marker colour for points and bubbles when set, otherwise the series colour.</summary>
        private static Color fillColor(Chart chart, Series series)
        {
            bool marker = series.ChartType == SeriesChartType.Point || series.ChartType == SeriesChartType.Bubble;
            return marker && !series.MarkerColor.IsEmpty ? series.MarkerColor : seriesColor(chart, series);
        }

        /// <summary>The point's label, else the series' label, else the value when IsValueShownAsLabel.</summary>
        private static string labelText(Series series, DataPoint point)
        {
            if (!string.IsNullOrEmpty(point.Label))
            {
                return point.Label;
            }
            if (!string.IsNullOrEmpty(series.Label))
            {
                return series.Label;
            }
            return series.IsValueShownAsLabel && isFinite(point.y(0)) ? format(point.y(0), "") : null;
        }

        #endregion

        #region Chart, titles, legend

        internal static void paint(Chart chart, Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = new SolidBrush(chart.BackColor))
            {
                g.FillRectangle(back, bounds);
            }
            RectangleF r = RectangleF.Inflate(bounds, -6, -6);
            foreach (Title title in chart.Titles.ToList())
            {
                if (string.IsNullOrEmpty(title.Text))
                {
                    continue;
                }
                Font font = title.Font ?? defaultFont;
                float height = g.MeasureString(title.Text, font, (int)Math.Max(1, r.Width)).Height;
                g.DrawString(title.Text, font, Brushes.Black, new RectangleF(r.X, r.Y, r.Width, height),
                    align(StringAlignment.Center, StringAlignment.Near));
                r.Y += height + 4;
                r.Height -= height + 4;
            }
            if (chart.Legends.Count > 0)
            {
                r = paintLegend(chart, g, r);
            }
            List<ChartArea> areas = chart.ChartAreas.ToList();
            for (int i = 0; i < areas.Count; i++)
            {
                string name = areas[i].Name;
                bool first = i == 0;
                List<Series> series = chart.Series.Where(s => s.ChartArea == name
                    || (first && !areas.Any(a => a.Name == s.ChartArea))).ToList();
                float height = r.Height / areas.Count;
                RectangleF areaRect = new RectangleF(r.X, r.Y + i * height, r.Width, height);
                if (areaRect.Width < 20 || areaRect.Height < 20)
                {
                    continue;
                }
                Series pie = series.FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
                if (pie != null)
                {
                    paintPie(chart, pie, g, areaRect);
                }
                else
                {
                    paintArea(chart, areas[i], series, g, areaRect);
                }
            }
        }

        /// <summary>Draws the legend at the right (series shown in the legend; each point of a pie) and returns
        /// the space left.</summary>
        private static RectangleF paintLegend(Chart chart, Graphics g, RectangleF r)
        {
            // Only the first legend is drawn, always at the right, with that legend's font. The
            // Chart draws every legend in its Legends collection, each by its own docking.
            Font font = chart.Legends[0].Font ?? defaultFont;
            List<KeyValuePair<string, Color>> entries = new List<KeyValuePair<string, Color>>();
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series s = chart.Series[i];
                if (s.ChartType == SeriesChartType.Pie)
                {
                    for (int j = 0; j < s.Points.Count; j++)
                    {
                        DataPoint p = s.Points[j];
                        Color c = p.Color.IsEmpty ? palette[j % palette.Length] : p.Color;
                        entries.Add(new KeyValuePair<string, Color>(p.axisLabel ?? format(p.XValue, ""), c));
                    }
                }
                else if (s.IsVisibleInLegend)
                {
                    string text = !string.IsNullOrEmpty(s.LegendText) ? s.LegendText
                        : !string.IsNullOrEmpty(s.Name) ? s.Name : "Series" + (i + 1);
                    entries.Add(new KeyValuePair<string, Color>(text, fillColor(chart, s)));
                }
            }
            if (entries.Count == 0)
            {
                return r;
            }
            float width = Math.Min(r.Width / 3, entries.Max(e => g.MeasureString(e.Key, font).Width) + 24);
            float lineHeight = font.GetHeight(g) + 3;
            float x = r.Right - width;
            float y = r.Y + 4;
            foreach (KeyValuePair<string, Color> entry in entries)
            {
                if (y + lineHeight > r.Bottom)
                {
                    break;
                }
                using (Brush brush = new SolidBrush(entry.Value))
                {
                    g.FillRectangle(brush, x, y + 2, 14, lineHeight - 6);
                }
                g.DrawString(entry.Key, font, Brushes.Black, new RectangleF(x + 18, y, width - 18, lineHeight),
                    new StringFormat(StringFormatFlags.NoWrap));
                y += lineHeight;
            }
            return new RectangleF(r.X, r.Y, r.Width - width - 4, r.Height);
        }

        #endregion

        #region Chart area with axes

        private static Scale makeScale(Axis axis, double low, double high, bool fromZero)
        {
            if (low > high || !isFinite(high - low))
            {
                low = 0;
                high = 1;
            }
            if (fromZero)
            {
                low = Math.Min(low, 0);
                high = Math.Max(high, 0);
            }
            if (high == low)
            {
                double d = low == 0 ? 1 : Math.Abs(low) / 10;
                low -= d;
                high += d;
            }
            double step = niceStep((high - low) / 5);
            Scale scale = new Scale { axis = axis, fixedMin = usable(axis.Minimum) };
            scale.min = scale.fixedMin ? axis.Minimum : Math.Floor(low / step) * step;
            scale.max = usable(axis.Maximum) ? axis.Maximum : Math.Ceiling(high / step) * step;
            if (!(scale.max > scale.min) || !isFinite(scale.max - scale.min))
            {
                scale.fixedMin = false;
                scale.min = Math.Floor(low / step) * step;
                scale.max = Math.Ceiling(high / step) * step;
            }
            bool intervalSet = axis.Interval > 0 && isFinite(axis.Interval) && (scale.max - scale.min) / axis.Interval <= 500;
            scale.interval = intervalSet ? axis.Interval : niceStep((scale.max - scale.min) / 5);
            return scale;
        }

        private static List<double> gridTicks(Scale scale, Grid grid)
        {
            return scale.ticks(double.IsNaN(grid.Interval) ? scale.interval : grid.Interval,
                double.IsNaN(grid.IntervalOffset) ? scale.axis.IntervalOffset : grid.IntervalOffset);
        }

        private static float titleHeight(Graphics g, Axis axis)
        {
            return string.IsNullOrEmpty(axis.Title) ? 0 : g.MeasureString(axis.Title, axis.TitleFont ?? defaultFont).Height + 2;
        }

        private static void paintArea(Chart chart, ChartArea area, List<Series> list, Graphics g, RectangleF r)
        {
            #region Data ranges
            double xLow = double.MaxValue, xHigh = double.MinValue, yLow = double.MaxValue, yHigh = double.MinValue;
            double maxBubble = 0;
            List<double> xs = new List<double>();
            foreach (Series s in list)
            {
                foreach (DataPoint p in s.Points)
                {
                    if (!isFinite(p.XValue))
                    {
                        continue;
                    }
                    xs.Add(p.XValue);
                    bool allY = s.ChartType == SeriesChartType.BoxPlot || s.ChartType == SeriesChartType.RangeColumn;
                    foreach (double y in allY ? p.yValues : p.yValues.Take(1))
                    {
                        if (isFinite(y))
                        {
                            yLow = Math.Min(yLow, y);
                            yHigh = Math.Max(yHigh, y);
                        }
                    }
                    if (s.ChartType == SeriesChartType.Bubble && isFinite(p.y(1)))
                    {
                        maxBubble = Math.Max(maxBubble, Math.Abs(p.y(1)));
                    }
                }
            }
            List<double> distinct = xs.Distinct().OrderBy(x => x).ToList();
            double spacing = distinct.Count > 1 ? Enumerable.Range(1, distinct.Count - 1).Min(i => distinct[i] - distinct[i - 1]) : 1;
            if (distinct.Count > 0)
            {
                double pad = area.AxisX.IsMarginVisible ? spacing
                    : list.Any(s => barLike(s) || s.ChartType == SeriesChartType.Bubble) ? spacing / 2 : 0;
                xLow = distinct[0] - pad;
                xHigh = distinct[distinct.Count - 1] + pad;
            }
            Scale sx = makeScale(area.AxisX, xLow, xHigh, false);
            Scale sy = makeScale(area.AxisY, yLow, yHigh, true);
            #endregion

            #region Labels and margins
            Font font = defaultFont;
            List<double> yTicks = sy.ticks(sy.interval, area.AxisY.IntervalOffset);
            List<string> yLabels = area.AxisY.LabelStyle.Enabled
                ? yTicks.Select(v => format(v, area.AxisY.LabelStyle.Format)).ToList() : new List<string>();
            List<KeyValuePair<double, string>> xLabels = new List<KeyValuePair<double, string>>();
            if (area.AxisX.LabelStyle.Enabled)
            {
                List<DataPoint> categories = list.SelectMany(s => s.Points).Where(p => p.axisLabel != null).ToList();
                foreach (DataPoint p in categories)
                {
                    if (p.XValue >= sx.min && p.XValue <= sx.max && !xLabels.Any(l => l.Key == p.XValue))
                    {
                        xLabels.Add(new KeyValuePair<double, string>(p.XValue, p.axisLabel));
                    }
                }
                if (categories.Count == 0 && area.AxisX.CustomLabels.Count == 0)
                {
                    foreach (double v in sx.ticks(sx.interval, area.AxisX.IntervalOffset))
                    {
                        xLabels.Add(new KeyValuePair<double, string>(v, format(v, area.AxisX.LabelStyle.Format)));
                    }
                }
            }
            int angle = area.AxisX.LabelStyle.Angle;
            double radians = angle * Math.PI / 180;
            float fontHeight = font.GetHeight(g);
            float yLabelWidth = yLabels.Count == 0 ? 0 : Math.Min(r.Width / 3, yLabels.Max(t => g.MeasureString(t, font).Width));
            float xTitle = titleHeight(g, area.AxisX);
            float yTitle = titleHeight(g, area.AxisY);
            // unrotated x labels wrap within the (estimated) distance between two labels
            List<double> labelXs = xLabels.Select(l => l.Key).OrderBy(x => x).ToList();
            double labelGap = labelXs.Count > 1 ? Enumerable.Range(1, labelXs.Count - 1).Min(i => labelXs[i] - labelXs[i - 1]) : sx.max - sx.min;
            float wrapWidth = Math.Max(20, (float)(labelGap / (sx.max - sx.min) * (r.Width - yTitle - yLabelWidth - 18)) - 4);
            float xLabelWidth = xLabels.Count == 0 ? 0 : xLabels.Max(l => g.MeasureString(l.Value, font).Width);
            float xLabelHeight = xLabels.Count == 0 ? 0 : angle == 0 ? xLabels.Max(l => g.MeasureString(l.Value, font, (int)wrapWidth).Height)
                : Math.Min(r.Height / 3, (float)(Math.Abs(Math.Sin(radians)) * xLabelWidth + Math.Abs(Math.Cos(radians)) * fontHeight));
            bool pointLabels = list.Any(s => s.IsValueShownAsLabel || !string.IsNullOrEmpty(s.Label) || s.Points.Any(p => !string.IsNullOrEmpty(p.Label)));
            RectangleF plot = RectangleF.FromLTRB(r.X + yTitle + yLabelWidth + 8, r.Y + 6 + (pointLabels ? fontHeight : 0), r.Right - 10,
                r.Bottom - xTitle - xLabelHeight - 8);
            if (plot.Width < 4 || plot.Height < 4)
            {
                return;
            }
            sx.from = plot.Left;
            sx.to = plot.Right;
            sy.from = plot.Bottom;
            sy.to = plot.Top;
            #endregion

            #region Grid, series, axes
            using (Pen gridPen = new Pen(Color.LightGray))
            {
                if (area.AxisX.MajorGrid.Enabled)
                {
                    foreach (double v in gridTicks(sx, area.AxisX.MajorGrid))
                    {
                        g.DrawLine(gridPen, sx.map(v), plot.Top, sx.map(v), plot.Bottom);
                    }
                }
                if (area.AxisY.MajorGrid.Enabled)
                {
                    foreach (double v in gridTicks(sy, area.AxisY.MajorGrid))
                    {
                        g.DrawLine(gridPen, plot.Left, sy.map(v), plot.Right, sy.map(v));
                    }
                }
            }

            List<Action> labels = new List<Action>();
            GraphicsState state = g.Save();
            g.SetClip(plot);
            paintSeries(chart, list, g, sx, sy, spacing, maxBubble, Math.Min(plot.Width, plot.Height), labels);
            g.Restore(state);
            foreach (Action label in labels)
            {
                label();
            }

            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            if (area.AxisX.MajorTickMark.Enabled)
            {
                foreach (double v in gridTicks(sx, area.AxisX.MajorTickMark))
                {
                    g.DrawLine(Pens.Black, sx.map(v), plot.Bottom, sx.map(v), plot.Bottom + 4);
                }
            }
            if (area.AxisY.MajorTickMark.Enabled)
            {
                foreach (double v in gridTicks(sy, area.AxisY.MajorTickMark))
                {
                    g.DrawLine(Pens.Black, plot.Left - 4, sy.map(v), plot.Left, sy.map(v));
                }
            }
            for (int i = 0; i < yLabels.Count; i++)
            {
                g.DrawString(yLabels[i], font, Brushes.Black, plot.Left - 5, sy.map(yTicks[i]),
                    align(StringAlignment.Far, StringAlignment.Center));
            }
            foreach (KeyValuePair<double, string> label in xLabels)
            {
                GraphicsState labelState = g.Save();
                g.TranslateTransform(sx.map(label.Key), plot.Bottom + 5);
                g.RotateTransform(angle);
                if (angle == 0)
                {
                    g.DrawString(label.Value, font, Brushes.Black, new RectangleF(-wrapWidth / 2, 0, wrapWidth, xLabelHeight + 1),
                        align(StringAlignment.Center, StringAlignment.Near));
                }
                else
                {
                    g.DrawString(label.Value, font, Brushes.Black, 0, 0,
                        align(angle < 0 ? StringAlignment.Far : StringAlignment.Near, StringAlignment.Center));
                }
                g.Restore(labelState);
            }
            if (xTitle > 0)
            {
                g.DrawString(area.AxisX.Title, area.AxisX.TitleFont ?? defaultFont, Brushes.Black,
                    (plot.Left + plot.Right) / 2, r.Bottom - xTitle, align(StringAlignment.Center, StringAlignment.Near));
            }
            if (yTitle > 0)
            {
                GraphicsState titleState = g.Save();
                g.TranslateTransform(r.X + yTitle / 2, (plot.Top + plot.Bottom) / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, area.AxisY.TitleFont ?? defaultFont, Brushes.Black, 0, 0,
                    align(StringAlignment.Center, StringAlignment.Center));
                g.Restore(titleState);
            }
            #endregion
        }

        #endregion

        #region Series

        /// <summary>Draws every series of an area; columns, range columns and box plots that share an x value stand
        /// side by side. Point labels are collected in labels, to be drawn unclipped afterwards.</summary>
        private static void paintSeries(Chart chart, List<Series> list, Graphics g, Scale sx, Scale sy, double spacing,
            double maxBubble, float plotSize, List<Action> labels)
        {
            Dictionary<double, List<Series>> slots = new Dictionary<double, List<Series>>();
            foreach (Series s in list.Where(barLike))
            {
                foreach (DataPoint p in s.Points)
                {
                    List<Series> shared;
                    if (!slots.TryGetValue(p.XValue, out shared))
                    {
                        slots[p.XValue] = shared = new List<Series>();
                    }
                    if (!shared.Contains(s))
                    {
                        shared.Add(s);
                    }
                }
            }
            double barWidth = spacing * 0.8;

            foreach (Series s in list)
            {
                Color color = fillColor(chart, s);
                if (s.ChartType == SeriesChartType.Line)
                {
                    paintLine(g, s, color, sx, sy);
                }
                foreach (DataPoint p in s.Points)
                {
                    if (!isFinite(p.XValue))
                    {
                        continue;
                    }
                    Color pointColor = p.Color.IsEmpty ? color : p.Color;
                    float px = sx.map(p.XValue);
                    float top = isFinite(p.y(0)) ? sy.map(p.y(0)) : float.NaN;
                    if (barLike(s))
                    {
                        List<Series> shared = slots[p.XValue];
                        double left = p.XValue - barWidth / 2 + shared.IndexOf(s) * barWidth / shared.Count;
                        RectangleF slot = RectangleF.FromLTRB(sx.map(left), 0, sx.map(left + barWidth / shared.Count), 0);
                        px = slot.X + slot.Width / 2;
                        top = s.ChartType == SeriesChartType.BoxPlot ? paintBox(g, s, p, pointColor, slot, sy)
                            : paintBar(g, s, pointColor, slot, sy,
                                s.ChartType == SeriesChartType.Column ? 0 : p.y(0),
                                s.ChartType == SeriesChartType.Column ? p.y(0) : p.y(1));
                    }
                    else if (!float.IsNaN(top))
                    {
                        float diameter = s.MarkerSize;
                        if (s.ChartType == SeriesChartType.Bubble)
                        {
                            double size = isFinite(p.y(1)) ? Math.Abs(p.y(1)) : 0;
                            // The diameter is |size| / largest |size| times 15% of the smaller
                            // plot side, with a floor of 4 pixels. Custom properties such as
                            // BubbleMaxSize and BubbleMinSize are not read; the Chart maps sizes
                            // between those two limits (15% and 3% of the plot by default).
                            diameter = maxBubble > 0 ? Math.Max(4, (float)(plotSize * 0.15 * size / maxBubble)) : plotSize * 0.075f;
                        }
                        if (s.ChartType != SeriesChartType.Line || s.MarkerStyle == MarkerStyle.Circle)
                        {
                            paintMarker(g, s, pointColor, px, top, diameter);
                            top -= diameter / 2;
                        }
                    }
                    string text = labelText(s, p);
                    if (text != null && !float.IsNaN(top))
                    {
                        float x = px, y = top;
                        labels.Add(() =>
                        {
                            using (Brush brush = new SolidBrush(s.LabelForeColor))
                            {
                                g.DrawString(text, s.Font ?? defaultFont, brush, x, y - 2,
                                    align(StringAlignment.Center, StringAlignment.Far));
                            }
                        });
                    }
                }
            }
        }

        private static void paintLine(Graphics g, Series s, Color color, Scale sx, Scale sy)
        {
            using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
            {
                pen.DashStyle = s.BorderDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                PointF? last = null;
                foreach (DataPoint p in s.Points)
                {
                    if (!isFinite(p.XValue) || !isFinite(p.y(0)))
                    {
                        last = null;
                        continue;
                    }
                    PointF point = new PointF(sx.map(p.XValue), sy.map(p.y(0)));
                    if (last != null)
                    {
                        g.DrawLine(pen, last.Value, point);
                    }
                    last = point;
                }
            }
        }

        private static void paintMarker(Graphics g, Series s, Color color, float x, float y, float diameter)
        {
            RectangleF marker = new RectangleF(x - diameter / 2, y - diameter / 2, diameter, diameter);
            using (Brush brush = new SolidBrush(color))
            {
                g.FillEllipse(brush, marker);
            }
            if (!s.MarkerBorderColor.IsEmpty && s.MarkerBorderWidth > 0)
            {
                using (Pen pen = new Pen(s.MarkerBorderColor, s.MarkerBorderWidth))
                {
                    g.DrawEllipse(pen, marker);
                }
            }
        }

        /// <summary>A column from low to high; returns the pixel top.</summary>
        private static float paintBar(Graphics g, Series s, Color color, RectangleF slot, Scale sy, double low, double high)
        {
            if (!isFinite(low) || !isFinite(high))
            {
                return float.NaN;
            }
            float y1 = sy.map(Math.Max(sy.min, Math.Min(sy.max, low)));
            float y2 = sy.map(Math.Max(sy.min, Math.Min(sy.max, high)));
            RectangleF bar = RectangleF.FromLTRB(slot.Left, Math.Min(y1, y2), slot.Right, Math.Max(y1, y2));
            using (Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, bar);
            }
            if (!s.BorderColor.IsEmpty && s.BorderWidth > 0)
            {
                using (Pen pen = new Pen(s.BorderColor, s.BorderWidth))
                {
                    g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
                }
            }
            return sy.map(Math.Max(low, high));
        }

        /// <summary>A box plot from [lower whisker, upper whisker, Q1, Q3, mean, median]: whiskers with caps, the box
        /// between the quartiles, the mean dashed and the median solid (unless "BoxPlotShowMedian" is "false").
        /// Returns the pixel top.</summary>
        private static float paintBox(Graphics g, Series s, DataPoint p, Color color, RectangleF slot, Scale sy)
        {
            float middle = slot.X + slot.Width / 2;
            float quarter = slot.Width / 4;
            using (Pen pen = new Pen(s.BorderColor.IsEmpty ? Color.Black : s.BorderColor, Math.Max(1, s.BorderWidth)))
            {
                if (isFinite(p.y(0)) && isFinite(p.y(1)))
                {
                    float low = sy.map(p.y(0)), high = sy.map(p.y(1));
                    g.DrawLine(pen, middle, low, middle, high);
                    g.DrawLine(pen, middle - quarter, low, middle + quarter, low);
                    g.DrawLine(pen, middle - quarter, high, middle + quarter, high);
                }
                if (isFinite(p.y(2)) && isFinite(p.y(3)))
                {
                    float q1 = sy.map(p.y(2)), q3 = sy.map(p.y(3));
                    RectangleF box = RectangleF.FromLTRB(slot.Left, Math.Min(q1, q3), slot.Right, Math.Max(q1, q3));
                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, box);
                    }
                    g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
                if (isFinite(p.y(5)) && s["BoxPlotShowMedian"] != "false")
                {
                    g.DrawLine(pen, slot.Left, sy.map(p.y(5)), slot.Right, sy.map(p.y(5)));
                }
                // The mean line is always drawn when finite. This stub does not read the
                // "BoxPlotShowAverage" custom property, which in the Chart hides the mean when set
                // to "false".
                if (isFinite(p.y(4)))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawLine(pen, slot.Left, sy.map(p.y(4)), slot.Right, sy.map(p.y(4)));
                }
            }
            double top = p.yValues.Where(isFinite).DefaultIfEmpty(double.NaN).Max();
            return isFinite(top) ? sy.map(top) : float.NaN;
        }

        private static void paintPie(Chart chart, Series s, Graphics g, RectangleF r)
        {
            double total = s.Points.Sum(p => isFinite(p.y(0)) ? Math.Abs(p.y(0)) : 0);
            float diameter = Math.Min(r.Width, r.Height) - 20;
            if (total <= 0 || diameter < 4)
            {
                return;
            }
            RectangleF pie = new RectangleF(r.X + (r.Width - diameter) / 2, r.Y + (r.Height - diameter) / 2, diameter, diameter);
            float start = -90;
            for (int i = 0; i < s.Points.Count; i++)
            {
                DataPoint p = s.Points[i];
                if (!isFinite(p.y(0)) || p.y(0) == 0)
                {
                    continue;
                }
                float sweep = (float)(360 * Math.Abs(p.y(0)) / total);
                using (Brush brush = new SolidBrush(p.Color.IsEmpty ? palette[i % palette.Length] : p.Color))
                {
                    g.FillPie(brush, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                }
                g.DrawPie(Pens.White, pie.X, pie.Y, pie.Width, pie.Height, start, sweep);
                string text = labelText(s, p);
                if (text != null)
                {
                    double middle = (start + sweep / 2) * Math.PI / 180;
                    using (Brush brush = new SolidBrush(s.LabelForeColor))
                    {
                        g.DrawString(text, s.Font ?? defaultFont, brush,
                            (float)(pie.X + diameter / 2 + Math.Cos(middle) * diameter * 0.3),
                            (float)(pie.Y + diameter / 2 + Math.Sin(middle) * diameter * 0.3),
                            align(StringAlignment.Center, StringAlignment.Center));
                    }
                }
                start += sweep;
            }
        }

        #endregion
    }
}
