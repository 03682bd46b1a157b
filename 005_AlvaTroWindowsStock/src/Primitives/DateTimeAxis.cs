/*
 * Horizontal date axis for the stock chart that converts dates to x-coordinates and back, and
 * draws ticks and date labels. It has two modes: when the StockChart is not equally spaced,
 * positions are proportional to elapsed time between StartDate and EndDate; otherwise each
 * main-data-set item visible in that range gets an equal-width slot. Changing either date marks
 * the cached visible-item count and grid-line places stale, and both are rebuilt lazily on the
 * next read. During measure, when both dates are set, AddValues creates one label per grid-line
 * place, the labels are measured, and ArrangeValues shifts, rotates or hides them. _stepWidth is
 * written only by SetUpGridLines and is read by GetValueByCoordinate in slot mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Primitives
{
    public class DateTimeAxis : Axis
    {
        /// <summary>
        /// DateTime.MinValue as default means "not set"; DatesAreSet checks for it.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof (DateTime), typeof (DateTimeAxis),
                new PropertyMetadata(DateTime.MinValue, StartDateProperty_Changed));

        [Category("Data")]
        public DateTime StartDate
        {
            get { return (DateTime) GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        /// <summary>
        /// Marks both caches stale before layout is invalidated, so the next measure recomputes
        /// them from the new date.
        /// </summary>
        private static void StartDateProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = (DateTimeAxis) d;
            axis._gridLinePlacesInvalid = true;
            axis.InvalidateVisibleItemsCount();
            ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange(d, e);
        }

        /// <summary>
        /// DateTime.MaxValue as default means "not set", mirroring StartDate.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof (DateTime), typeof (DateTimeAxis),
                new PropertyMetadata(DateTime.MaxValue, EndDateProperty_Changed));

        [Category("Data")]
        public DateTime EndDate
        {
            get { return (DateTime) GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        private static void EndDateProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = (DateTimeAxis) d;
            axis._gridLinePlacesInvalid = true;
            axis.InvalidateVisibleItemsCount();
            ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange(d, e);
        }

        /// <summary>
        /// Resets all three caches and requests a measure. That measure reaches SetUpGridLines
        /// through AddValues when dates are set, and SetUpGridLines restores _stepWidth.
        /// </summary>
        public void InvalidateEverything()
        {
            _stepWidth = double.NaN;
            _gridLinePlacesInvalid = true;
            InvalidateVisibleItemsCount();

            InvalidateMeasure();
        }

        /// <summary>
        /// Starts true so the first read of VisibleItemsCount computes it.
        /// </summary>
        private bool _visibleItemsCountInvalid = true;
        private int _visibleItemsCount;
        /// <summary>
        /// Stays -1 until computed, and also when no item falls at or after StartDate.
        /// </summary>
        private int _firstVisibleItemIndex = -1;

        private void InvalidateVisibleItemsCount()
        {
            _visibleItemsCountInvalid = true;
        }

        #region VisibleItemsCount

        /// <summary>
        /// Computes count and first index together on demand. The count includes items dated within
        /// StartDate..EndDate inclusive. Example: items dated Jan 1..10 with range Jan 3..6 give
        /// count 4 and first index 2. Other code treats the counted items as the contiguous run
        /// starting at that index, which holds when Items are in date order.
        /// </summary>
        public int VisibleItemsCount
        {
            get
            {
                if (_visibleItemsCountInvalid)
                {
                    _visibleItemsCountInvalid = false;

                    var mainDataSet = Chart.StockChart.MainDataSet;
                    _visibleItemsCount = mainDataSet != null
                        ? mainDataSet.Items.Where(f => f.Date >= StartDate && f.Date <= EndDate).Count()
                        : 0;
                    _firstVisibleItemIndex = mainDataSet != null
                        ? mainDataSet.Items.FindIndex(f => f.Date >= StartDate)
                        : -1;
                }
                return _visibleItemsCount;
            }
        }

        /// <summary>
        /// Not cached: it filters again on each read and returns a new list, which is empty when
        /// there is no main data set.
        /// </summary>
        public List<DataItem> VisibleDataItems
        {
            get
            {
                var mainDataSet = Chart.StockChart.MainDataSet;
                if (mainDataSet != null)
                {
                    return mainDataSet.Items.Where(f => f.Date >= StartDate && f.Date <= EndDate)
                        .ToList();
                }

                return new List<DataItem>();
            }
        }

        public int FirstVisibleItemIndex
        {
            // Returns -1 when nothing is visible, even if items exist after StartDate but all lie
            // beyond EndDate. Reading it also refreshes the cache through VisibleItemsCount.
            get { return VisibleItemsCount > 0 ? _firstVisibleItemIndex : -1; }
        }

        #endregion

        #region GetCoordinateByValue

        /// <summary>
        /// Convenience overloads default to exact date matching and no explicit item index.
        /// </summary>
        public double GetCoordinateByValue(DateTime value)
        {
            return GetCoordinateByValue(value, true);
        }

        public double GetCoordinateByValue(DateTime value, bool matchExact)
        {
            return GetCoordinateByValue(value, null, matchExact);
        }

        public double GetCoordinateByValue(DateTime value, int? index)
        {
            return GetCoordinateByValue(value, index, true);
        }


        /// <summary>
        /// Returns the pixel x for a date. Without a chart or StockChart there is nothing to
        /// measure, so it returns NaN.
        /// </summary>
        public double GetCoordinateByValue(DateTime value, int? index, bool matchExact)
        {
            if (Chart == null || Chart.StockChart == null)
            {
                return double.NaN;
            }

            if (!Chart.StockChart.IsEquallySpaced)
            {
                // Time mode: milliseconds per pixel is the span over plot width. For example, 10
                // days across 500 px puts a date 2 days after StartDate at 100.5.
                var allDatesInterval = (EndDate - StartDate);
                var millisecondsPerPixel = allDatesInterval.TotalMilliseconds/Chart.PlotAreaInnerSize.Width;
                return Math.Round((value - StartDate).TotalMilliseconds/millisecondsPerPixel) + 0.5;
            }

            // Slot mode divides the plot width by the visible count, using 1 when nothing is
            // visible to avoid dividing by zero.
            var stepWidth = Chart.PlotAreaInnerSize.Width/(VisibleItemsCount > 0 ? VisibleItemsCount : 1);

            var mainDataSet = Chart.StockChart.MainDataSet;

            int dataItemIndex;
            if (!index.HasValue)
            {
                if (matchExact)
                {
                    // An exact match needs a data item dated exactly this value; otherwise the
                    // index is -1 and the result NaN.
                    dataItemIndex = mainDataSet.Items.FindIndex(f => f.Date == value);
                }
                else
                {
                    // A loose match takes the first item at or after the date, falling back to the
                    // last item before it when the date is past the end.
                    dataItemIndex = mainDataSet.Items.FindIndex(f => f.Date >= value);
                    if (dataItemIndex == -1)
                    {
                        dataItemIndex = mainDataSet.Items.FindLastIndex(f => f.Date < value);
                    }
                }
            }
            else
            {
                dataItemIndex = index.Value;
            }
            if (dataItemIndex > -1)
            {
                // Centers the item in its slot relative to the first visible item, rounds, then
                // adds 0.5. Example: width 500, 10 visible, first visible 20, item 23: step 50,
                // 3*50+25 = 175, returned as 175.5. Items before the first visible one get
                // negative values.
                return Math.Round((dataItemIndex - FirstVisibleItemIndex)*stepWidth + stepWidth/2) + 0.5;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Inverse of GetCoordinateByValue. Time mode divides by Length here, not by the plot inner
        /// width.
        /// </summary>
        public DateTime GetValueByCoordinate(double coordinate)
        {
            if (!Chart.StockChart.IsEquallySpaced)
            {
                var allDatesInterval = (EndDate - StartDate);
                var millisecondsPerPixel = allDatesInterval.TotalMilliseconds/Length;
                return StartDate.AddMilliseconds(millisecondsPerPixel*coordinate);
            }

            // Uses the step cached by SetUpGridLines, so grid lines must have been built at the
            // current size for this to match the drawn layout.
            double stepWidth = _stepWidth;


            var mainDataSet = Chart.StockChart.MainDataSet;

            // Example: step 50 and coordinate 175 give (175-25)/50 = 3, plus first visible 20
            // gives item 23.
            int valueIndex = (int) Math.Round((coordinate - stepWidth/2)/stepWidth);

            valueIndex += FirstVisibleItemIndex;

            // Clamps to the item range. With an empty list the clamp yields -1, which the check
            // below turns into DateTime.MinValue.
            valueIndex = Math.Min(Math.Max(0, valueIndex), mainDataSet.Items.Count - 1);

            if (valueIndex > -1)
            {
                return mainDataSet.Items[valueIndex].Date;
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Snaps the date under the coordinate to the nearest date for the chart's grouping
        /// interval. It keeps the snapped date only when some data item has exactly that date, and
        /// otherwise returns the raw date.
        /// </summary>
        public DateTime GetGroupedValueByCoordinate(double coordinate)
        {
            DateTime valueByCoordinate = GetValueByCoordinate(coordinate);
            DateTime closestGroupedValue =
                valueByCoordinate.GetClosestGroupingDateTime(Chart.GroupingInterval);
            var mainDataSet = Chart.StockChart.MainDataSet;
            var dataItem = mainDataSet.Items.FirstOrDefault(f => f.Date == closestGroupedValue);
            if (dataItem != null)
            {
                return closestGroupedValue;
            }
            return valueByCoordinate;
        }

        #endregion GetCoordinateByValue

        #region Grid Lines  

        /// <summary>
        /// NaN until SetUpGridLines runs, and again after InvalidateEverything.
        /// </summary>
        private double _stepWidth = double.NaN;

        public double StepWidth
        {
            get { return _stepWidth; }
        }

        private bool _gridLinePlacesInvalid = true;

        /// <summary>
        /// Rebuilds lazily. While dates are unset, it empties the list but leaves it marked stale.
        /// The same list instance is always returned and is mutated in place.
        /// </summary>
        public List<DateTime> GridLinePlaces
        {
            get
            {
                if (_gridLinePlacesInvalid)
                {
                    if (DatesAreSet)
                    {
                        SetUpGridLines();
                    }
                    else if (_gridLinePlaces.Count > 0)
                    {
                        _gridLinePlaces.Clear();
                    }
                }

                return _gridLinePlaces;
            }
        }

        private List<DateTime> _gridLinePlaces = new List<DateTime>();

        /// <summary>
        /// Clears the stale flag before checking width and data. If ActualWidth is still 0, the
        /// list stays empty until the next invalidation.
        /// </summary>
        private void SetUpGridLines()
        {
            _gridLinePlacesInvalid = false;
            _gridLinePlaces.Clear();

            if (ActualWidth > 0 && Chart != null && Chart.StockChart != null &&
                Chart.StockChart.MainDataSet != null)
            {
                var mainDataSet = Chart.StockChart.MainDataSet;

                int gridLineCount = 0;

                const double gridLineStep = 50;

                // Slot width over the axis Length, cached for GetValueByCoordinate.
                _stepWidth = Length/(VisibleItemsCount);

                // Aims for one grid line per 50 pixels. Example: Length 500 with 37 visible items
                // gives 10 lines wanted, index step round(3.7+0.5) = 4, so items 0, 4, 8 … 36 get
                // lines.
                gridLineCount = Convert.ToInt32(Math.Floor(Length/gridLineStep));
                var gridLineIndexStep = (int) Math.Round(1d*VisibleItemsCount/gridLineCount + 0.5);
                // With no visible items, Math.Round(0.5) rounds to even and gives 0, which would
                // break the modulo below, so the step is forced to 1.
                if (gridLineIndexStep==0)
                {
                    gridLineIndexStep = 1;
                }

                    for (int i = 0; i < VisibleItemsCount; i++)
                    {   
                    if (i%gridLineIndexStep == 0)
                    {
                        _gridLinePlaces.Add(mainDataSet.Items[FirstVisibleItemIndex + i].Date);
                    }
                }
            }
        }


        /// <summary>
        /// Adds a one-pixel tick line at each grid-line place, pointing away from the axis or
        /// toward the plot depending on ValuesInside. Grid dates come from data items, so the
        /// exact-match lookup finds them in slot mode.
        /// </summary>
        protected override void DrawTicks()
        {
            base.DrawTicks();

            for (int i = 0; i < GridLinePlaces.Count; i++)
            {
                var coordinate = GetCoordinateByValue(GridLinePlaces[i]);

                // Skips unresolved dates and those left of the axis start.
                if (!double.IsNaN(coordinate) && coordinate >= 0)
                {
                    const double startY = 0;
                    var inverter = ValuesInside ? -1 : 1;
                    var endY = inverter*TickLength;

                    var line = new Line();
                    line.Stroke = Stroke;
                    line.StrokeThickness = 1;
                    line.X1 = coordinate;
                    line.Y1 = startY;
                    line.X2 = coordinate;
                    line.Y2 = endY;
                    ContentCanvas.Children.Add(line);
                }
            }
        }

        #endregion Grid Lines        

        /// <summary>
        /// Picks which date format a label uses from the gap to the previous grid line. It returns
        /// the chart grouping interval for the first label or when there is only one line.
        /// </summary>
        public DataGroupingInterval GetGridLinePlaceInterval(int index)
        {
            if (index > 0 && GridLinePlaces.Count > 1)
            {
                DataGroupingInterval interval;
                var difference = GridLinePlaces[index] - GridLinePlaces[index - 1];
                if (difference.TotalDays >= 28)
                {
                    interval = DataGroupingInterval.Month;
                }
                else if (difference.TotalDays >= 1)
                {
                    interval = DataGroupingInterval.Day;
                }
                else if (difference.TotalHours >= 1)
                {
                    interval = DataGroupingInterval.Hour;
                }
                else if (difference.TotalMinutes >= 1)
                {
                    interval = DataGroupingInterval.Minute;
                }
                else
                {
                    interval = DataGroupingInterval.Raw;
                }


                // A month gap shows Day format unless the chart groups by month, and a day gap
                // shows Hour format unless it groups by day. Smaller gaps switch to Day format
                // where the calendar date changes. Example: lines at 23:00 and 01:00 next day form
                // an Hour gap, but the dates differ, so the label uses Day format.
                switch (interval)
                {
                    case DataGroupingInterval.Month:
                        return Chart.GroupingInterval != DataGroupingInterval.Month ? DataGroupingInterval.Day : interval;

                    case DataGroupingInterval.Day:
                        return Chart.GroupingInterval != DataGroupingInterval.Day ? DataGroupingInterval.Hour : interval;
                    default:
                        if ((index == 0) || (GridLinePlaces[index].Date != (GridLinePlaces[index - 1].Date)))
                        {
                            return DataGroupingInterval.Day;
                        }
                        return interval;
                }
            }
            else
            {
                return Chart.GroupingInterval;
            }
        }

        #region Values

        /// <summary>
        /// Marks label positions stale so the following ArrangeValues call processes the new
        /// labels.
        /// </summary>
        protected void AddValues()
        {
            _valuesPositionsInvalid = true;
            if (ValuesEnabled && GridLinePlaces.Count > 0)
            {
                // Drops the first label when its tick is within 20 pixels of the axis start. A NaN
                // coordinate compares false here and is kept for the NaN check below.
                var skipFirst = GetCoordinateByValue(GridLinePlaces[0]) < 20;

                for (int i = (skipFirst ? 1 : 0); i < GridLinePlaces.Count; i++)
                {
                    var coordinate = GetCoordinateByValue(GridLinePlaces[i]);

                    if (!double.IsNaN(coordinate))
                    {
                        var inverter = ValuesInside ? -1 : 1;
                        var y = inverter*TickLength;

                        var textBlock = new TextBlock();
                        // Padding is a tenth of the font size, from the axis value font, else the
                        // chart font, else 1. A 12-point font gives 1.2.
                        textBlock.Padding = new Thickness(
                            !double.IsNaN(ValuesFontSize) ? ValuesFontSize/10 :
                                !double.IsNaN(Chart.FontSize) ? Chart.FontSize/10 : 1
                            );
                        if (ValuesForeground != null)
                        {
                            textBlock.Foreground = ValuesForeground;
                        }
                        if (ValuesBackground != null)
                        {
                            textBlock.Background = ValuesBackground;
                        }
                        if (!double.IsNaN(ValuesFontSize))
                        {
                            textBlock.FontSize = ValuesFontSize;
                        }

                        // Labels start at the tick's x and the tick end's y; ArrangeValues adjusts
                        // them once they are measured.
                        textBlock.Text = GridLinePlaces[i].ToString(
                            Chart.StockChart.DateTimeAxisDateFormats.GetFormat(GetGridLinePlaceInterval(i)));
                        textBlock.TextAlignment = TextAlignment.Center;
                        textBlock.SetValue(Canvas.TopProperty, y);
                        textBlock.SetValue(Canvas.LeftProperty, coordinate);
                        ContentCanvas.Children.Add(textBlock);
                    }
                }
            }
        }

        #endregion

        #region MeasureOverride        

        /// <summary>
        /// True only when both dates have been moved off their unset defaults.
        /// </summary>
        public bool DatesAreSet
        {
            get { return StartDate > DateTime.MinValue && EndDate < DateTime.MaxValue; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var size = base.MeasureOverride(constraint);

            if (DatesAreSet)
            {
                AddValues();
                // Children must be measured here because ArrangeValues reads DesiredSize.
                // Unmeasured labels would report zero size and would not be shifted or tested for
                // overlap.
                foreach (UIElement child in ContentCanvas.Children)
                {
                    child.Measure(constraint);
                }
                ArrangeValues();
            }

            return size;
        }

        private bool _valuesPositionsInvalid = true;

        /// <summary>
        /// Runs once per AddValues call, guarded by the flag.
        /// </summary>
        private void ArrangeValues()
        {
            if (_valuesPositionsInvalid)
            {
                _valuesPositionsInvalid = false;
                bool insideFlag = ValuesInside;
                double prevTextBlockStartX = Double.NegativeInfinity;

                foreach (UIElement child in ContentCanvas.Children)
                {
                    if (child is TextBlock)
                    {
                        var tb = child as TextBlock;
                        var size = tb.DesiredSize;

                        if (insideFlag)
                        {
                            // Inside labels move up by their height. Unrotated ones are later
                            // pushed down by TickLength, which nets a top of minus the height.
                            tb.SetValue(Canvas.TopProperty, ((double)tb.GetValue(Canvas.TopProperty)) - size.Height);
                        }

                        if (ValuesRotationAngle != 0)
                        {
                            // This keeps its sign. Only the magnitude is folded below 180.
                            double angle = ValuesRotationAngle;
                            if (Math.Abs(angle) > 180)
                            {
                                // Example: 270 becomes 90 and -200 becomes -20.
                                angle %= 180;
                            }
                            tb.RenderTransform = new RotateTransform() { Angle = angle };
                            // When the rotation turns text away from the axis, it pivots at its
                            // left middle at the tick. Otherwise it is shifted left by its width
                            // and pivots at its right middle, so its end meets the tick.
                            if ((angle > 0 && !insideFlag) || angle < 0 && insideFlag)
                            {
                                tb.RenderTransformOrigin = new Point(0, 0.5);
                            }
                            else
                            {
                                tb.SetValue(Canvas.LeftProperty, ((double)tb.GetValue(Canvas.LeftProperty)) - size.Width);
                                tb.RenderTransformOrigin = new Point(1, 0.5);
                            }
                        }
                        else
                        {
                            // Outside labels are centered on their tick. Inside labels keep their
                            // left edge at the tick, are hidden when they would run past Length,
                            // and are moved below the tick line.
                            if (!insideFlag)
                            {
                                tb.SetValue(Canvas.LeftProperty, ((double)tb.GetValue(Canvas.LeftProperty)) - size.Width / 2);
                            }
                            else
                            {
                                double value = (double)tb.GetValue(Canvas.LeftProperty);
                                if (value + size.Width >= Length)
                                {
                                    tb.Visibility = Visibility.Collapsed;
                                }
                                tb.SetValue(Canvas.TopProperty, ((double)tb.GetValue(Canvas.TopProperty)) + TickLength);
                            }

                            // hide overlapping grid date labels
                            double widthProportion = 0.1;
                            var textBlockStartX = (double)tb.GetValue(Canvas.LeftProperty);

                            // Hides a label starting before the previous kept label's right edge
                            // plus 10% of its own width. Example: a previous label at 100 with
                            // width 60 ends at 160, so a 60-wide label at 165 (< 166) is hidden.
                            // Hidden labels do not move the reference edge. Rotated labels skip
                            // this check.
                            if (textBlockStartX < prevTextBlockStartX + size.Width * widthProportion)
                            {
                                tb.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                prevTextBlockStartX = textBlockStartX + size.Width;
                            }
                        }
                    }

                }
            }
        }

        #endregion                
    }
}
