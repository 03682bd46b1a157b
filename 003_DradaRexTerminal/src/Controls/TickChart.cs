using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DradaRex.Terminal.Controls
{
    /// <summary>
    /// Line chart of the latest bid and ask prices, newest at the right, with the value scale on
    /// the right and optional horizontal lines such as a position's open price.
    /// </summary>
    public class TickChart : Control
    {
        private const double ScaleMargin = 4;

        private readonly List<double> _bids = new List<double>();
        private readonly List<double> _asks = new List<double>();
        private double _axisMin = double.NaN;
        private double _axisMax = double.NaN;

        public TickChart()
        {
            HorizontalLines = new ObservableCollection<HorizontalLine>();
            HorizontalLines.CollectionChanged += (s, e) => InvalidateVisual();
        }

        /// <summary>
        /// Decimal places of the values on the scale and on the lines.
        /// </summary>
        public int ValuesPrecision { get; set; }

        /// <summary>
        /// The chart keeps this many values; older ones are dropped.
        /// </summary>
        public int MaxValuesCount
        {
            get { return 100; }
        }

        /// <summary>
        /// The highest ask held, 0 while the chart is empty.
        /// </summary>
        public double MaxValue
        {
            get { return _asks.Count > 0 ? _asks.Max() : 0; }
        }

        public ObservableCollection<HorizontalLine> HorizontalLines { get; private set; }

        /// <summary>
        /// Appends a value and drops the oldest one past MaxValuesCount. The scale only widens
        /// here; AdjustAxis fits it again to the values held.
        /// </summary>
        public void AddValue(double bid, double ask)
        {
            _bids.Add(bid);
            _asks.Add(ask);
            if (_bids.Count > MaxValuesCount)
            {
                _bids.RemoveAt(0);
                _asks.RemoveAt(0);
            }
            if (double.IsNaN(_axisMin) || Math.Min(bid, ask) < _axisMin || Math.Max(bid, ask) > _axisMax)
                AdjustAxis();
            else
                InvalidateVisual();
        }

        public void ClearValues()
        {
            _bids.Clear();
            _asks.Clear();
            AdjustAxis();
        }

        /// <summary>
        /// Fits the scale to the values held and to the lines shown always.
        /// </summary>
        public void AdjustAxis()
        {
            var values = _bids.Concat(_asks).Concat(HorizontalLines.Where(l => l.ShowAlways).Select(l => l.Value)).ToList();
            _axisMin = values.Count > 0 ? values.Min() : double.NaN;
            _axisMax = values.Count > 0 ? values.Max() : double.NaN;
            InvalidateVisual();
        }

        /// <summary>
        /// Callers re-measure after they change a line in place, so a measure draws again too.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            InvalidateVisual();
            return base.MeasureOverride(constraint);
        }

        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(Background ?? Brushes.White, null, new Rect(RenderSize));
            if (double.IsNaN(_axisMin))
                return;

            // A flat range is opened by one point each way, so the values sit in the middle.
            double point = Math.Pow(10, -ValuesPrecision);
            double min = _axisMin, max = _axisMax;
            if (max - min < point)
            {
                min -= point;
                max += point;
            }
            double fontSize = FontSize;
            double scaleWidth = Text(max.ToString("F" + ValuesPrecision), fontSize, Foreground).Width + 2 * ScaleMargin;
            double plotWidth = Math.Max(0, RenderSize.Width - scaleWidth);
            double top = fontSize, height = Math.Max(0, RenderSize.Height - 2 * fontSize);
            Func<double, double> y = value => top + (max - value) / (max - min) * height;

            var axisPen = new Pen(Foreground, 1);
            dc.DrawLine(axisPen, new Point(plotWidth, 0), new Point(plotWidth, RenderSize.Height));
            for (int i = 0; i <= 4; i++)
            {
                double value = min + (max - min) * i / 4;
                var text = Text(value.ToString("F" + ValuesPrecision), fontSize, Foreground);
                dc.DrawLine(axisPen, new Point(plotWidth, y(value)), new Point(plotWidth + ScaleMargin, y(value)));
                dc.DrawText(text, new Point(plotWidth + ScaleMargin * 1.5, y(value) - text.Height / 2));
            }

            DrawValues(dc, _asks, Brushes.IndianRed, plotWidth, y);
            DrawValues(dc, _bids, Brushes.SteelBlue, plotWidth, y);

            foreach (var line in HorizontalLines)
            {
                double lineY = y(line.Value);
                if (lineY < 0 || lineY > RenderSize.Height)
                    continue;
                dc.DrawLine(new Pen(line.Stroke ?? Foreground, line.StrokeThickness), new Point(0, lineY), new Point(plotWidth, lineY));
                if (line.ValueDrawStyle != HorizontalLineValueDrawStyle.None)
                {
                    var text = Text(line.Value.ToString("F" + ValuesPrecision), line.ValueFontSize, line.Stroke ?? Foreground);
                    double textY = line.ValueDrawStyle == HorizontalLineValueDrawStyle.AboveLineAtRight ? lineY - text.Height : lineY;
                    dc.DrawText(text, new Point(plotWidth - text.Width - ScaleMargin, textY));
                }
                if (line.HeaderDrawStyle != HorizontalLineHeaderDrawStyle.None && !string.IsNullOrEmpty(line.Header))
                {
                    var text = Text(line.Header, line.HeaderFontSize, line.Stroke ?? Foreground);
                    double textY = line.HeaderDrawStyle == HorizontalLineHeaderDrawStyle.AboveLineAtLeft ? lineY - text.Height : lineY;
                    dc.DrawText(text, new Point(ScaleMargin, textY));
                }
            }
        }

        /// <summary>
        /// The values are spread evenly over MaxValuesCount places, the newest at the right edge.
        /// </summary>
        private void DrawValues(DrawingContext dc, List<double> values, Brush brush, double plotWidth, Func<double, double> y)
        {
            if (values.Count == 0)
                return;
            double step = plotWidth / (MaxValuesCount - 1);
            double left = plotWidth - step * (values.Count - 1);
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(new Point(left, y(values[0])), false, false);
                context.PolyLineTo(values.Skip(1).Select((v, i) => new Point(left + step * (i + 1), y(v))).ToList(), true, false);
            }
            dc.DrawGeometry(null, new Pen(brush, 1), geometry);
        }

        private FormattedText Text(string text, double fontSize, Brush brush)
        {
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), fontSize > 0 ? fontSize : FontSize, brush,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }

        /// <summary>
        /// A price level drawn across the chart, with its value at the right and a header at the
        /// left.
        /// </summary>
        public class HorizontalLine
        {
            /// <summary>
            /// The scale keeps the line in view when it is fitted.
            /// </summary>
            public bool ShowAlways { get; set; }
            public Brush Stroke { get; set; }
            public double StrokeThickness { get; set; }
            public double Value { get; set; }
            public double ValueFontSize { get; set; }
            public HorizontalLineValueDrawStyle ValueDrawStyle { get; set; }
            public string Header { get; set; }
            public double HeaderFontSize { get; set; }
            public HorizontalLineHeaderDrawStyle HeaderDrawStyle { get; set; }
        }

        public enum HorizontalLineValueDrawStyle
        {
            None,
            AboveLineAtRight,
            BelowLineAtRight
        }

        public enum HorizontalLineHeaderDrawStyle
        {
            None,
            AboveLineAtLeft,
            BelowLineAtLeft
        }
    }
}
