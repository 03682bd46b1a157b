/*
 * Computes the value range for a stock chart's graphs, converts between data values and pixel
 * positions along the axis, and draws tick marks and value labels. SetMinMax lets VerifyAxisType
 * settle the axis type, then dispatches to a linear, stacked or 100% stacked routine. Each of
 * these gathers the data extremes and passes them to AdjustMinMax or AdjustLinearMinMax, which
 * write Step, GridCount, MinReal, CalculatedMinimum and CalculatedMaximum. GetCoordinateByValue,
 * GetValueByCoordinate, AddValues and DrawTicks read those values, so they reflect the data only
 * after a SetMinMax call. During measure, AddValues creates label TextBlocks on ContentCanvas and
 * ArrangeValues then shifts and rotates them, while DrawTicks adds Line elements to the same
 * canvas.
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
    ///<summary>
    /// Value axis is used for visualizing the scale using gridlines and values. Axis tick labels
    /// correspond to its gridlines. The step of tick marks is calculated by the axis itself.  
    ///</summary>
    public class ValueAxis : Axis
    {
        /// <summary>
        /// Backing list for Graphs. It starts empty, so SetMinMax returns at once until graphs are
        /// assigned through the internal setter.
        /// </summary>
        private List<Graph> _graphs = new List<Graph>();

        ///<summary>
        /// Specifies whether the axis values are shown as numbers or as durations.
        /// </summary>
        [Category("Data")]
        public ValueType ValueType
        {
            get
            {
                return (ValueType)GetValue(ValueTypeProperty);
            }
            set
            {
                SetValue(ValueTypeProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty ValueTypeProperty =
            DependencyProperty.Register("ValueType", typeof(ValueType), typeof(ValueAxis), new PropertyMetadata(ValueType.Number, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

        ///<summary>
        /// Specifies the either the source data is presented in ticks, milliseconds, seconds, minutes, hours or days
        /// </summary>
        [Category("Data")]
        public DurationInputFormat DurationInputFormat
        {
            get
            {
                return (DurationInputFormat)GetValue(DurationInputFormatProperty);
            }
            set
            {
                SetValue(DurationInputFormatProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty DurationInputFormatProperty =
            DependencyProperty.Register("DurationInputFormat", typeof(DurationInputFormat), typeof(ValueAxis), new PropertyMetadata(DurationInputFormat.Seconds, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

        ///<summary>
        /// Different types of value axis help you to visualize data in a better way.
        ///  You can choose between Linear (simple value axis) and stacked types.
        ///  Use stacked value axis when you want to show what part does each graph occupy
        ///  in a total sum. 100% stacked value axis is used when you they all add up to 100 %.
        ///  Value interval calculated by the axis will depend on the type of the axis (Linear vs stacked).
        /// </summary>
        [Category("Data")]
        public ValueAxisType AxisType
        {
            get
            {
                return (ValueAxisType)GetValue(AxisTypeProperty);
            }
            set
            {
                SetValue(AxisTypeProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty AxisTypeProperty =
            DependencyProperty.Register("AxisType", typeof(ValueAxisType), typeof(ValueAxis), new PropertyMetadata(ValueAxisType.Linear, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

        /// <summary>
        /// Shared change callback for Minimum, Maximum, IsLogarithmic, IsReverse and StrictMinMax.
        /// These inputs change the computed range, so when the object is a ValueAxis attached to a
        /// chart, the chart is refreshed. Measure, arrange and visual are invalidated in every
        /// case.
        /// </summary>
        private static void MinMaxRelatedProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as ValueAxis;
            if (axis != null)
            {
                if (axis.Chart != null)
                    axis.Chart.Refresh();
            }
            ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual(d, e);
        }

        ///<summary>
        /// The minimum of grid. if NaN is set, the axis minimum is calculated by the grpahs.
        /// You can set a fixed calue by setting this property.
        ///</summary>
        [Category("Data")]
        public double Minimum
        {
            // The default is positive infinity. The Adjust methods treat an infinite minimum as
            // "not set", and any finite value as a user minimum.
            get
            {
                return (double)GetValue(MinimumProperty);
            }
            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(ValueAxis), new PropertyMetadata(double.PositiveInfinity, MinMaxRelatedProperty_Changed));

        ///<summary>
        /// The maximum of grid. if NaN is set, the axis maximum is calculated by the grpahs.
        /// You can set a fixed calue by setting this property.
        ///</summary>
        [Category("Data")]
        public double Maximum
        {
            // The default is negative infinity, which the range routines treat as "not set". A
            // finite value is kept as the top of the axis only while no graph exceeds it, or
            // always when StrictMinMax is on.
            get
            {
                return (double)GetValue(MaximumProperty);
            }
            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(ValueAxis), new PropertyMetadata(double.NegativeInfinity, MinMaxRelatedProperty_Changed));

        /// <summary>
        /// CalculatedMinimum and CalculatedMaximum are the rounded axis ends written by
        /// AdjustMinMax or AdjustLinearMinMax. All linear coordinate conversions are relative to
        /// them.
        /// </summary>
        public double CalculatedMinimum { get; protected set; }
        public double CalculatedMaximum { get; protected set; }
        /// <summary>
        /// MinReal is the lower bound used in place of CalculatedMinimum for logarithmic mapping,
        /// because a log of zero or a negative number is undefined. It is derived from the raw data
        /// minimum, not from the rounded axis minimum.
        /// </summary>
        public double MinReal { get; protected set; }

        ///<exclude/>
        [Category("Behavior")]
        public bool IsLogarithmic
        {
            // When true, GetCoordinateByValue, GetValueByCoordinate, AddValues and DrawTicks map
            // values by base-10 logarithm between MinReal and CalculatedMaximum.
            get
            {
                return (bool)GetValue(IsLogarithmicProperty);
            }
            set
            {
                SetValue(IsLogarithmicProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty IsLogarithmicProperty =
            DependencyProperty.Register("IsLogarithmic", typeof(bool), typeof(ValueAxis), new PropertyMetadata(false, MinMaxRelatedProperty_Changed));

        ///<exclude/>
        [Category("Behavior")]
        public bool IsReverse
        {
            get
            {
                return (bool)GetValue(IsReverseProperty);
            }
            set
            {
                SetValue(IsReverseProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty IsReverseProperty =
            DependencyProperty.Register("IsReverse", typeof(bool), typeof(ValueAxis), new PropertyMetadata(false, MinMaxRelatedProperty_Changed));

        ///<summary>
        /// Normally value axis gets the minimum and maximun from the graphs and adjusts the axis
        /// min and max accordingly - so that the axis values start from lower value and there is 
        /// some space above max - providing the well aligned gridlines and tick labels.
        /// With StrictMinMax the user defined Minimum and Maximum are used even if the graphs
        /// exceed them.
        /// </summary>
        [Category("Behavior")]
        public bool StrictMinMax
        {
            get
            {
                return (bool)GetValue(StrictMinMaxProperty);
            }
            set
            {
                SetValue(StrictMinMaxProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty StrictMinMaxProperty =
            DependencyProperty.Register("StrictMinMax", typeof(bool), typeof(ValueAxis), new PropertyMetadata(false, MinMaxRelatedProperty_Changed));

        ///<summary>
        /// Gets or sets the string for formatting of the values displayed on axis. Use empty string to let axis format values automatically.
        /// For number values it is a numeric format string. For duration values it is a composite format string
        /// which receives days, hours, minutes, seconds, milliseconds and ticks.
        /// </summary>
        [Category("Data")]
        public string ValuesFormatString
        {
            get
            {
                return (string)GetValue(ValuesFormatStringProperty);
            }
            set
            {
                SetValue(ValuesFormatStringProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty ValuesFormatStringProperty =
            DependencyProperty.Register("ValuesFormatString", typeof(string), typeof(ValueAxis), new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasure));

        ///<summary>
        /// Do not show values which have decimals. E.g. 100.45 will not be shown while 100 will.
        ///</summary>
        [Category("Behavior")]
        public bool ValuesIntegersOnly
        {
            get
            {
                return (bool)GetValue(ValuesIntegersOnlyProperty);
            }
            set
            {
                SetValue(ValuesIntegersOnlyProperty, value);
            }
        }

        ///<exclude/>
        public static readonly DependencyProperty ValuesIntegersOnlyProperty =
            DependencyProperty.Register("ValuesIntegersOnly", typeof(bool), typeof(ValueAxis), new PropertyMetadata(false, ElementInvalidator.PropertyChanged_InvalidateMeasure));

        /// <summary>
        /// Maps a data value to a pixel offset measured from the axis start. In linear mode the
        /// value's fraction of the calculated range is scaled to Length. For example, a range of 0
        /// to 100 with Length 200 puts the value 25 at 50.
        /// </summary>
        public double GetCoordinateByValue(double value)
        {
            int gridCount = GridCount;
            double axis_length = Length;
            double stepSize = axis_length / gridCount;
            double coordinate;
            if (IsLogarithmic)
            {
                // Multiplying a natural log by Log10(e) gives log10, so extreme_diff is the number
                // of decades between MinReal and CalculatedMaximum. With MinReal 1, maximum 1000
                // and Length 300, each decade gets 100 pixels and the value 10 lands at 100.
                double extreme_diff = (Math.Log(CalculatedMaximum) * Math.Log10(Math.E)) - (Math.Log(MinReal) * Math.Log10(Math.E));
                stepSize = axis_length / extreme_diff;
                // Values below MinReal are pinned to it, so no log of zero or a negative number is
                // taken and such values sit at the axis start.
                if (value < MinReal)
                    value = MinReal;
                double real_diff = (Math.Log(value) * Math.Log10(Math.E)) - (Math.Log(MinReal) * Math.Log10(Math.E));
                coordinate = stepSize * real_diff;
            }
            else
            {
                coordinate = axis_length * ((value - CalculatedMinimum) / (CalculatedMaximum - CalculatedMinimum));
            }

            // Screen y grows downward, so an unreversed vertical axis is flipped to put higher
            // values nearer the top. A reversed horizontal axis is flipped so that values grow
            // leftward. In the example above, a vertical axis turns 50 into 200 - 50 = 150.
            if ((!IsReverse && Orientation == Orientation.Vertical) || (IsReverse && Orientation == Orientation.Horizontal))
            {
                coordinate = axis_length - coordinate;
            }

            // The result is rounded to a whole pixel and 0.5 is added, so 150 becomes 150.5.
            return Math.Round(coordinate) + 0.5;
        }

        /// <summary>
        /// In Stacked mode, returns the value plus the values at the same date of every visible
        /// graph listed before the given graph in Graphs, skipping NaN values. The order of Graphs
        /// therefore sets the stacking order. For example, with A = 3 and B = 5 before C, a value
        /// of 2 for C becomes 10. In other modes the value is returned unchanged.
        /// </summary>
        internal double AdjustValue(Graph graph, DateTime date, double value)
        {
            double result = value;
            if (AxisType == ValueAxisType.Stacked)
            {
                foreach (Graph g in Graphs)
                {
                    if (g == graph)
                        break;
                    if (g.Visibility == Visibility.Visible)
                    {
                        double g_value = g.GetValueAtDate(date);
                        if (!double.IsNaN(g_value))
                        {
                            result += g_value;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the running total up to and including the given graph as a percentage of the
        /// total of all visible graphs at that date. For the graph itself, the passed value is used
        /// rather than a lookup. For example, with A = 3, B = 5 and C = 2, graph B with value 5
        /// gives (3 + 5) / 10 * 100 = 80.
        /// </summary>
        internal double GetStacked100PercentValue(Graph graph, DateTime date, double value)
        {
            double current_graph_value_100percent = 0;
            double all_graphs_sum_100percent = 0;
            if (AxisType == ValueAxisType.Stacked100Percent)
            {
                foreach (Graph g in Graphs)
                {
                    if (g == graph)
                    {
                        // This is assigned before the graph's own looked-up value is added to the
                        // sum, so it holds the earlier visible graphs plus the passed value.
                        current_graph_value_100percent = all_graphs_sum_100percent + value;
                    }
                    if (g.Visibility == Visibility.Visible)
                    {
                        double g_value = g.GetValueAtDate(date);
                        if (!double.IsNaN(g_value))
                        {
                            all_graphs_sum_100percent += g_value;
                        }
                    }
                }
            }
            return current_graph_value_100percent / all_graphs_sum_100percent * 100;
        }

        ///<summary>
        /// Converts a coordinate on the axis to the data value.
        ///</summary>
        ///<param name="pos">Coordinate on the axis.</param>
        ///<returns></returns>
        public double GetValueByCoordinate(double pos)
        {
            // The inverse of GetCoordinateByValue: it applies the same flip first, then solves the
            // linear or logarithmic mapping. For example, on a vertical axis with Length 200 and a
            // range of 0 to 100, pos 150 becomes 50 and then the value 25. The +0.5 added on the
            // forward path is not subtracted here.
            double value;
            double axis_length = Length;
            if ((!IsReverse && Orientation == Orientation.Vertical) || (IsReverse && Orientation == Orientation.Horizontal))
            {
                pos = axis_length - pos;
            }

            if (!IsLogarithmic)
                value = pos / axis_length * (CalculatedMaximum - CalculatedMinimum) + CalculatedMinimum;
            else
            {
                double extreme_diff = (Math.Log(CalculatedMaximum) * Math.Log10(Math.E)) - (Math.Log(MinReal) * Math.Log10(Math.E));
                double stepSize = axis_length / extreme_diff;
                // pos / stepSize is the number of decades above MinReal. Adding log10(MinReal) and
                // dividing by Log10(e) converts the result to a natural log for Math.Pow(e, ...).
                // For example, with MinReal 1, maximum 1000 and Length 300, pos 100 gives 1 decade
                // and the value 10.
                double real_diff = pos / stepSize;
                value = Math.Pow(Math.E, (real_diff + (Math.Log(MinReal) * Math.Log10(Math.E))) / Math.Log10(Math.E));
            }

            return value;
        }

        ///<summary>
        /// Where does axis start? Remember: 0,0 is left top corner of the chart.
        ///</summary>
        public double StartPointCoordinate
        {
            get
            {
                // Picks the baseline from which graphs are drawn. A range that reaches zero from
                // above uses zero, or MinReal when logarithmic. A range that is entirely positive
                // uses its minimum. Otherwise the maximum is used, so a range at or below zero
                // hangs from its top. A minimum of exactly 0 takes the first branch.
                if (CalculatedMaximum > 0 && CalculatedMinimum <= 0)
                {
                    // if there are both positives and negatives, line can not go lower than 0
                    return GetCoordinateByValue(IsLogarithmic ? MinReal : 0d);
                }
                else if (CalculatedMaximum > 0 && CalculatedMinimum >= 0)
                {
                    return GetCoordinateByValue(CalculatedMinimum);
                }
                return GetCoordinateByValue(CalculatedMaximum);
            }
        }

        ///<summary>
        /// Indicates which graphs are assigned to the current axis.
        /// You can not set it directly, it is done with Graph.ValueAxis property.
        /// </summary>
        public List<Graph> Graphs
        {
            get
            {
                return _graphs;
            }
            internal set
            {
                // Assigning graphs also shows the axis only when at least one graph is present. A
                // null or empty list collapses it.
                _graphs = value;
                if (_graphs != null && _graphs.Count > 0)
                    Visibility = Visibility.Visible;
                else
                    Visibility = Visibility.Collapsed;
            }
        }

        ///<summary>
        /// List of graphs which are enabled in the chart at a time.
        ///</summary>
        public List<Graph> VisibleGraphs
        {
            get
            {
                // Filters on IsEnabled, not on Visibility, and builds a new list on every read.
                var vg = from g in Graphs
                         where g.IsEnabled == true
                         select g;
                return vg.ToList();
            }
        }

        /// <summary>
        /// Computes the range over all dates by passing the widest DateTime bounds.
        /// </summary>
        public void SetMinMax(int grid_count)
        {
            SetMinMax(DateTime.MinValue, DateTime.MaxValue, grid_count);
        }

        /// <summary>
        /// With no graphs, the previous computed values stay in place. VerifyAxisType must run
        /// before the dispatch, because it may change AxisType.
        /// </summary>
        public void SetMinMax(DateTime fromDate, DateTime toDate, int grid_count)
        {
            if (Graphs.Count == 0)
                return;

            VerifyAxisType();

            if (AxisType == ValueAxisType.Stacked)
            {
                SetStackedMinMax(fromDate, toDate, grid_count);
            }
            else if (AxisType == ValueAxisType.Stacked100Percent)
            {
                SetStacked100PercentMinMax(fromDate, toDate, grid_count);
            }
            else
            {
                SetLinearMinMax(fromDate, toDate, grid_count);
            }
        }

        /// <summary>
        /// The stacked types are kept only when every graph reports IsSingleValueGraph. Otherwise
        /// AxisType is set back to Linear through the dependency property, which fires its
        /// invalidation callback and replaces the chosen type until it is set again.
        /// </summary>
        private void VerifyAxisType()
        {
            if (AxisType != ValueAxisType.Linear)
            {
                int singleValueCount = Graphs.Count(f => f.IsSingleValueGraph == true);
                if (singleValueCount != Graphs.Count)
                {
                    AxisType = ValueAxisType.Linear;
                }
            }
        }

        private void SetLinearMinMax(DateTime fromDate, DateTime toDate, int grid_count)
        {
            double max_defined = Maximum;
            double min_defined = Minimum;
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            // Only graphs that are visible, included in min/max calculations and that have visible
            // items contribute. Each contributes its minimum and maximum within the date window.
            foreach (Graph graph in Graphs)
            {
                // A graph with no visible items has a NaN minimum and maximum, which would make
                // the whole range NaN, so it is left out.
                if (graph.Visibility == Visibility.Visible && graph.IsIncludedInMinMaxCalculations && graph.VisibleDataItems.Count > 0)
                {
                    min = Math.Min(graph.GetMinimumValue(fromDate, toDate), min);
                    max = Math.Max(graph.GetMaximumValue(fromDate, toDate), max);
                    // A user Maximum is kept while it is at least the largest data maximum seen so
                    // far, and always with StrictMinMax. For example, a user Maximum of 100 with
                    // data up to 80 keeps 100 and adds no padding. If a later graph reaches 120,
                    // max_defined is cleared to negative infinity. From then on it stays cleared,
                    // and the padded automatic maximum is used.
                    if (max <= max_defined || StrictMinMax)
                    {
                        max = max_defined;
                    }
                    else
                    {
                        max_defined = double.NegativeInfinity;
                    }
                }
            }

            // When the axis has a rendered height, the grid_count argument is replaced by one grid
            // line per 25 pixels, at least one; for example, 300 pixels gives 12.
            if (ActualHeight > 0)
            {
                double height_per_label = 25;
                grid_count = Math.Max(1, (int)(ActualHeight / height_per_label));
            }
            // The linear path uses AdjustLinearMinMax, which splits the range evenly instead of
            // rounding to 1, 2, 5 or 10 steps.
            this.AdjustLinearMinMax(min, max, min_defined, max_defined, grid_count);
        }

        private void SetStackedMinMax(DateTime fromDate, DateTime toDate, int grid_count)
        {
            double max_defined = Maximum;
            double min_defined = Minimum;
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            // Dates come from the first graph's visible items. For each date, the values of all
            // visible graphs included in min/max calculations are summed, with NaN values skipped.
            var allDataItems = Graphs[0].VisibleDataItems;
            foreach (var item in allDataItems)
            {
                double sum = 0;
                double currentGraphValue = Graphs[0].GetValueAtDate(item.Date);
                foreach (Graph graph in Graphs)
                {
                    if (graph.Visibility == Visibility.Visible && graph.IsIncludedInMinMaxCalculations)
                    {
                        double g_value = graph.GetValueAtDate(item.Date);
                        if (!double.IsNaN(g_value))
                        {
                            sum += g_value;
                        }
                    }
                }
                // Both the stacked total and the first graph's own value bound the range, so the
                // bottom layer also counts. For example, dates with (A = 2, B = 3) and (A = 4, B =
                // -1) give sums 5 and 3 and first-graph values 2 and 4, so min is 2 and max is 5.
                min = Math.Min(sum, Math.Min(currentGraphValue,min));
                max = Math.Max(sum, Math.Max(currentGraphValue, max));
            }
            // The user Maximum rule is the same as in the linear routine, but it is applied once
            // to the final stacked maximum.
            if (max <= max_defined || StrictMinMax)
            {
                max = max_defined;
            }
            else
            {
                max_defined = double.NegativeInfinity;
            }

            // Stacked ranges use AdjustMinMax, which rounds the grid step to 1, 2, 5 or 10 times a
            // power of ten.
            AdjustMinMax(min, max, min_defined, max_defined, grid_count);
        }

        private void SetStacked100PercentMinMax(DateTime fromDate, DateTime toDate, int grid_count)
        {
            double max_defined = Maximum;
            double min_defined = Minimum;
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            foreach (Graph graph in Graphs)
            {
                if (graph.Visibility == Visibility.Visible && graph.IsIncludedInMinMaxCalculations)
                {
                    // Each visible included graph adds -100 if it has any negative value and +100
                    // if it has any positive value. The range is therefore 0 to 100, -100 to 0, or
                    // -100 to 100 before rounding.
                    min = Math.Min(graph.GetMinimumValue(fromDate, toDate) < 0 ? -100 : 0, min);
                    max = Math.Max(graph.GetMaximumValue(fromDate, toDate) > 0 ? 100 : 0, max);
                }
            }

            AdjustMinMax(min, max, min_defined, max_defined, grid_count);
        }

        ///<summary>
        /// Counts the nice min/max values and sets main Axis class properties.
        ///</summary>
        protected void AdjustMinMax(double min, double max, double min_defined, double max_defined, int grid_count)
        {
            // Keeps the data minimum from before any user override. It later becomes the basis for
            // MinReal.
            double real_min = min;
            // check if min value was user defined
            if (!double.IsInfinity(min_defined))
            {
                // take the user defined minimum if it's below chart defined
                if (min_defined <= min || StrictMinMax)
                {
                    min = min_defined;
                }
                else
                {
                    // A user minimum above the data would cut off data, so unless StrictMinMax is
                    // set it is discarded and the automatic padded minimum is used.
                    min_defined = double.PositiveInfinity;
                }
            }


            // All-zero data would give a zero span and a log of zero below, so the range is
            // widened to 0 to 9.
            if (min == 0 && max == 0) max = 9;

            // An inverted range, possible with StrictMinMax or a high user minimum, is turned into
            // a span of 1 that ends at max.
            if (min > max) min = max - 1;
            // The ends are saved before padding, so padding can later be stopped from crossing
            // zero.
            double originalMin = min;
            double originalMax = max;

            double extremesDelta = max - min;
            double roundedMinMaxDelta;
            // roundedMinMaxDelta is one tenth of the largest power of ten not above the span. A
            // span of 347 gives 10^2 / 10 = 10. A zero span uses |max| instead, so a max of 50
            // gives 1.
            if (extremesDelta == 0)
            {
                roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(max)) * Math.Log10(Math.E))) / 10;
            }
            else
            {
                roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(extremesDelta)) * Math.Log10(Math.E))) / 10;
            }

            if (double.IsInfinity(max_defined))
            {
                // Without a user maximum, max is rounded up to a multiple of that delta and one
                // more delta is added. For example, 347 with delta 10 becomes 350 + 10 = 360.
                max = Math.Ceiling(max / roundedMinMaxDelta) * roundedMinMaxDelta + roundedMinMaxDelta;
            }

            // add space on left and right (min and max) only if min and max were not user defined
            if (double.IsInfinity(min_defined))
            {
                // Without a user minimum, min is rounded down and one delta is subtracted. For
                // example, 12 with delta 10 becomes 10 - 10 = 0.
                min = Math.Floor(min / roundedMinMaxDelta) * roundedMinMaxDelta - roundedMinMaxDelta;
            }

            if (AxisType == ValueAxisType.Stacked100Percent)
            {
                // 100% stacked ranges are clamped so that padding cannot exceed ±100.
                min = Math.Max(-100, min);
                max = Math.Min(100, max);
            }


            extremesDelta = max - min;
            roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(extremesDelta)) * Math.Log10(Math.E))) / 10;
            // The first grid interval is the span divided by grid_count, rounded up to a multiple
            // of one tenth of the span's power of ten. For example, the range 0 to 360 with
            // grid_count 10 gives 40.
            double gridInterval = Math.Ceiling(extremesDelta / grid_count / roundedMinMaxDelta) * roundedMinMaxDelta;
            double powerOf10Interval = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(gridInterval)) * Math.Log10(Math.E)));
            // The leading digit of the interval is snapped: divider values above 5 become 10,
            // values from 3 to 5 become 5, and 1 and 2 are kept. The interval of 40 has power 10
            // and divider 4, which becomes 5, so the interval grows to 50.
            double gridIntervalDivider = Math.Ceiling(gridInterval / powerOf10Interval);
            if (gridIntervalDivider > 5)
            {
                gridIntervalDivider = 10;
            }
            if (gridIntervalDivider <= 5 && gridIntervalDivider > 2)
            {
                gridIntervalDivider = 5;
            }
            gridInterval = Math.Ceiling(gridInterval / (powerOf10Interval * gridIntervalDivider)) * powerOf10Interval * gridIntervalDivider;
            // The ends are snapped outward to multiples of the interval. In the example, the range
            // becomes 0 to 400 with GridCount 8.
            min = gridInterval * Math.Floor(min / gridInterval);
            max = gridInterval * Math.Ceiling(max / gridInterval);

            // If rounding pushed non-negative data below zero, or non-positive data above zero,
            // that end is clamped back to zero. The range may then not be a whole number of
            // intervals.
            if (min < 0 && originalMin >= 0)
            {
                min = 0;
            }

            if (max > 0 && originalMax <= 0)
            {
                max = 0;
            }


            // Above 1, the data minimum is floored when the span exceeds 1. Its power of ten is
            // then taken, so 37 gives 10.
            if (real_min > 1 && max - real_min > 1)
            {
                real_min = Math.Floor(real_min);
            }
            roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(real_min)) * Math.Log10(Math.E)));

            // When the axis starts at zero, MinReal becomes that power of ten, capped at 1 by the
            // next check. A data minimum of 37 gives MinReal 1, and a data minimum of 0.05 gives
            // 0.01.
            if (min == 0)
            {
                real_min = roundedMinMaxDelta;
            }

            if (min == 0 && real_min > 1)
            {
                real_min = 1;
            }

            // When the axis starts above zero and the data minimum is larger than one interval,
            // MinReal moves to one interval above min if that is still below the data minimum, and
            // to min otherwise. For example, min 100 with interval 50 gives 150 for a data minimum
            // of 180, and 100 for a data minimum of 120.
            if (min > 0 && real_min - gridInterval > 0)
            {
                if (min + gridInterval < real_min)
                {
                    real_min = min + gridInterval;
                }
                else
                {
                    real_min = min;
                }
            }

            Step = gridInterval;
            // Rounding rather than truncating keeps a range shortened by the zero clamp close to
            // the nearest whole number of lines.
            GridCount = (int)Math.Round((max - min) / gridInterval);
            MinReal = real_min;
            CalculatedMinimum = min;
            CalculatedMaximum = max;
        }

        ///<summary>
        /// Counts the nice min/max values and sets main Axis class properties.
        ///</summary>
        protected void AdjustLinearMinMax(double min, double max, double min_defined, double max_defined, int grid_count)
        {
            // Identical to AdjustMinMax up to the 100% clamp. After that, the grid interval is
            // simply the padded span divided by grid_count, with no 1, 2 or 5 snapping.
            double real_min = min;
            // check if min value was user defined
            if (!double.IsInfinity(min_defined))
            {
                // take the user defined minimum if it's below chart defined
                if (min_defined <= min ||  StrictMinMax)
                {
                    min = min_defined;
                }
                else
                {
                    min_defined = double.PositiveInfinity;
                }
            }


            if (min == 0 && max == 0) max = 9;

            if (min > max) min = max - 1;
            double originalMin = min;
            double originalMax = max;

            double extremesDelta = max - min;
            double roundedMinMaxDelta;
            if (extremesDelta == 0)
            {
                roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(max)) * Math.Log10(Math.E))) / 10;
            }
            else
            {
                roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(extremesDelta)) * Math.Log10(Math.E))) / 10;
            }

            if (double.IsInfinity(max_defined))
            {
                max = Math.Ceiling(max / roundedMinMaxDelta) * roundedMinMaxDelta + roundedMinMaxDelta;
            }

            // add space on left and right (min and max) only if min and max were not user defined
            if (double.IsInfinity(min_defined))
            {
                min = Math.Floor(min / roundedMinMaxDelta) * roundedMinMaxDelta - roundedMinMaxDelta;
            }


            if (AxisType == ValueAxisType.Stacked100Percent)
            {
                min = Math.Max(-100, min);
                max = Math.Min(100, max);
            }

            // This interval is taken before the zero clamp. For example, a padded range of -10 to
            // 360 with 12 lines gives about 30.83. If min is then clamped to 0, 360 / 30.83
            // truncates to 11 grid lines.
            double gridInterval  = (max - min) / grid_count;

            if (min < 0 && originalMin >= 0)
            {
                min = 0;
            }

            if (max > 0 && originalMax <= 0)
            {
                max = 0;
            }


            if (real_min > 1 && max - real_min > 1)
            {
                real_min = Math.Floor(real_min);
            }
            roundedMinMaxDelta = Math.Pow(10, Math.Floor(Math.Log(Math.Abs(real_min)) * Math.Log10(Math.E)));

            if (min == 0)
            {
                real_min = roundedMinMaxDelta;
            }

            if (min == 0 && real_min > 1)
            {
                real_min = 1;
            }

            if (min > 0 && real_min - gridInterval > 0)
            {
                if (min + gridInterval < real_min)
                {
                    real_min = min + gridInterval;
                }
                else
                {
                    real_min = min;
                }
            }

            Step = gridInterval;
            // Truncated, so a part interval left by the clamping at zero gets no line; the small
            // addition keeps floating-point error (9.9999999 for 10) from losing one.
            GridCount = (int)((max - min) / gridInterval + 1e-9);
            MinReal = real_min;
            CalculatedMinimum = min;
            CalculatedMaximum = max;
        }

        ///<exclude/>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            // Labels are created and measured in AddValues before ArrangeValues runs, because
            // ArrangeValues offsets each TextBlock by the DesiredSize computed there.
            var size = base.MeasureOverride(constraint);

            AddValues();
            ArrangeValues();

            return size;
        }

        //-------------------------------------------
        //  arrange values
        //-------------------------------------------
        ///<exclude/>
        void ArrangeValues()
        {
            // For vertical axes, textToLeft matches the case in which AddValues right-aligned the
            // label and placed its right edge at the anchor.
            if (Orientation == Orientation.Vertical)
            {
                bool textToLeft = (Location == AxisLocation.Left && !ValuesInside) ||
                    (Location == AxisLocation.Right && ValuesInside);
                foreach (var element in ContentCanvas.Children)
                {
                    if (element is TextBlock)
                    {
                        TextBlock tb = element as TextBlock;
                        var desired = tb.DesiredSize;
                        if (ValuesRotationAngle != 0)
                        {
                            // A rotated label is raised by half its height so that its middle sits
                            // on the tick. It then pivots on the edge nearest the axis: the
                            // left-middle edge when the text extends right, and the right-middle
                            // edge when it extends left.
                            tb.SetValue(Canvas.TopProperty, ((double)tb.GetValue(Canvas.TopProperty)) - (desired.Height / 2d));
                            double angle = ValuesRotationAngle;
                            // Angles beyond ±180 are reduced with %, which keeps the sign in C#,
                            // so 200 becomes 20 and -270 becomes -90.
                            if(Math.Abs(angle)>180)
                            {
                                angle %= 180;
                            }
                            tb.RenderTransform = new RotateTransform() { Angle = angle };
                            if (!textToLeft)
                            {
                                tb.RenderTransformOrigin = new Point(0, 0.5);
                            }
                            else
                            {
                                tb.RenderTransformOrigin = new Point(1, 0.5);
                            }
                        }
                        else
                        {
                            // Without rotation, labels inside the plot are raised by their full
                            // height so that they sit just above the tick line. Outside labels are
                            // centred vertically on it.
                            if (ValuesInside)
                            {
                                tb.SetValue(Canvas.TopProperty, ((double)tb.GetValue(Canvas.TopProperty)) - ((desired.Height)));
                            }
                            else
                            {
                                tb.SetValue(Canvas.TopProperty, ((double)tb.GetValue(Canvas.TopProperty)) - (desired.Height / 2d));
                            }
                        }
                    }
                }
            }
            else
            {
                // textToBottom is true in exactly the Location and ValuesInside combinations in
                // which AddValues moved the label up by its height.
                bool textToBottom = (Location == AxisLocation.Bottom && ValuesInside) ||
               (Location == AxisLocation.Top && !ValuesInside);
                foreach (var element in ContentCanvas.Children)
                {
                    if (element is TextBlock)
                    {
                        TextBlock tb = element as TextBlock;
                        // Labels above the axis were already raised by their height in AddValues.
                        if (ValuesRotationAngle != 0)
                        {
                            double angle = ValuesRotationAngle;
                            if (Math.Abs(angle) > 180)
                            {
                                angle %= 180;
                            }
                            tb.RenderTransform = new RotateTransform() { Angle = angle };
                            // The second operand is simply textToBottom. A positive angle without
                            // textToBottom, or a negative angle with it, pivots on the left edge.
                            // Any other angle first shifts the label left by its full width and
                            // pivots on the right edge, so the text ends at the tick.
                            if ((angle>0 && !textToBottom) || (angle<0 && textToBottom!=false))
                            {
                                tb.RenderTransformOrigin = new Point(0, 0.5);
                            }
                            else
                            {
                                tb.SetValue(Canvas.LeftProperty, ((double)tb.GetValue(Canvas.LeftProperty)) - (tb.DesiredSize.Width));
                                tb.RenderTransformOrigin = new Point(1, 0.5);
                            }
                        }
                        else
                        {
                            // Unrotated labels are centred horizontally on the tick by moving them
                            // left half their width.
                            tb.SetValue(Canvas.LeftProperty, ((double)tb.GetValue(Canvas.LeftProperty)) - (tb.DesiredSize.Width / 2d));
                        }
                    }
                }
            }
        }

        ///<exclude/>
        protected void AddValues()
        {
            // When values are disabled, no labels are created, but ArrangeValues and DrawTicks
            // still run.
            if (!ValuesEnabled) return;

            int gridCount = GridCount;

            double stepSize = Step;
            int valuesFrequency = ValuesFrequency;

            int log_start = 0;
            bool isValueLogarithmic = false;
            double coordinate = 0;
            // A logarithmic axis spanning more than two decades gets one label per decade.
            // gridCount becomes the decade count, and log_start becomes log10(MinReal) truncated
            // to an int. The frequency thins labels when there are more decades than GridCount
            // lines: with MinReal 1, maximum 100000 and GridCount 2, there are 5 decades and every
            // 2nd is labelled.
            if (IsLogarithmic)
            {
                double extreme_diff = (Math.Log(CalculatedMaximum) * Math.Log10(Math.E)) - (Math.Log(MinReal) * Math.Log10(Math.E));

                if (extreme_diff > 2)
                {
                    isValueLogarithmic = true;
                    gridCount = (int)(extreme_diff);
                    log_start = (int)(Math.Log(MinReal) * Math.Log10(Math.E));
                    if (gridCount > GridCount)
                    {
                        valuesFrequency = (int)Math.Floor(gridCount / (double)GridCount);
                    }
                }
            }
            // The loop walks from the top down, starting at gridCount so that gridCount - i is a
            // multiple of valuesFrequency and labels line up with the ticks of DrawTicks.
            for (int i = gridCount; i >= log_start; i -= valuesFrequency)
            {
                // Without IsReverse, i == gridCount yields CalculatedMinimum, so SkipFirstValue
                // drops the minimum label. With IsReverse it drops the maximum label.
                if (SkipFirstValue && i == gridCount)
                    continue;
                if (SkipLastValue && i == log_start)
                    continue;
                double value;
                // For example, with minimum 0, step 50 and gridCount 8, the unreversed loop yields
                // 0 at i = 8 up to 400 at i = 0. Screen placement still comes from
                // GetCoordinateByValue, which handles direction itself.
                if (!IsReverse)
                {
                    value = CalculatedMinimum + ((gridCount - i) * stepSize);
                }
                else
                {
                    value = CalculatedMinimum + (i * stepSize);
                }
                if (IsLogarithmic)
                {
                    // In decade mode the value is overwritten with 10^(gridCount - i). With 5
                    // decades from MinReal 1 and frequency 2, i = 5, 3, 1 gives 1, 100 and 10000.
                    // Values above the maximum end the loop, and values below MinReal are skipped.
                    if (value == 0) value = MinReal; // the last one value will be 0
                    if (isValueLogarithmic)
                    {
                        value = Math.Pow(10, gridCount - i);
                    }
                    if (value > CalculatedMaximum)
                        break;
                    else if (value < MinReal)
                        continue;
                }
                // With a step of 2.5, for example, 2.5 and 7.5 are skipped while 0, 5 and 10 are
                // kept.
                if (ValuesIntegersOnly && !value.Equals(Math.Round(value)))
                {
                    continue;
                }
                coordinate = this.GetCoordinateByValue(value);
                // position
                double x, y;
                // The label anchor sits 1.2 tick lengths from the axis line, on the same side sign
                // that DrawTicks uses, so labels start beyond the tick's end.
                int side;
                if (Orientation == Orientation.Horizontal)
                {
                    x = coordinate;
                    side = (Location == AxisLocation.Top && ValuesInside) || (Location == AxisLocation.Bottom && !ValuesInside) ? 1 : -1;
                    y = side * (TickLength * 1.2);
                }
                else
                {
                    y = coordinate;
                    side = (Location == AxisLocation.Left && ValuesInside) || (Location == AxisLocation.Right && !ValuesInside) ? 1 : -1;
                    x = side * (TickLength * 1.2);
                }

                // Padding is a tenth of the font size, for example 1.2 for size 12, with
                // ValuesFontSize taking precedence over the chart font size and 1 as the last
                // fallback.
                var tb = new TextBlock()
                {
                    Padding = new Thickness(!double.IsNaN(ValuesFontSize) ? ValuesFontSize / 10d : (!double.IsNaN(this.Chart.FontSize) ? this.Chart.FontSize / 10d : 1)) // minimal padding not to clip the text while rotating
                };
                switch (ValueType)
                {
                    // Numbers use double.ToString with ValuesFormatString. A null or empty string
                    // gives the general format.
                    case Primitives.ValueType.Number:
                    default:
                        tb.Text = value.ToString(ValuesFormatString);
                        break;
                    case Primitives.ValueType.Duration:
                        // The value is read in DurationInputFormat units, with Ticks truncated to
                        // a long. For example, 90 in Seconds becomes 00:01:30 through
                        // TimeSpan.ToString.
                        TimeSpan timeSpanOfValue;
                        switch (this.DurationInputFormat)
                        {
                            case Primitives.DurationInputFormat.Ticks:
                                timeSpanOfValue = TimeSpan.FromTicks((long)value);
                                break;
                            case Primitives.DurationInputFormat.Milliseconds:
                                timeSpanOfValue = TimeSpan.FromMilliseconds(value);
                                break;
                            case Primitives.DurationInputFormat.Seconds:
                                timeSpanOfValue = TimeSpan.FromSeconds(value);
                                break;
                            case Primitives.DurationInputFormat.Minutes:
                                timeSpanOfValue = TimeSpan.FromMinutes(value);
                                break;
                            case Primitives.DurationInputFormat.Hours:
                                timeSpanOfValue = TimeSpan.FromHours(value);
                                break;
                            case Primitives.DurationInputFormat.Days:
                                timeSpanOfValue = TimeSpan.FromDays(value);
                                break;
                            default:
                                timeSpanOfValue = TimeSpan.FromSeconds(value);
                                break;
                        }
                        
                        if (string.IsNullOrEmpty(ValuesFormatString))
                        {
                            tb.Text = timeSpanOfValue.ToString();
                        }
                        else
                        {
                            // A custom format receives days, hours, minutes, seconds and
                            // milliseconds as placeholders {0} to {4}, and total ticks as {5}. For
                            // example, "{1}h {2}m" turns 90 seconds into "0h 1m".
                            tb.Text = string.Format(ValuesFormatString, timeSpanOfValue.Days, timeSpanOfValue.Hours, timeSpanOfValue.Minutes, timeSpanOfValue.Seconds, timeSpanOfValue.Milliseconds, timeSpanOfValue.Ticks);
                        }
                        break;
                }
                
                // Foreground, background and font size are set only when given, so otherwise the
                // TextBlock keeps its default values.
                if (ValuesForeground != null)
                    tb.Foreground = ValuesForeground;
                if (ValuesBackground != null)
                    tb.Background = ValuesBackground;
                if (!double.IsNaN(ValuesFontSize))
                    tb.FontSize = ValuesFontSize;
                // Measuring with unbounded space gives the label's natural size. That size is read
                // once and used for every offset below.
                tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                var size = tb.DesiredSize;
                // corrections
                if (Orientation == Orientation.Vertical)
                {
                    // Labels on the left side are right-aligned and shifted left by their width,
                    // so their right edge ends at the anchor.
                    if ((Location == AxisLocation.Left && !ValuesInside) || (Location == AxisLocation.Right && ValuesInside))
                    {
                        tb.TextAlignment = TextAlignment.Right;
                        tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        tb.SetValue(Canvas.LeftProperty, x - size.Width);
                    }
                    else
                    {
                        tb.TextAlignment = TextAlignment.Left;
                        tb.SetValue(Canvas.LeftProperty, x);
                    }

                    tb.SetValue(Canvas.TopProperty, y);
                }
                else
                {
                    // Horizontal labels are centred on the tick later by ArrangeValues, so only
                    // the left edge is placed at the anchor here.
                    tb.TextAlignment = TextAlignment.Center;
                    if ((Location == AxisLocation.Top && !ValuesInside) || (Location == AxisLocation.Bottom && ValuesInside))
                    {
                        tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        tb.SetValue(Canvas.TopProperty, y - size.Height);
                    }
                    else
                    {
                        tb.SetValue(Canvas.TopProperty, y);
                    }
                    tb.SetValue(Canvas.LeftProperty, x);
                }
                // Every label goes onto ContentCanvas, where ArrangeValues later finds it by type.
                ContentCanvas.Children.Add(tb);
            }

        }

        ///<exclude/>
        protected override void DrawTicks()
        {
            // The base ticks are drawn first. One tick per grid line, or per decade on a wide
            // logarithmic axis, is then added on top.
            base.DrawTicks();
            int gridCount = GridCount;

            double stepSize = Step;
            int valuesFrequency = ValuesFrequency;

            int log_start = 0;
            bool isValueLogarithmic = false;
            double coordinate = 0;
            if (IsLogarithmic)
            {
                double extreme_diff = (Math.Log(CalculatedMaximum) * Math.Log10(Math.E)) - (Math.Log(MinReal) * Math.Log10(Math.E));

                if (extreme_diff > 2)
                {
                    isValueLogarithmic = true;
                    gridCount = (int)(extreme_diff);
                    log_start = (int)(Math.Log(MinReal) * Math.Log10(Math.E));
                    if (gridCount > GridCount)
                    {
                        // The frequency here is rounded up, so 5 decades with GridCount 2 gives a
                        // tick every 3rd decade.
                        valuesFrequency = (int)Math.Ceiling(gridCount / (double)GridCount);
                    }
                }
            }
            // Ticks are walked upward from log_start. The reversed and unreversed value formulas
            // mirror those in AddValues, and decade mode uses 10^i.
            for (int i = log_start; i <= gridCount; i+=valuesFrequency)
            {

                        double value;
                        if (IsReverse)
                        {
                            value = CalculatedMinimum + ((gridCount - i) * stepSize);
                        }
                        else
                        {
                            value = CalculatedMinimum + (i * stepSize);
                        }

                        if (IsLogarithmic)
                        {
                            if (value == 0) value = MinReal; // the last one value will be 0
                            if (isValueLogarithmic)
                            {
                                value = Math.Pow(10, i);
                            }
                        }

                        coordinate = this.GetCoordinateByValue(value);

                        // position
                        double x1, x2, y1, y2;
                        int side;
                        // Each tick runs from the axis line at 0 out to TickLength, on the side
                        // given by Location and ValuesInside.
                        if (Orientation == Orientation.Horizontal)
                        {
                            x1 = coordinate;
                            y1 = 0;
                            side = (Location == AxisLocation.Top && ValuesInside) || (Location == AxisLocation.Bottom && !ValuesInside) ? 1 : -1;
                            x2 = x1;
                            y2 = side * TickLength;
                        }
                        else
                        {
                            x1 = 0;
                            y1 = coordinate;
                            side = (Location == AxisLocation.Left && ValuesInside) || (Location == AxisLocation.Right && !ValuesInside) ? 1 : -1;
                            x2 = side * TickLength;
                            y2 = y1;
                        }
                        // A coordinate is NaN when CalculatedMaximum equals CalculatedMinimum,
                        // because the linear mapping then divides 0 by 0. Such ticks are not
                        // drawn.
                        if (!double.IsNaN(x1) && !double.IsNaN(y1) && !double.IsNaN(x2) && !double.IsNaN(y2))
                        {
                            // Ticks are thin 0.5-wide lines in the axis Stroke.
                            Line line = new Line();
                            line.Stroke = Stroke;
                            line.StrokeThickness = 0.5;
                            line.X1 = x1;
                            line.Y1 = y1;
                            line.X2 = x2;
                            line.Y2 = y2;
                            ContentCanvas.Children.Add(line);
                        }
            }
        }
    }
}
