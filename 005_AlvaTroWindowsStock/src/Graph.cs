/*
 * Plots one data set's items inside a chart as a line, step, column, candlestick, OHLC or
 * histogram graph, drawing straight into the element's DrawingContext. The owning Chart assigns
 * itself through the internal Chart setter, which resolves the DataSet from an explicit value, a
 * DataSetID lookup or a binding to the stock chart's main data set. VisibleDataItems is a lazily
 * rebuilt cache of the items in the chart's date range plus one neighbour on each side; rebuilding
 * it also fixes the base value used in percent-change mode and asks the chart to recompute its
 * axes. OnRender dispatches on GraphType to one renderer, which overlays highlight event bullets,
 * and a separate Ellipse cursor is moved on the chart canvas whenever CurrentDataItem changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlvaTro.Windows.Stock.Data;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using AlvaTro.Windows.Stock.Util;
using AlvaTro.Windows.Stock.Primitives;
using System.Windows.Markup;

namespace AlvaTro.Windows.Stock
{
	/// <summary>
	/// Elements written as XAML content of a Graph go into EventBullets, which the getter exposes
	/// without a setter, so the collection instance never changes.
	/// </summary>
	[ContentProperty("EventBullets")]
	public class Graph : FrameworkElement
	{
		/// <summary>
		/// Bullets declared on this graph; they are merged with the data set's own events when
		/// highlight overlays are gathered.
		/// </summary>
		private ObservableCollection<EventBullet> _eventBullets = new ObservableCollection<EventBullet>();

		/// <summary>
		/// When true, the next read of VisibleDataItems rebuilds the list; RenderGraph sets it
		/// again after every draw, so the cache only lasts until the next render.
		/// </summary>
		private bool _visibleDataItemsInvalid = true;
		/// <summary>
		/// When true, DataSetEventBullets rebuilds its list from DataSet.Events on the next read.
		/// </summary>
		private bool _dataSetEventBulletsInvalid = true;

		/// <summary>
		/// Bullets made from the data set's dated events; rebuilt in place with Clear and Add, so
		/// the same collection instance is always returned.
		/// </summary>
		private ObservableCollection<EventBullet> _dataSetEventBullets = new ObservableCollection<EventBullet>();


		/// <summary>
		/// Set only by the owning Chart through the internal setter; most drawing and value methods
		/// dereference it without a null check.
		/// </summary>
		private Chart _chart;

		public Graph() : base()
		{
			// Subscribes once for the lifetime of the element; the handler only removes bullets
			// from the chart canvas and never adds them.
			_eventBullets.CollectionChanged += _eventBullets_CollectionChanged;
		}

		/// <summary>
		/// Takes removed or replaced bullets (e.OldItems) off the chart's canvas; nothing is done
		/// until the graph belongs to a chart.
		/// </summary>
		private void _eventBullets_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (Chart != null)
			{
				Chart.RemoveEventBulletsFromCanvas(e.OldItems);
			}
		}

		/// <summary>
		/// All drawing is delegated so that the same code path runs for every graph type.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			RenderGraph(drawingContext);
		}


		/// <summary>
		/// Registers every dependency property. Most use shared ElementInvalidator callbacks to
		/// request measure, arrange and render passes; DataSetID, DataSet, the three brush
		/// properties, CurrentDateTime and CurrentDataItem have their own handlers. The legend and
		/// AutoSkipValues properties carry no callback, so changing them does not by itself cause
		/// this graph to redraw.
		/// </summary>
		static Graph()
		{
			Graph.TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(Graph), new PropertyMetadata(string.Empty));
			// ValueAxis uses the only callback that also invalidates the visual parent's measure
			// and arrange, since moving a graph to the other axis can change the layout around the
			// plot.
			Graph.ValueAxisProperty = DependencyProperty.Register("ValueAxis", typeof(GraphValueAxis), typeof(Graph), new PropertyMetadata(GraphValueAxis.Left, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisualParentMeasureArrange)));
			Graph.GraphTypeProperty = DependencyProperty.Register("GraphType", typeof(GraphType), typeof(Graph), new PropertyMetadata(GraphType.Line, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			Graph.DataFieldProperty = DependencyProperty.Register("DataField", typeof(DataItemField), typeof(Graph), new PropertyMetadata(DataItemField.Value, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			Graph.PeriodValueProperty = DependencyProperty.Register("PeriodValue", typeof(PeriodValue), typeof(Graph), new PropertyMetadata(PeriodValue.Last, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			Graph.ComparisonDataFieldProperty = DependencyProperty.Register("ComparisonDataField", typeof(DataItemField?), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			// DataSetID and DataSet have their own handlers so that changing the source
			// re-resolves the data set, rebinds the title and marks the caches stale.
			Graph.DataSetIDProperty = DependencyProperty.Register("DataSetID", typeof(string), typeof(Graph), new PropertyMetadata(string.Empty, new PropertyChangedCallback(Graph.DataSetIDProperty_Changed)));
			Graph.DataSetProperty = DependencyProperty.Register("DataSet", typeof(DataSet), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.DataSetProperty_Changed)));
			Graph.ConnectOverGapsProperty = DependencyProperty.Register("ConnectOverGaps", typeof(bool), typeof(Graph), new PropertyMetadata(true, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			// Brush and both bar border brushes share a handler that recomputes CalculatedBrush
			// before repainting.
			Graph.BrushProperty = DependencyProperty.Register("Brush", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.BrushProperty_Changed)));
			Graph.NegativeBarBorderBrushProperty = DependencyProperty.Register("NegativeBarBorderBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.BrushProperty_Changed)));
			Graph.PositiveBarBorderBrushProperty = DependencyProperty.Register("PositiveBarBorderBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.BrushProperty_Changed)));
			Graph.IsFilledProperty = DependencyProperty.Register("IsFilled", typeof(bool), typeof(Graph), new PropertyMetadata(false, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.PositiveBrushProperty = DependencyProperty.Register("PositiveBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 0, 204, 0)), new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.NegativeBrushProperty = DependencyProperty.Register("NegativeBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 204, 0, 0)), new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.UsePositiveNegativeBrushForColumnsProperty = DependencyProperty.Register("UsePositiveNegativeBrushForColumns", typeof(bool), typeof(Graph), new PropertyMetadata(false, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.BulletTypeProperty = DependencyProperty.Register("BulletType", typeof(GraphBulletType), typeof(Graph), new PropertyMetadata(GraphBulletType.None, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.BulletSizeProperty = DependencyProperty.Register("BulletSize", typeof(double), typeof(Graph), new PropertyMetadata(6.0, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.BulletBrushProperty = DependencyProperty.Register("BulletBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			// CalculatedBrush has no callback; it is written only by SetCalculatedBrush and read
			// back by the renderers.
			Graph.CalculatedBrushProperty = DependencyProperty.Register("CalculatedBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(null));
			Graph.LineThicknessProperty = DependencyProperty.Register("LineThickness", typeof(double), typeof(Graph), new PropertyMetadata(1.0, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.DashArrayProperty = DependencyProperty.Register("DashArray", typeof(DoubleCollection), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.IsIncludedInMinMaxCalculationsProperty = DependencyProperty.Register("IsIncludedInMinMaxCalculations", typeof(bool), typeof(Graph), new PropertyMetadata(true, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			Graph.CursorBrushProperty = DependencyProperty.Register("CursorBrush", typeof(Brush), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.CursorSizeProperty = DependencyProperty.Register("CursorSize", typeof(double), typeof(Graph), new PropertyMetadata(10.0, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateVisual)));
			Graph.ShowDataSetEventsProperty = DependencyProperty.Register("ShowDataSetEvents", typeof(bool), typeof(Graph), new PropertyMetadata(false, new PropertyChangedCallback(ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual)));
			// CurrentDateTime maps to CurrentDataItem, and changing CurrentDataItem moves the
			// cursor; the two handlers form a chain.
			Graph.CurrentDateTimeProperty = DependencyProperty.Register("CurrentDateTime", typeof(DateTime?), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.CurrentDateTimeProperty_Changed)));
			Graph.CurrentDataItemProperty = DependencyProperty.Register("CurrentDataItem", typeof(DataItem), typeof(Graph), new PropertyMetadata(null, new PropertyChangedCallback(Graph.CurrentDataItemProperty_Changed)));
			Graph.LegendItemTypeProperty = DependencyProperty.Register("LegendItemType", typeof(LegendItemType), typeof(Graph), new PropertyMetadata(LegendItemType.Value));
			Graph.LegendPeriodItemTypeProperty = DependencyProperty.Register("LegendPeriodItemType", typeof(LegendItemType), typeof(Graph), new PropertyMetadata(LegendItemType.OpenClose));
			Graph.LegendValueFormatStringProperty = DependencyProperty.Register("LegendValueFormatString", typeof(string), typeof(Graph), new PropertyMetadata("0.##"));
			Graph.LegendPeriodValueFormatStringProperty = DependencyProperty.Register("LegendPeriodValueFormatString", typeof(string), typeof(Graph), new PropertyMetadata(null));
			Graph.LegendValueLabelTextProperty = DependencyProperty.Register("LegendValueLabelText", typeof(string), typeof(Graph), new PropertyMetadata("value: "));
			Graph.LegendOpenLabelTextProperty = DependencyProperty.Register("LegendOpenLabelText", typeof(string), typeof(Graph), new PropertyMetadata("open: "));
			Graph.LegendHighLabelTextProperty = DependencyProperty.Register("LegendHighLabelText", typeof(string), typeof(Graph), new PropertyMetadata("high: "));
			Graph.LegendLowLabelTextProperty = DependencyProperty.Register("LegendLowLabelText", typeof(string), typeof(Graph), new PropertyMetadata("low: "));
			Graph.LegendCloseLabelTextProperty = DependencyProperty.Register("LegendCloseLabelText", typeof(string), typeof(Graph), new PropertyMetadata("close: "));
			Graph.ShowLegendKeyProperty = DependencyProperty.Register("ShowLegendKey", typeof(bool), typeof(Graph), new PropertyMetadata(true));
			Graph.ShowLegendTitleProperty = DependencyProperty.Register("ShowLegendTitle", typeof(bool), typeof(Graph), new PropertyMetadata(true));
			Graph.AutoSkipValuesProperty = DependencyProperty.Register("AutoSkipValues", typeof(bool), typeof(Graph), new PropertyMetadata(false));


			// Visibility is overridden so that hiding or showing a graph re-lays out both it and
			// its parent and refreshes the chart, because a hidden graph can change the space and
			// value range the other graphs get.
			FrameworkPropertyMetadata frameworkPropertyMetadata = new FrameworkPropertyMetadata();
			frameworkPropertyMetadata.AffectsArrange = true;
			frameworkPropertyMetadata.AffectsMeasure = true;
			frameworkPropertyMetadata.AffectsParentArrange = true;
			frameworkPropertyMetadata.AffectsParentMeasure = true;
			frameworkPropertyMetadata.AffectsRender = true;
			frameworkPropertyMetadata.PropertyChangedCallback += new PropertyChangedCallback(Graph.VisibilityProperty_Changed);
			UIElement.VisibilityProperty.OverrideMetadata(typeof(Graph), frameworkPropertyMetadata);
		}

		//----------------------------------------------------------------------
		//------------------------------------------------------------------- Visibility
		private static void VisibilityProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The cast assumes the metadata override is only ever registered for Graph; a chart
			// refresh is skipped while no chart owns the graph.
			Graph graph = (Graph)d;
			if (graph.Chart != null)
			{
				graph.Chart.Refresh();
			}
		}

		/// <summary>
		/// Assigning the chart immediately resolves the data set, because DataSetID can only be
		/// looked up through Chart.StockChart.
		/// </summary>
		public Chart Chart
		{
			get
			{
				return _chart;
			}
			internal set
			{
				_chart = value;
				SetDataSet();
			}
		}
		//----------------------------------------------------------------------
		//------------------------------------------------------------------- Title
		[Category("Data")]
		public string Title
		{
			get
			{
				return (string)GetValue(TitleProperty);
			}
			set
			{
				SetValue(TitleProperty, value);
			}
		}

		/// <summary>
		/// Title has no change callback; when the data set changes it is usually bound to that data
		/// set's ShortTitle (see DataSetProperty_Changed).
		/// </summary>
		public static readonly DependencyProperty TitleProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------------------- ValueAxis
		[Category("Data")]
		public GraphValueAxis ValueAxis
		{
			get
			{
				return (GraphValueAxis)GetValue(ValueAxisProperty);
			}
			set
			{
				SetValue(ValueAxisProperty, value);
			}
		}

		public static readonly DependencyProperty ValueAxisProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		//----------------------------------------------------------------- GraphType
		[Category("Appearance")]
		public GraphType GraphType
		{
			get
			{
				return (GraphType)GetValue(GraphTypeProperty);
			}
			set
			{
				SetValue(GraphTypeProperty, value);
			}
		}
		/// <summary>
		/// False for Candlestick and Ohlc, which draw four fields per item; every other type plots
		/// the single DataField.
		/// </summary>
		public bool IsSingleValueGraph
		{
			get
			{
				if (GraphType == GraphType.Candlestick || GraphType == GraphType.Ohlc)
				{
					return false;
				}
				return true;
			}
		}
		public static readonly DependencyProperty GraphTypeProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------------ DataField
		[Category("Data")]
		public DataItemField DataField
		{
			get
			{
				return (DataItemField)GetValue(DataFieldProperty);
			}
			set
			{
				SetValue(DataFieldProperty, value);
			}
		}

		public static readonly DependencyProperty DataFieldProperty;

		//----------------------------------------------------------------------
		//------------------------------------------------------ PeriodValueProperty
		[Category("Data")]
		public PeriodValue PeriodValue
		{
			get
			{
				return (PeriodValue)GetValue(PeriodValueProperty);
			}
			set
			{
				SetValue(PeriodValueProperty, value);
			}
		}

		public static readonly DependencyProperty PeriodValueProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------ ComparisonDataField
		[Category("Data")]
		public DataItemField? ComparisonDataField
		{
			get
			{
				return (DataItemField?)GetValue(ComparisonDataFieldProperty);
			}
			set
			{
				SetValue(ComparisonDataFieldProperty, value);
			}
		}

		public static readonly DependencyProperty ComparisonDataFieldProperty;
		//----------------------------------------------------------------------
		//--------------------------------------------------------- DataSetIDProperty
		private static void DataSetIDProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Only re-resolves when the chart and its stock chart exist; otherwise the new ID
			// waits until the Chart setter or the next RenderGraph calls SetDataSet. The
			// invalidation at the end runs in both cases.
			Graph graph = d as Graph;
			if (graph != null && graph.Chart != null && graph.Chart.StockChart != null)
			{
				graph.SetDataSet();
				graph._visibleDataItemsInvalid = true;
			}
			ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual(d, e);
		}

		[Category("Data")]
		public string DataSetID
		{
			get
			{
				return (string)GetValue(DataSetIDProperty);
			}
			set
			{
				SetValue(DataSetIDProperty, value);
			}
		}

		public static readonly DependencyProperty DataSetIDProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------------- DataSetProperty
		public DataSet DataSet
		{
			// May be set directly, looked up by DataSetID, or bound to the stock chart's
			// MainDataSet by SetDataSet when neither is given.
			get
			{
				return (DataSet)GetValue(DataSetProperty);
			}
			set
			{
				SetValue(DataSetProperty, value);
			}
		}

		public static readonly DependencyProperty DataSetProperty;
		/// <summary>
		/// When a new data set arrives, Title is rebound to its ShortTitle only if there was no
		/// previous data set or the title still equals the old one's ShortTitle, so a title that
		/// differs from the old data set's ShortTitle is kept. For example, moving from a data set
		/// with ShortTitle A to one with B while Title is still A gives Title B. Both caches are
		/// then marked stale even when the new value is null.
		/// </summary>
		private static void DataSetProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Graph graph = (Graph)d;
			if (e.NewValue != null)
			{
				DataSet dataSet = (DataSet)e.NewValue;
				if (e.OldValue == null || ((DataSet)e.OldValue).ShortTitle == graph.Title)
				{
					BindingOperations.ClearBinding(graph, TitleProperty);
					Binding binding = new Binding();
					binding.Source = dataSet;
					binding.Path = new PropertyPath("ShortTitle");
					graph.SetBinding(TitleProperty, binding);
				}
				graph.SetCalculatedBrush();
			}
			graph.InvalidateEverything();
		}
		/// <summary>
		/// Precedence: a non-empty DataSetID wins and is looked up on the stock chart; otherwise an
		/// explicit DataSet stays; with neither, DataSet is bound to StockChart.MainDataSet. Once
		/// that binding gives a value, later calls take the else branch and leave it alone. DataSet
		/// is only assigned when the result differs, which avoids re-running
		/// DataSetProperty_Changed on every render.
		/// </summary>
		private void SetDataSet()
		{
			if (Chart != null && Chart.StockChart != null)
			{
				if (DataSet == null && string.IsNullOrEmpty(DataSetID))
				{
					Binding binding = new Binding();
					binding.Source = Chart.StockChart;
					binding.Path = new PropertyPath("MainDataSet");
					this.SetBinding(DataSetProperty, binding);
				}
				else
				{
					DataSet dataSet = this.DataSet;
					if (!string.IsNullOrEmpty(DataSetID))
					{
						dataSet = Chart.StockChart.GetDataSetByID(DataSetID);
					}
					if (dataSet != this.DataSet)
					{
						DataSet = dataSet;
					}
				}
			}
		}
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		//------------------------------------------------------ MinimumValue
		public double GetMinimumValue(DateTime fromDate, DateTime toDate)
		{
			// The date arguments are not read; the range comes from VisibleDataItems, so it
			// follows the chart's current start and end dates plus one item beyond each edge.
			// Returns NaN when there is no visible item.
			List<DataItem> dataItems = VisibleDataItems;
			double result = double.NaN;
			if (dataItems != null && dataItems.Count > 0)
			{
				DataItemField field;
				if (GraphType == GraphType.Candlestick || GraphType == GraphType.Ohlc)
				{
					field = DataItemField.Low;
				}
				else
				{
					field = DataField;
				}
				// Candlestick and OHLC take their minimum from Low; the minimum is found on raw
				// values and only then passed through AdjustValue, so in percent mode it becomes a
				// percent change.
				result = AdjustValue(VisibleDataItems.Min((f) => { return f.GetValue(field); }));
			}
			return result;
		}


		/// <summary>
		/// Mirror of GetMinimumValue using High for candlestick and OHLC graphs; NaN when nothing
		/// is visible.
		/// </summary>
		public double GetMaximumValue(DateTime fromDate, DateTime toDate)
		{
			List<DataItem> dataItems = VisibleDataItems;
			double result = double.NaN;
			if (dataItems != null && dataItems.Count > 0)
			{
				DataItemField field;

				if (GraphType == GraphType.Candlestick || GraphType == GraphType.Ohlc)
				{
					field = DataItemField.High;
				}
				else
				{
					field = DataField;
				}
				result = AdjustValue(VisibleDataItems.Max((f) => { return f.GetValue(field); }));
			}
			return result;

		}
		/// <summary>
		/// The single read point the renderers and value methods use for the plotted data set; it
		/// currently returns DataSet unchanged.
		/// </summary>
		public DataSet ActiveDataSet
		{
			get
			{
				return DataSet;
			}
		}
		/// <summary>
		/// Rebuilds the cache, extending the chart's date range by the last item before StartDate
		/// and the first item after EndDate. Example: items on days 1, 2, 3, 5 and 8 with a range
		/// of days 3 to 6 keep days 2, 3, 5 and 8, so the first and last segments run to points
		/// outside the plot and are cut off by the plot-area clip. With no data set the list stays
		/// empty and the flag stays set, so every read tries again.
		/// </summary>
		private void SetVisibleDataItems()
		{
			_visibleDataItems = new List<DataItem>();
			if (ActiveDataSet != null)
			{
				// Cleared before the follow-up calls because SetBaseValue reads VisibleDataItems,
				// and leaving the flag set would make that read rebuild the list again.
				_visibleDataItemsInvalid = false;
				DataItem cellBeforeStart = ActiveDataSet.Items.Where((f) => { return f.Date < Chart.StartDate; }).LastOrDefault();
				DateTime startDate = cellBeforeStart != null ? cellBeforeStart.Date : Chart.StartDate;
				DataItem cellAfterEnd = ActiveDataSet.Items.Where((f) => { return f.Date > Chart.EndDate; }).FirstOrDefault();
				DateTime endDate = cellAfterEnd != null ? cellAfterEnd.Date : Chart.EndDate;

				_visibleDataItems = ActiveDataSet.Items.Where((f) => { return (f.Date >= startDate && f.Date <= endDate); }).ToList();
				SetBaseValue();
				// Axis ranges depend on the new visible values, so the chart recomputes them right
				// after the base value is known.
				Chart.RecalculateValueAxes();
				// The legend is only refreshed when the chart's arranging counter is zero, i.e.
				// not while the chart is in its arrange pass.
				if (Chart._isArranging == 0)
				{
					Chart.UpdateLegend();
				}
			}

		}

		/// <summary>
		/// Lazily rebuilt on read when marked stale; callers index into it and use its Count
		/// repeatedly, so it should not be modified by them.
		/// </summary>
		public List<DataItem> VisibleDataItems
		{
			get
			{
				if (_visibleDataItemsInvalid)
				{
					SetVisibleDataItems();
				}
				return _visibleDataItems;
			}
		}

		/// <summary>
		/// Reference value for percent and absolute change; NaN when no reference item is found.
		/// </summary>
		private double _baseValue = 0;
		private List<DataItem> _visibleDataItems;

		/// <summary>
		/// Picks the reference item: the first item of the whole data set when RecalculateFromStart
		/// is set, else the item whose Date equals RecalculateFromDateTime exactly, else the first
		/// visible item. If RecalculateFromDateTime matches no item, the base becomes NaN and every
		/// adjusted value turns NaN.
		/// </summary>
		private void SetBaseValue()
		{
			DataItem rescaleItem = null;
			if (Chart.RecalculateFromStart)
			{
				rescaleItem = ActiveDataSet.Items.FirstOrDefault();
			}
			else if (Chart.RecalculateFromDateTime.HasValue)
			{
				rescaleItem = ActiveDataSet.Items.FirstOrDefault((f) => { return f.Date == Chart.RecalculateFromDateTime.Value; });
			}
			else if (this.VisibleDataItems.Count > 0)
			{
				rescaleItem = VisibleDataItems[0];
			}
			if (rescaleItem != null)
			{
				_baseValue = rescaleItem.GetValue(DataField);
			}
			else
			{
				_baseValue = double.NaN;
			}
		}

		public double BaseValue
		{
			get
			{
				return _baseValue;
			}
		}

		/// <summary>
		/// Applies the chart-wide percent mode; with RecalculateValues off, values pass through
		/// unchanged.
		/// </summary>
		public double AdjustValue(double value)
		{
			if (Chart.RecalculateValues)
			{
				return GetPercentChange(value);

			}
			return value;
		}
		/// <summary>
		/// Absolute difference from the base value, e.g. 55 with a base of 50 gives 5.
		/// </summary>
		public double GetValueChange(double value)
		{
			return value - BaseValue;
		}
		/// <summary>
		/// Percent change from the base, e.g. 55 with a base of 50 gives 55 / 50 × 100 − 100 = 10.
		/// A base of 0 makes the double division return Infinity, or NaN for 0 / 0, and a NaN base
		/// gives NaN.
		/// </summary>
		public double GetPercentChange(double value)
		{
			return (value / BaseValue * 100.0) - 100.0;
		}


		//----------------------------------------------------------------------
		//------------------------------------------------------- ConnectOverGaps

		[Category("Behavior")]
		public bool ConnectOverGaps
		{
			get
			{
				return (bool)GetValue(ConnectOverGapsProperty);
			}
			set
			{
				SetValue(ConnectOverGapsProperty, value);
			}
		}

		public static readonly DependencyProperty ConnectOverGapsProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------------- Brush
		[Category("Appearance")]
		public Brush Brush
		{
			get
			{
				return (Brush)GetValue(BrushProperty);
			}
			set
			{
				SetValue(BrushProperty, value);
			}
		}

		public static readonly DependencyProperty BrushProperty;
		private static void BrushProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Graph graph = (Graph)d;
			graph.SetCalculatedBrush();
			ElementInvalidator.PropertyChanged_InvalidateVisual(d, e);
		}


		//----------------------------------------------------------------------
		//-------------------------------------------- NegativeBarBorderBrush
		[Category("Appearance")]
		public Brush NegativeBarBorderBrush
		{
			get
			{
				return (Brush)GetValue(NegativeBarBorderBrushProperty);
			}
			set
			{
				SetValue(NegativeBarBorderBrushProperty, value);
			}
		}

		public static readonly DependencyProperty NegativeBarBorderBrushProperty;
		//----------------------------------------------------------------------
		//-------------------------------------------- PositiveBarBorderBrushProperty
		[Category("Appearance")]
		public Brush PositiveBarBorderBrush
		{
			get
			{
				return (Brush)GetValue(PositiveBarBorderBrushProperty);
			}
			set
			{
				SetValue(PositiveBarBorderBrushProperty, value);
			}
		}

		public static readonly DependencyProperty PositiveBarBorderBrushProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------------- IsFilled
		[Category("Appearance")]
		public bool IsFilled
		{
			get
			{
				return (bool)GetValue(IsFilledProperty);
			}
			set
			{
				SetValue(IsFilledProperty, value);
			}
		}

		public static readonly DependencyProperty IsFilledProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------------- Fill
		[Category("Appearance")]
		public Brush Fill
		{
			get
			{
				return (Brush)GetValue(FillProperty);
			}
			set
			{
				SetValue(FillProperty, value);
			}
		}
		public static readonly DependencyProperty FillProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------- PositiveBrush 	
		[Category("Appearance")]
		public Brush PositiveBrush
		{
			get
			{
				return (Brush)GetValue(PositiveBrushProperty);
			}
			set
			{
				SetValue(PositiveBrushProperty, value);
			}
		}

		public static readonly DependencyProperty PositiveBrushProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------- NegativeBrush
		[Category("Appearance")]
		public Brush NegativeBrush
		{
			get
			{
				return (Brush)GetValue(NegativeBrushProperty);
			}
			set
			{
				SetValue(NegativeBrushProperty, value);
			}
		}

		public static readonly DependencyProperty NegativeBrushProperty;
		//----------------------------------------------------------------------
		//------------------------------------- UsePositiveNegativeBrushForColumns
		[Category("Appearance")]
		public bool UsePositiveNegativeBrushForColumns
		{
			get
			{
				return (bool)GetValue(UsePositiveNegativeBrushForColumnsProperty);
			}
			set
			{
				SetValue(UsePositiveNegativeBrushForColumnsProperty, value);
			}
		}

		public static readonly DependencyProperty UsePositiveNegativeBrushForColumnsProperty;
		//----------------------------------------------------------------------
		//------------------------------------------------------- BulletType
		[Category("Bullets")]
		public GraphBulletType BulletType
		{
			get
			{
				return (GraphBulletType)GetValue(BulletTypeProperty);
			}
			set
			{
				SetValue(BulletTypeProperty, value);
			}
		}

		public static readonly DependencyProperty BulletTypeProperty;
		//----------------------------------------------------------------------
		//-------------------------------------------------------- BulletSize
		[Category("Bullets")]
		public double BulletSize
		{
			get
			{
				return (double)GetValue(BulletSizeProperty);
			}
			set
			{
				SetValue(BulletSizeProperty, value);
			}
		}

		public static readonly DependencyProperty BulletSizeProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------------- BulletBrush
		[Category("Bullets")]
		public Brush BulletBrush
		{
			get
			{
				return (Brush)GetValue(BulletBrushProperty);
			}
			set
			{
				SetValue(BulletBrushProperty, value);
			}
		}
		public static readonly DependencyProperty BulletBrushProperty;
		//----------------------------------------------------------------------
		//--------------------------------------------------------- CalculatedBrushProperty
		public Brush CalculatedBrush
		{
			get
			{
				return (Brush)GetValue(CalculatedBrushProperty);
			}
		}

		public static readonly DependencyProperty CalculatedBrushProperty;
		//------------------------------------------------------------
		private void SetCalculatedBrush()
		{
			// An explicit Brush always wins; otherwise the stock chart's brush for this data set
			// is used. If neither source is available, the previously calculated brush is left
			// unchanged.
			if (Brush != null)
			{
				SetValue(CalculatedBrushProperty, Brush);
			}
			else if (Chart != null && Chart.StockChart != null && this.DataSet != null)
			{
				SetValue(CalculatedBrushProperty, Chart.StockChart.GetDataSetBrush(this.DataSet));
			}
		}
		/// <summary>
		/// Recomputes before returning so the renderers see the latest Brush or data set; the
		/// result can still be null when nothing has ever been calculated.
		/// </summary>
		private Brush GetGraphBrush()
		{
			SetCalculatedBrush();
			return CalculatedBrush;
		}
		//----------------------------------------------------------------------
		//---------------------------------------------------- LineThickness
		[Category("Appearance")]
		public double LineThickness
		{
			get
			{
				return (double)GetValue(LineThicknessProperty);
			}
			set
			{
				SetValue(LineThicknessProperty, value);
			}
		}

		public static readonly DependencyProperty LineThicknessProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------- DashArrayProperty
		[Category("Appearance")]
		public DoubleCollection DashArray
		{
			get
			{
				return (DoubleCollection)GetValue(DashArrayProperty);
			}
			set
			{
				SetValue(DashArrayProperty, value);
			}
		}

		public static readonly DependencyProperty DashArrayProperty;
		//----------------------------------------------------------------------
		//-------------------------------------- IncludeInMinMaxCalculationsProperty
		[Category("Behavior")]
		public bool IsIncludedInMinMaxCalculations
		{
			get
			{
				return (bool)GetValue(IsIncludedInMinMaxCalculationsProperty);
			}
			set
			{
				SetValue(IsIncludedInMinMaxCalculationsProperty, value);
			}
		}

		public static readonly DependencyProperty IsIncludedInMinMaxCalculationsProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------- CursorBrushProperty
		[Category("Appearance")]
		public Brush CursorBrush
		{
			get
			{
				return (Brush)GetValue(CursorBrushProperty);
			}
			set
			{
				SetValue(CursorBrushProperty, value);
			}
		}

		public static readonly DependencyProperty CursorBrushProperty;
		//-------------------------------------------------------------------
		//------------------------------------------------- CursorSizeProperty

		[Category("Appearance")]
		public double CursorSize
		{
			get
			{
				return (double)GetValue(CursorSizeProperty);
			}
			set
			{
				SetValue(CursorSizeProperty, value);
			}
		}
		public static readonly DependencyProperty CursorSizeProperty;
		//-------------------------------------------------------------------



		//--------------------------------------------------------------------
		//------------------------------------------------- GraphHighlights
		private List<EventBullet> GraphHighlightEvents
		{
			// Gathers the highlight bullets from the data set's events and from EventBullets,
			// keeping those with a data item, of type GraphHighlight, and in view between the
			// chart's start and end dates. Each kept bullet is bound to this chart and graph as a
			// side effect. The list is sorted by its start date.
			get
			{
				List<EventBullet> eventBullets = new List<EventBullet>();

				foreach (EventBullet eventBullet in DataSetEventBullets)
				{
					if (eventBullet.DataItem != null && eventBullet.BulletType == EventBulletType.GraphHighlight && eventBullet.IsInView(Chart.StartDate, Chart.EndDate))
					{
						eventBullet.Chart = Chart;
						eventBullet.Graph = this;
						eventBullets.Add(eventBullet);
					}
				}
				foreach (EventBullet eventBullet in EventBullets)
				{
					if (eventBullet.DataItem != null && eventBullet.BulletType == EventBulletType.GraphHighlight && eventBullet.IsInView(Chart.StartDate, Chart.EndDate))
					{
						eventBullet.Chart = Chart;
						eventBullet.Graph = this;
						eventBullets.Add(eventBullet);
					}
				}
				return eventBullets.OrderBy((f) => { return f.DataItem.Date; }).ToList();
			}
		}

		//--------------------------------------------------------------------
		//-------------------------------------------------------- RenderGraph
		protected void RenderGraph(object drawingContext)
		{
			// Re-resolves the data set on every draw, so a DataSetID that changed before the chart
			// existed is picked up here; nothing is drawn without a data set.
			SetDataSet();
			if (DataSet != null)
			{
				// Called for its side effect of refreshing CalculatedBrush before the chosen
				// renderer reads it.
				GetGraphBrush();
				switch (GraphType)
				{
					case GraphType.Line:
					default:
						RenderLineGraph(drawingContext, GraphType);
						break;
					case GraphType.Step:
					case GraphType.StepNoRisers:
						RenderLineGraph(drawingContext, GraphType);
						break;
					case GraphType.Column:
						RenderColumnGraph(drawingContext);
						break;
					case GraphType.Candlestick:
					case GraphType.Ohlc:
						RenderOhlcGraph(drawingContext, GraphType);
						break;
					case GraphType.Histogram:
						RenderHistogramGraph(drawingContext);
						break;
				}
			}
			// Marks the visible items stale after each draw so the next render reflects any change
			// in the chart's date range.
			_visibleDataItemsInvalid = true;
		}
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		//-------------------------------------------------------- RenderLineGraph
		PathGeometry _graphFillVisual;

		/// <summary>
		/// Other graphs read this fill outline through the chart when drawing their own fill; it is
		/// rebuilt by each call to RenderLineGraph.
		/// </summary>
		internal PathGeometry GetGraphFillVisual()
		{
			return _graphFillVisual;
		}

		/// <summary>
		/// Builds the stroke path and the fill outline in one pass over the visible items, stepping
		/// by one or by the AutoSkipValues step. pointCache stores each item's coordinates, because
		/// an item is computed first as the next point of one iteration and then as the start point
		/// of the following one. lastPoint tracks the last valid coordinate so the fill can be
		/// closed down to the baseline after the loop. Points whose X or Y is NaN are not cached
		/// and add no segment.
		/// </summary>
		private void RenderLineGraph(object drawingContext, GraphType graphType)
		{
			GeometryGroup bullets = new GeometryGroup();

			PathGeometry pathGeometry = new PathGeometry();
			PathFigure figure = new PathFigure();
			figure.IsClosed = false;
			pathGeometry.Figures.Add(figure);



			_graphFillVisual = new PathGeometry();
			PathFigure fillFigure = new PathFigure();
			fillFigure.IsClosed = false;
			_graphFillVisual.Figures.Add(fillFigure);



			Point startPoint = Chart.GetGraphStartPoint(this);
			Point nextPoint;
			Point lastPoint = startPoint;
			DataSet dataSet = ActiveDataSet;

			Dictionary<DataItem, Point> pointCache = new Dictionary<DataItem, Point>();
			Brush graphBrush = GetGraphBrush();
			DoubleCollection dashArray = DashArray;
			Brush fill = Fill;
			// IsFilled without a Fill uses a clone of the line brush at half its opacity; cloning
			// leaves the line brush itself unchanged and gives a modifiable copy even if the
			// original is frozen.
			if (IsFilled && fill == null)
			{
				fill = graphBrush.Clone();
				fill.Opacity = graphBrush.Opacity / 2;
			}
			if (dataSet != null)
			{
				// Position of the first visible item in the full item list; the item's position (i
				// + index) is passed to GetValueCoordinates only when this graph shows the main
				// data set, and null otherwise.
				int index = -1;

				if (VisibleDataItems.Count > 0)
				{
					index = dataSet.Items.IndexOf(VisibleDataItems[0]);
				}
				int step = 1;
				// Thins dense data to roughly two items per pixel at most. Example: a plot 300
				// pixels wide with 1000 visible items exceeds 600, so step is 1000 / 300 = 3; with
				// 500 items the step stays 1. A width that casts to 0 keeps the step at 1, which
				// also avoids a division by zero.
				if (AutoSkipValues)
				{
					if ((int)Chart.PlotAreaInnerSize.Width > 0 && VisibleDataItems.Count > Chart.PlotAreaInnerSize.Width * 2)
					{
						step = VisibleDataItems.Count / ((int)Chart.PlotAreaInnerSize.Width);
					}
				}
				int i = 0;
				while (i < VisibleDataItems.Count)
				{
					DataItem dataItem = VisibleDataItems[i];
					// The item step positions ahead, or null for the last item drawn.
					DataItem nextDataItem = i < VisibleDataItems.Count - step ? VisibleDataItems[i + step] : null;

					if (pointCache.ContainsKey(dataItem))
					{
						startPoint = pointCache[dataItem];
					}
					else
					{
						startPoint = Chart.GetValueCoordinates(this, dataItem.Date, DataSet != Chart.StockChart.MainDataSet ? null : (int?)(i + index), AdjustValue(dataItem.GetValue(DataField)));
						if (!double.IsNaN(startPoint.X) && !double.IsNaN(startPoint.Y))
						{
							pointCache.Add(dataItem, startPoint);
							lastPoint = startPoint;
						}
					}

					if (nextDataItem != null)
					{
						if (pointCache.ContainsKey(nextDataItem))
						{
							nextPoint = pointCache[nextDataItem];
						}
						else
						{
							nextPoint = Chart.GetValueCoordinates(this, nextDataItem.Date, DataSet != Chart.StockChart.MainDataSet ? null : (int?)(i + step + index), AdjustValue(nextDataItem.GetValue(DataField)));
							if (!double.IsNaN(nextPoint.X) && !double.IsNaN(nextPoint.Y))
							{
								pointCache.Add(nextDataItem, nextPoint);
								lastPoint = nextPoint;
							}
						}
					}
					else
					{
						// The last item has no successor, so a point one StepWidth to the right at
						// the same height stands in for it, giving the final step a horizontal
						// run.
						nextPoint = new Point(startPoint.X + Chart.StepWidth, startPoint.Y);
					}



					if (!double.IsNaN(startPoint.X) && !double.IsNaN(startPoint.Y))
					{

						DateTime nextPeriodDate = ActiveDataSet.GetNextPeriodDate(dataItem.Date);

						if (BulletType != GraphBulletType.None)
						{
							bullets.Children.Add(GetBulletGeometry(startPoint, BulletType, BulletSize));
						}


						// The figure's start is set only at the first item; later points are
						// appended as segments from there.
						if (i == 0)
						{
							figure.StartPoint = startPoint;
						}
						switch (graphType)
						{
							case GraphType.Line:
							default:
								GeometryHelper.AddLineSegment(pathGeometry, startPoint, true);
								break;
							case GraphType.Step:
							case GraphType.StepNoRisers:
								// Step graphs draw a horizontal run at the current value and then
								// a vertical riser to the next value. With ConnectOverGaps the run
								// extends to half a step before the next point, otherwise to half
								// a step past the current one. StepNoRisers differs from Step only
								// in the flag passed for the riser segment.
								double xCoordinate;
								if (ConnectOverGaps)
								{
									xCoordinate = nextPoint.X - Chart.StepWidth / 2;
								}
								else
								{
									xCoordinate = startPoint.X + Chart.StepWidth / 2;
								}
								GeometryHelper.AddLineSegment(pathGeometry, new Point(xCoordinate, startPoint.Y), true);

								// The riser is drawn when the next item falls on the next period
								// date, or whenever gaps are connected or the chart spaces items
								// equally.
								if ((nextDataItem != null && nextDataItem.Date == nextPeriodDate) || (ConnectOverGaps || Chart.StockChart.IsEquallySpaced))
								{

									GeometryHelper.AddLineSegment(pathGeometry, new Point(xCoordinate, nextPoint.Y), graphType == GraphType.Step);
								}
								break;
						}
						// On a date-spaced axis, a missing period between this item and the next,
						// with ConnectOverGaps off, moves the path to the next point through a
						// segment whose flag is false instead of the normal true.
						if (!Chart.StockChart.IsEquallySpaced)
						{
							if (i + step < VisibleDataItems.Count)
							{
								if (nextPeriodDate != VisibleDataItems[i + step].Date && !ConnectOverGaps)
								{
									Point p2 = new Point(nextPoint.X, nextPoint.Y);
									if (graphType == GraphType.Step || graphType == GraphType.StepNoRisers)
									{
										p2.X = nextPoint.X - Chart.StepWidth / 2;
									}
									GeometryHelper.AddLineSegment(pathGeometry, p2, false);
								}
							}
						}

						if (fill != null)
						{
							// An empty fill figure has not been opened yet, either at the first
							// valid point or right after a gap; the else branch opens it from the
							// graph start point's height under the current point.
							if (fillFigure.Segments.Count > 0)
							{
								switch (graphType)
								{
									case GraphType.Line:
									default:
										GeometryHelper.AddLineSegment(_graphFillVisual, startPoint, true);
										break;
									case GraphType.Step:
									case GraphType.StepNoRisers:
										double xCoordinate2;
										if (ConnectOverGaps)
										{
											xCoordinate2 = nextPoint.X - Chart.StepWidth / 2;
										}
										else
										{
											xCoordinate2 = startPoint.X + Chart.StepWidth / 2;
										}
										GeometryHelper.AddLineSegment(_graphFillVisual, new Point(xCoordinate2, startPoint.Y), true);

										if ((nextDataItem != null && nextDataItem.Date == nextPeriodDate) || (ConnectOverGaps || Chart.StockChart.IsEquallySpaced))
										{
											GeometryHelper.AddLineSegment(_graphFillVisual, new Point(xCoordinate2, nextPoint.Y), true);
										}
										break;

								}
							}
							else
							{
								// For step graphs the fill opens half a step left of the point, so
								// the filled area lines up with the left edge of the first
								// horizontal run.
								Point p = Chart.GetGraphStartPoint(this);
								switch (graphType)
								{
									case GraphType.Line:
									default:
										p.X = startPoint.X;
										break;
									case GraphType.Step:
									case GraphType.StepNoRisers:
										p.X = startPoint.X - Chart.StepWidth / 2;
										break;
								}
								fillFigure.StartPoint = p;

								switch (graphType)
								{
									case GraphType.Line:
									default:
										GeometryHelper.AddLineSegment(_graphFillVisual, startPoint, true);
										break;
									case GraphType.Step:
									case GraphType.StepNoRisers:
										GeometryHelper.AddLineSegment(_graphFillVisual, new Point(startPoint.X - Chart.StepWidth / 2, startPoint.Y), true);

										double xCoordinate2;
										if (ConnectOverGaps)
										{
											xCoordinate2 = nextPoint.X - Chart.StepWidth / 2;
										}
										else
										{
											xCoordinate2 = startPoint.X + Chart.StepWidth / 2;
										}
										GeometryHelper.AddLineSegment(_graphFillVisual, new Point(xCoordinate2, startPoint.Y), true);

										if ((nextDataItem != null && nextDataItem.Date == nextPeriodDate) || (ConnectOverGaps || Chart.StockChart.IsEquallySpaced))
										{
											GeometryHelper.AddLineSegment(_graphFillVisual, new Point(xCoordinate2, nextPoint.Y), true);
										}
										break;
								}
							}
							if (!Chart.StockChart.IsEquallySpaced)
							{
								if (i + step < VisibleDataItems.Count)
								{
									if (nextPeriodDate != VisibleDataItems[i + step].Date && !ConnectOverGaps)
									{
										// At a gap the current fill figure is dropped to the graph
										// end point's height and a fresh empty figure is started,
										// so the next valid point opens a separate filled region
										// instead of filling across the gap.
										if (fillFigure.Segments.Count > 0)
										{
											Point endGraphPoint = Chart.GetGraphEndPoint(this);
											startPoint.Y = endGraphPoint.Y;
											if (graphType == GraphType.Step || graphType == GraphType.StepNoRisers)
											{
												startPoint.X = startPoint.X + Chart.StepWidth / 2;
											}
											GeometryHelper.AddLineSegment(_graphFillVisual, startPoint, true);
											fillFigure = new PathFigure();
											fillFigure.IsClosed = false;
											_graphFillVisual.Figures.Add(fillFigure);
										}
									}
								}
							}
						}
					}
					i += step;
				}
			}
			// Closes the last fill figure straight down from the last valid point, shifted half a
			// step right for step graphs to match the end of the final run.
			if (fill != null)
			{
				Point endPoint = Chart.GetGraphEndPoint(this);
				lastPoint.Y = endPoint.Y;
				if (graphType == GraphType.Step || graphType == GraphType.StepNoRisers)
				{
					lastPoint.X = lastPoint.X + Chart.StepWidth / 2;
				}
				GeometryHelper.AddLineSegment(_graphFillVisual, lastPoint, true);
			}

			// Everything below is clipped to the plot area; this push is paired with the Pop at
			// the end of the method.
			DrawingHelper.PushClip(drawingContext, new RectangleGeometry() { Rect = new Rect() { X = 0, Y = 0, Width = Chart.PlotAreaInnerSize.Width, Height = Chart.PlotAreaInnerSize.Height } });

			if (fill != null)
			{
				// The stored fill is cloned so the previous graph's figures are added only to the
				// copy and GetGraphFillVisual keeps returning this graph's own outline.
				// PathGeometry defaults to the EvenOdd fill rule, so area covered by both this
				// fill and the previous graph's fill is left unpainted, leaving only the band
				// between them.
				PathGeometry fillGeo = _graphFillVisual.Clone();

				PathGeometry previousGeo = Chart.GetPreviousGraphFillVisual(this);
				if (previousGeo != null)
				{
					foreach (PathFigure figure2 in previousGeo.Figures)
					{
						fillGeo.Figures.Add(figure2.Clone());
					}
				}
				DrawingHelper.DrawGeometry(drawingContext, fill, null, 0, null, fillGeo);
			}
			DrawingHelper.DrawGeometry(drawingContext, null, graphBrush, LineThickness, dashArray, pathGeometry);
			RenderBullets(drawingContext, bullets);

			List<EventBullet> graphHighlightEvents = GraphHighlightEvents;


			// For each highlight, an x band is taken from the event's start to its end date, both
			// grouped by the chart's interval and clamped to the plot. A band narrower than 6
			// pixels is widened to 6 and shifted 3 left; for example x1 = 100 and x2 = 102 give a
			// band from 97 to 103, while x1 = 100 and x2 = 120 keep 100 to 120. Bands wholly
			// outside the plot are skipped.
			foreach (EventBullet item in graphHighlightEvents)
			{
				double x1 = Math.Max(0, Chart.GetValueCoordinates(this, item.DataItem.Date.Value.GetGroupingDateTime(Chart.GroupingInterval), 0).X);
				double x2 = Math.Min(Chart.PlotAreaInnerSize.Width, Chart.GetValueCoordinates(this, item.DataItem.ToDate.Value.GetGroupingDateTime(Chart.GroupingInterval), 0).X);

				if (x1 < Chart.PlotAreaInnerSize.Width && x2 > 0)
				{
					RectangleGeometry rect = new System.Windows.Media.RectangleGeometry() { Rect = new Rect(x2 - x1 > 6 ? x1 : x1 - 3, 0, Math.Max(x2 - x1, 6), Chart.PlotAreaInnerSize.Height) };

					// The fill outline and line path are redrawn in the event's brushes, with the
					// band rectangle passed as the last argument to DrawingHelper.
					DrawingHelper.DrawGeometry(drawingContext, item.CalculatedFill, null, item.CalculatedStrokeThickness, item.CalculatedStrokeDashArray, _graphFillVisual, rect);
					DrawingHelper.DrawGeometry(drawingContext, null, item.CalculatedStroke, item.CalculatedStrokeThickness, item.CalculatedStrokeDashArray, pathGeometry, rect);
				}
			}

			DrawingHelper.Pop(drawingContext);
		}

		//--------------------------------------------------------------------
		//------------------------------------------------------ GetBulletGeometry
		private Geometry GetBulletGeometry(Point position, GraphBulletType type, double size)
		{
			// The size is the circle's diameter or the square's side, centred on the given
			// position; None and any unlisted type return null.
			Geometry result = null;
			if (type != GraphBulletType.None)
			{
				switch (type)
				{
					case GraphBulletType.Round:
					case GraphBulletType.RoundOutlined:
					case GraphBulletType.RoundOutline:
						result = new EllipseGeometry() { Center = position, RadiusX = size / 2, RadiusY = size / 2 };
						break;
					case GraphBulletType.Square:
					case GraphBulletType.SquareOutlined:
					case GraphBulletType.SquareOutline:
						result = new RectangleGeometry() { Rect = new Rect() { X = position.X - size / 2, Y = position.Y - size / 2, Width = size, Height = size } };
						break;
				}
			}
			return result;

		}
		//--------------------------------------------------------------------
		//------------------------------------------------------ RenderBullets
		private void RenderBullets(object drawingContext, GeometryGroup bullets)
		{
			// Outlined types are filled with the bullet brush and stroked with the plot
			// background; Outline types are filled with the plot background and stroked with the
			// bullet brush, so they look hollow. Other types are filled only. BulletBrush falls
			// back to the graph brush, and the stroke uses LineThickness.
			if (BulletType != GraphBulletType.None)
			{
				Brush bulletBrush = BulletBrush ?? GetGraphBrush();

				Brush bulletFill = null;
				Brush bulletStroke = null;

				switch (BulletType)
				{
					case GraphBulletType.SquareOutlined:
					case GraphBulletType.RoundOutlined:
						bulletFill = bulletBrush;
						bulletStroke = Chart.PlotAreaBackground;
						break;
					case GraphBulletType.SquareOutline:
					case GraphBulletType.RoundOutline:
						bulletFill = Chart.PlotAreaBackground;
						bulletStroke = bulletBrush;
						break;
					default:
						bulletFill = bulletBrush;
						bulletStroke = null;
						break;

				}
				foreach (Geometry geometry in bullets.Children)
				{
					DrawingHelper.DrawGeometry(drawingContext, bulletFill, bulletStroke, LineThickness, null, geometry);
				}
			}

		}
		//--------------------------------------------------------------------
		//-------------------------------------------------------- RenderColumnGraph
		private void RenderColumnGraph(object drawingContext)
		{
			// Draws one rectangle per visible item, ColumnWidth wide and centred on the item's x;
			// a ColumnWidth of 10 gives 5 pixels on each side. The bottom is the graph start
			// point's y, or in a stacked chart the previous graph's y at that date, so stacked
			// columns sit on the ones below.
			DataSet dataSet = ActiveDataSet;
			if (dataSet != null)
			{
				double halfColumnWidth = Chart.ColumnWidth / 2;
				Brush graphBrush = GetGraphBrush();
				DoubleCollection dashArray = DashArray;
				// Without a Fill the columns are filled with the same brush as their outline.
				Brush fill = Fill ?? graphBrush;

				DrawingHelper.PushClip(drawingContext, new RectangleGeometry() { Rect = new Rect() { X = 0, Y = 0, Width = Chart.PlotAreaInnerSize.Width, Height = Chart.PlotAreaInnerSize.Height } });

				int index = -1;
				if (VisibleDataItems.Count > 0)
				{
					index = dataSet.Items.IndexOf(VisibleDataItems[0]);
				}

				List<EventBullet> graphHighlightEvents = GraphHighlightEvents;

				Point startPoint = Chart.GetGraphStartPoint(this);

				bool isGraphStacked = Chart.IsGraphStacked(this);

				for (int i = 0; i < VisibleDataItems.Count; i++)
				{
					DataItem dataItem = VisibleDataItems[i];
					double value = dataItem.GetValue(DataField);

					Point point = Chart.GetValueCoordinates(this, dataItem.Date, DataSet != Chart.StockChart.MainDataSet ? null : (int?)(i + index), AdjustValue(value));

					// Sign is tested on the raw value before AdjustValue, so in percent mode a
					// column's colour still follows the sign of its stored value. When the flag is
					// on both brushes are reassigned for each item.
					if (UsePositiveNegativeBrushForColumns)
					{
						if (value < 0)
						{
							graphBrush = fill = NegativeBrush;
						}
						else
						{
							graphBrush = fill = PositiveBrush;
						}
					}

					double y1 = startPoint.Y;
					if (isGraphStacked)
					{
						y1 = Chart.GetPreviousGraphValueYCoordinate(this, dataItem.Date);
					}

					RectangleGeometry rect = new System.Windows.Media.RectangleGeometry() { Rect = GeometryHelper.GetRect(new Point(point.X - halfColumnWidth, y1), new Point(point.X + halfColumnWidth, point.Y)) };
					DrawingHelper.DrawGeometry(drawingContext, fill, graphBrush, LineThickness, dashArray, rect);

					// A column whose date lies within a highlight's start and end dates,
					// inclusive, is redrawn in that event's fill and stroke on top of its normal
					// colours.
					foreach (EventBullet eventBullet in graphHighlightEvents)
					{

						if (dataItem.Date >= eventBullet.DataItem.Date.Value && dataItem.Date <= eventBullet.DataItem.ToDate.Value)
						{
							DrawingHelper.DrawGeometry(drawingContext, eventBullet.CalculatedFill, eventBullet.CalculatedStroke, eventBullet.CalculatedStrokeThickness, eventBullet.CalculatedStrokeDashArray, rect);
						}
					}

				}
				DrawingHelper.Pop(drawingContext);
			}
		}
		//--------------------------------------------------------------------
		//-------------------------------------------------------- RenderOhlcGraph
		private void RenderOhlcGraph(object drawingContext, GraphType graphType)
		{
			// Each item's open, close, high and low are adjusted and mapped to one x; open takes
			// the full coordinate lookup and the other three only a y. The tick or body half-width
			// is half the column width capped at 25, so a column width of 80 gives 25 rather than
			// 40.
			DataSet dataSet = DataSet;
			double halfOpenCloseLength = Chart.ColumnWidth / 2;
			if (halfOpenCloseLength > 25) { halfOpenCloseLength = 25; }
			if (dataSet != null)
			{
				DrawingHelper.PushClip(drawingContext, new RectangleGeometry() { Rect = new Rect() { X = 0, Y = 0, Width = Chart.PlotAreaInnerSize.Width, Height = Chart.PlotAreaInnerSize.Height } });

				int index = -1;
				if (VisibleDataItems.Count > 0)
				{
					index = dataSet.Items.IndexOf(VisibleDataItems[0]);
				}

				List<EventBullet> graphHighlightEvents = GraphHighlightEvents;

				for (int i = 0; i < VisibleDataItems.Count; i++)
				{
					DataItem dataItem = VisibleDataItems[i];
					double open = AdjustValue(dataItem.GetValue(DataItemField.Open));
					double close = AdjustValue(dataItem.GetValue(DataItemField.Close));
					double high = AdjustValue(dataItem.GetValue(DataItemField.High));
					double low = AdjustValue(dataItem.GetValue(DataItemField.Low));

					Point openPoint = Chart.GetValueCoordinates(this, dataItem.Date, DataSet != Chart.StockChart.MainDataSet ? null : (int?)(i + index), open);
					Point closePoint = new Point(openPoint.X, Chart.GetValueYCoordinate(this, close));
					Point highPoint = new Point(openPoint.X, Chart.GetValueYCoordinate(this, high));
					Point lowPoint = new Point(openPoint.X, Chart.GetValueYCoordinate(this, low));

					// A falling item (open above close) uses NegativeBrush; equal or rising uses
					// PositiveBrush.
					Brush graphbrush = open > close ? NegativeBrush : PositiveBrush;

					Brush lineBrush = null;
					if (graphType == GraphType.Candlestick)
					{
						lineBrush = open > close ? NegativeBarBorderBrush : PositiveBarBorderBrush;
					}

					// Line colour falls back in order: the candlestick's bar border brush, then
					// Brush, then the body colour; OHLC graphs skip the first step.
					lineBrush = lineBrush ?? Brush;
					lineBrush = lineBrush ?? graphbrush;

					DoubleCollection dashArray = DashArray;

					RectangleGeometry rect = new System.Windows.Media.RectangleGeometry() { Rect = GeometryHelper.GetRect(new Point(openPoint.X - halfOpenCloseLength, openPoint.Y), new Point(closePoint.X + halfOpenCloseLength, closePoint.Y)) };

					// The upper wick runs from high to the body's top end and the lower wick from
					// the body's other end to low, so the wicks meet the body without crossing it;
					// the body rectangle spans open to close.
					if (graphType == GraphType.Candlestick)
					{
						//РИСОВАНИЕ CANDLE
						//Line from high/low
						DrawingHelper.DrawLine(drawingContext, lineBrush, LineThickness, dashArray, highPoint, open > close ? openPoint : closePoint);
						DrawingHelper.DrawLine(drawingContext, lineBrush, LineThickness, dashArray, open > close ? closePoint : openPoint, lowPoint);

						DrawingHelper.DrawGeometry(drawingContext, graphbrush, lineBrush, LineThickness, dashArray, rect);
					}
					else
					{
						//ОТРИСОВКА ОХЛС
						DrawingHelper.DrawLine(drawingContext, lineBrush, LineThickness, dashArray, highPoint, lowPoint);
						// OHLC ticks point left at the open price and right at the close price, in
						// the body colour rather than the line colour.
						DrawingHelper.DrawLine(drawingContext, graphbrush, LineThickness, dashArray, new Point(openPoint.X - halfOpenCloseLength, openPoint.Y), openPoint);
						DrawingHelper.DrawLine(drawingContext, graphbrush, LineThickness, dashArray, closePoint, new Point(closePoint.X + halfOpenCloseLength, closePoint.Y));
					}


					// Items within a highlight's dates have their high-low line and body or ticks
					// redrawn in the event's stroke, and candle bodies also in its fill.
					foreach (EventBullet eventBullet in graphHighlightEvents)
					{

						if (dataItem.Date >= eventBullet.DataItem.Date.Value && dataItem.Date <= eventBullet.DataItem.ToDate.Value)
						{
							DrawingHelper.DrawLine(drawingContext, eventBullet.CalculatedStroke, eventBullet.CalculatedStrokeThickness, eventBullet.CalculatedStrokeDashArray, highPoint, lowPoint);
							if (graphType == GraphType.Candlestick)
							{
								DrawingHelper.DrawGeometry(drawingContext, eventBullet.CalculatedFill, eventBullet.CalculatedStroke, eventBullet.CalculatedStrokeThickness, eventBullet.CalculatedStrokeDashArray, rect);
							}
							else
							{
								DrawingHelper.DrawLine(drawingContext, eventBullet.CalculatedStroke, eventBullet.CalculatedStrokeThickness, eventBullet.CalculatedStrokeDashArray, new Point(openPoint.X - halfOpenCloseLength, openPoint.Y), openPoint);
								DrawingHelper.DrawLine(drawingContext, eventBullet.CalculatedStroke, eventBullet.CalculatedStrokeThickness, eventBullet.CalculatedStrokeDashArray, closePoint, new Point(closePoint.X + halfOpenCloseLength, closePoint.Y));
							}
						}
					}

				}
				DrawingHelper.Pop(drawingContext);

			}
		}
		//--------------------------------------------------------------------
		//-------------------------------------------------------- RenderHistogramGraph
		/// <summary>
		/// A vertical line from the baseline to each value, in the graph brush.
		/// </summary>
		private void RenderHistogramGraph(object drawingContext)
		{
			// Every visible item with a valid coordinate gets one line from the graph start
			// point's height up or down to its value; the clip is the plot size placed at the
			// origin.
			DataSet dataSet = ActiveDataSet;
			Brush graphBrush = GetGraphBrush();
			double baseline = Chart.GetGraphStartPoint(this).Y;
			DrawingHelper.PushClip(drawingContext, new RectangleGeometry() { Rect = new Rect(Chart.PlotAreaInnerSize) });

			int index = -1;
			if (VisibleDataItems.Count > 0)
			{
				index = dataSet.Items.IndexOf(VisibleDataItems[0]);
			}
			for (int i = 0; i < VisibleDataItems.Count; i++)
			{
				DataItem dataItem = VisibleDataItems[i];
				Point point = Chart.GetValueCoordinates(this, dataItem.Date, DataSet != Chart.StockChart.MainDataSet ? null : (int?)(i + index), AdjustValue(dataItem.GetValue(DataField)));
				if (!double.IsNaN(point.X) && !double.IsNaN(point.Y))
				{
					DrawingHelper.DrawLine(drawingContext, graphBrush, LineThickness, DashArray, new Point(point.X, baseline), point);
				}
			}
			DrawingHelper.Pop(drawingContext);
		}
		//--------------------------------------------------------------------
		//------------------------------------------------------- InvalidateVisibleDataItems
		internal void InvalidateVisibleDataItems()
		{
			// Lighter than InvalidateEverything: leaves the event bullet cache alone and requests
			// no redraw.
			_visibleDataItemsInvalid = true;
		}

		/// <summary>
		/// Marks the caches stale and requests a redraw.
		/// </summary>
		internal void InvalidateEverything()
		{
			_visibleDataItemsInvalid = true;
			_dataSetEventBulletsInvalid = true;
			InvalidateVisual();
		}
		/// <summary>
		/// Has only an internal setter; nothing in this class reads it.
		/// </summary>
		public bool IsCompareGraph { get; internal set; }

		//--------------------------------------------------------------------
		//-------------------------------------------------------- DataSetEventsProperty
		[Category("Behavior")]
		public bool ShowDataSetEvents
		{
			get
			{
				return (bool)GetValue(ShowDataSetEventsProperty);
			}
			set
			{
				SetValue(ShowDataSetEventsProperty, value);
			}
		}
		public static readonly DependencyProperty ShowDataSetEventsProperty;


		//--------------------------------------------------------------------
		//----------------------------------------------------- GetValueAtDate
		public double GetValueAtDate(DateTime date)
		{
			// Looks for an item dated exactly at the given date in the whole data set, not only
			// the visible part, and returns its raw DataField value without AdjustValue; NaN when
			// no item or no data set is found.
			double result = double.NaN;
			if (DataSet != null)
			{
				DataItem dataItem = DataSet.Items.FirstOrDefault((f) => { return f.Date == date; });
				if (dataItem != null)
				{
					result = dataItem.GetValue(DataField);
				}
			}
			return result;
		}

		//--------------------------------------------------------------------
		//-------------------------------------------------- CurrentDateTimeProperty
		public DateTime? CurrentDateTime
		{
			get
			{
				return (DateTime?)GetValue(CurrentDateTimeProperty);
			}
			set
			{
				SetValue(CurrentDateTimeProperty, value);
			}
		}

		public static readonly DependencyProperty CurrentDateTimeProperty;

		/// <summary>
		/// Requires Chart and ActiveDataSet to be set, since both are dereferenced. A date from the
		/// grouped StartDate through EndDate selects the item dated exactly at the date's grouped
		/// value, or null if none matches; any other date, or null, clears CurrentDataItem, which
		/// in turn hides the cursor.
		/// </summary>
		private static void CurrentDateTimeProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			Graph graph = (Graph)d;
			DateTime? newDate = (DateTime?)e.NewValue;
			if (newDate != null && newDate >= graph.Chart.StartDate.GetGroupingDateTime(graph.Chart.GroupingInterval) && newDate <= graph.Chart.EndDate)
			{
				graph.CurrentDataItem = graph.ActiveDataSet.Items.FirstOrDefault((f) => { return f.Date == newDate.Value.GetGroupingDateTime(graph.Chart.GroupingInterval); });
			}
			else
			{
				graph.CurrentDataItem = null;
			}
		}
		//--------------------------------------------------------------------
		//--------------------------------------------------- CurrentDataItemProperty



		public DataItem CurrentDataItem
		{
			get
			{
				return (DataItem)GetValue(CurrentDataItemProperty);
			}
			set
			{
				SetValue(CurrentDataItemProperty, value);
			}
		}

		public static readonly DependencyProperty CurrentDataItemProperty;

		private static void CurrentDataItemProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Every change repositions or removes the cursor straight away, without waiting for a
			// render pass.
			Graph graph = (Graph)d;
			graph.RenderCursor();
		}

		//----------------------------------------------------------------------
		//------------------------------------------------------------ RenderCursor
		private Ellipse _cursor;

		/// <summary>
		/// One Ellipse is created on first use and reused; it is centred on the item's coordinates
		/// by subtracting half of CursorSize and added to the chart canvas at most once. When the
		/// coordinates are NaN or infinite it is not moved, so a cursor already on the canvas stays
		/// where it was. A null CurrentDataItem or a hidden graph removes it from the canvas but
		/// keeps the instance.
		/// </summary>
		private void RenderCursor()
		{
			if (Chart != null && Chart.ChartCanvas != null)
			{
				if (CurrentDataItem != null && Visibility == Visibility.Visible)
				{
					if (_cursor == null)
					{
						_cursor = new Ellipse();
					}

					_cursor.Fill = CursorBrush ?? GetGraphBrush();
					_cursor.Width = CursorSize;
					_cursor.Height = _cursor.Width;
					// A high ZIndex keeps the cursor drawn above canvas children with lower
					// values.
					_cursor.SetValue(Panel.ZIndexProperty, 31767);
					// Uses the coordinate overload without an item position, and applies
					// AdjustValue so the cursor follows the plotted value in percent mode.
					Point point = Chart.GetValueCoordinates(this, CurrentDataItem.Date, AdjustValue(CurrentDataItem.GetValue(DataField)));
					if (!double.IsInfinity(point.X) && !double.IsInfinity(point.Y) && !double.IsNaN(point.X) && !double.IsNaN(point.Y))
					{
						_cursor.SetValue(Canvas.LeftProperty, point.X - CursorSize / 2);
						_cursor.SetValue(Canvas.TopProperty, point.Y - CursorSize / 2);

						if (!Chart.ChartCanvas.Children.Contains(_cursor))
						{
							Chart.ChartCanvas.Children.Add(_cursor);
						}
					}
				}
				else
				{
					if (_cursor != null)
					{
						if (Chart.ChartCanvas.Children.Contains(_cursor))
						{
							Chart.ChartCanvas.Children.Remove(_cursor);
						}
					}
				}
			}
		}
		//----------------------------------------------------------------------
		//-------------------------------------------------------- LegendItemType
		[Category("Legend")]
		public LegendItemType LegendItemType
		{
			get
			{
				return (LegendItemType)GetValue(LegendItemTypeProperty);
			}
			set
			{
				SetValue(LegendItemTypeProperty, value);
			}
		}

		public static readonly DependencyProperty LegendItemTypeProperty;
		//----------------------------------------------------------------------
		//--------------------------------------------------------- LegendPeriodItemType
		[Category("Legend")]
		public LegendItemType LegendPeriodItemType
		{
			get
			{
				return (LegendItemType)GetValue(LegendPeriodItemTypeProperty);
			}
			set
			{
				SetValue(LegendPeriodItemTypeProperty, value);
			}
		}

		public static readonly DependencyProperty LegendPeriodItemTypeProperty;
		//----------------------------------------------------------------------
		//-------------------------------------------------------- LegendValueFormatString
		[Category("Legend")]
		public string LegendValueFormatString
		{
			get
			{
				return (string)GetValue(LegendValueFormatStringProperty);
			}
			set
			{
				SetValue(LegendValueFormatStringProperty, value);
			}
		}

		public static readonly DependencyProperty LegendValueFormatStringProperty;
		//----------------------------------------------------------------------
		//---------------------------------------------------- LegendPeriodValueFormatString
		[Category("Legend")]
		public string LegendPeriodValueFormatString
		{
			get
			{
				return (string)GetValue(LegendPeriodValueFormatStringProperty);
			}
			set
			{
				SetValue(LegendPeriodValueFormatStringProperty, value);
			}
		}

		public static readonly DependencyProperty LegendPeriodValueFormatStringProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------- LegendValueLabelText
		[Category("Legend")]
		public string LegendValueLabelText
		{
			get
			{
				return (string)GetValue(LegendValueLabelTextProperty);
			}
			set
			{
				SetValue(LegendValueLabelTextProperty, value);
			}
		}

		public static readonly DependencyProperty LegendValueLabelTextProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------- LegendOpenLabelText
		[Category("Legend")]
		public string LegendOpenLabelText
		{
			get
			{
				return (string)GetValue(LegendOpenLabelTextProperty);
			}
			set
			{
				SetValue(LegendOpenLabelTextProperty, value);
			}
		}

		public static readonly DependencyProperty LegendOpenLabelTextProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------- LegendHighLabelText
		[Category("Legend")]
		public string LegendHighLabelText
		{
			get
			{
				return (string)GetValue(LegendHighLabelTextProperty);
			}
			set
			{
				SetValue(LegendHighLabelTextProperty, value);
			}
		}

		public static readonly DependencyProperty LegendHighLabelTextProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------- LegendLowLabelText
		[Category("Legend")]
		public string LegendLowLabelText
		{
			get
			{
				return (string)GetValue(LegendLowLabelTextProperty);
			}
			set
			{
				SetValue(LegendLowLabelTextProperty, value);
			}
		}

		public static readonly DependencyProperty LegendLowLabelTextProperty;
		//----------------------------------------------------------------------
		//----------------------------------------------------- LegendCloseLabelText
		[Category("Legend")]
		public string LegendCloseLabelText
		{
			get
			{
				return (string)GetValue(LegendCloseLabelTextProperty);
			}
			set
			{
				SetValue(LegendCloseLabelTextProperty, value);
			}
		}

		public static readonly DependencyProperty LegendCloseLabelTextProperty;
		//----------------------------------------------------------------------
		//-------------------------------------------------------- ShowLegendKey
		[Category("Legend")]
		public bool ShowLegendKey
		{
			get
			{
				return (bool)GetValue(ShowLegendKeyProperty);
			}
			set
			{
				SetValue(ShowLegendKeyProperty, value);
			}
		}

		public static readonly DependencyProperty ShowLegendKeyProperty;
		//----------------------------------------------------------------------
		//-------------------------------------------------------- ShowLegendTitle
		[Category("Legend")]
		public bool ShowLegendTitle
		{
			get
			{
				return (bool)GetValue(ShowLegendTitleProperty);
			}
			set
			{
				SetValue(ShowLegendTitleProperty, value);
			}
		}

		public static readonly DependencyProperty ShowLegendTitleProperty;
		//-------------------------------------------------------------------
		//------------------------------------------------ AutoSkipValuesProperty
		[Category("Behavior")]
		public bool AutoSkipValues
		{
			get
			{
				return (bool)GetValue(AutoSkipValuesProperty);
			}
			set
			{
				SetValue(AutoSkipValuesProperty, value);
			}
		}

		public static readonly DependencyProperty AutoSkipValuesProperty;
		//-------------------------------------------------------------------

		[Category("Data")]
		public ObservableCollection<EventBullet> EventBullets
		{
			// No setter is exposed; bullets are added to or removed from this same collection, and
			// removals are mirrored on the chart canvas by the constructor's handler.
			get
			{
				return _eventBullets;
			}
		}

		/// <summary>
		/// Rebuilt only when stale, a data set is present and ShowDataSetEvents is on; otherwise
		/// the last built list is returned, which may be empty. Events without a date are skipped.
		/// The stale flag is cleared only when at least one dated event is added, so a data set
		/// without dated events is scanned again on each read.
		/// </summary>
		internal ObservableCollection<EventBullet> DataSetEventBullets
		{
			get
			{
				if (_dataSetEventBulletsInvalid && DataSet != null && ShowDataSetEvents)
				{
					_dataSetEventBullets.Clear();
					foreach (EventDataItem dataItem in DataSet.Events)
					{
						if (dataItem.Date.HasValue)
						{

							EventBullet eventBullet = new EventBullet();
							eventBullet.Chart = Chart;
							eventBullet.Graph = this;
							eventBullet.DataItem = dataItem;
							eventBullet.Cursor = Cursors.Arrow;
							_dataSetEventBullets.Add(eventBullet);
							_dataSetEventBulletsInvalid = false;
						}
					}
				}
				return _dataSetEventBullets;
			}
		}

		//----------------------------------------------------------------------
	}
}
