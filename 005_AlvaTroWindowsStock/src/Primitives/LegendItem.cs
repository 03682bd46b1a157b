/*
 * A templated control that shows one graph's entry in a chart legend. It exposes formatted open,
 * high, low, close and value strings, a value brush and four template visibilities, and the
 * template binds to all of them through the control's own DataContext. SetFormattedValues produces
 * every one of these outputs. It runs whenever CurrentDataItem changes and can also be called from
 * elsewhere in the assembly. With a CurrentDataItem it formats that item under ItemType; without
 * one it uses the item at the chart's start date, PeriodItemType and changes over the whole
 * period. Clicking the PART_KeyBlock part toggles the graph's visibility.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System;

using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Util;

namespace AlvaTro.Windows.Stock.Primitives {
	[TemplatePart(Name = "PART_KeyBlock", Type = typeof(FrameworkElement))]
	public class LegendItem : Control {

		/// <summary>
		/// DefaultStyleKey lets the theme style for LegendItem supply the template. Setting
		/// DataContext to the control itself lets template bindings such as FormattedValue resolve
		/// against its own properties.
		/// </summary>
		public LegendItem() {
			DefaultStyleKey = typeof(LegendItem);
			DataContext = this;
		}

		
		// GRAPH
		public Graph Graph { get; internal set; }

		// LEGEND
		public Legend Legend { get; internal set; }


		// TEMPLATE
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// If the template has no PART_KeyBlock, or that part is not a FrameworkElement, no
			// click handler is attached and the key cannot toggle the graph.
			FrameworkElement keyBlock = TreeHelper.TemplateFindName("PART_KeyBlock", this) as FrameworkElement;
			if (keyBlock != null) {
				keyBlock.PreviewMouseUp += keyBlock_PreviewMouseUp;
			}
		}

		/// <summary>
		/// Any state other than Visible, Hidden included, becomes Visible, and Visible becomes
		/// Collapsed. So repeated clicks alternate between Visible and Collapsed.
		/// </summary>
		private void keyBlock_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
			if (Graph.Visibility != Visibility.Visible) {
				// show if hidden
				Graph.Visibility = Visibility.Visible;
			}
			else {
				// hide it
				Graph.Visibility = Visibility.Collapsed;
			}
		}

		public DataItem CurrentDataItem {
			get { return (DataItem) GetValue(CurrentDataItemProperty); }
			set { SetValue(CurrentDataItemProperty, value); }
		}

		/// <summary>
		/// A change to this property recomputes every formatted value. Setting it back to null
		/// switches the item to period mode.
		/// </summary>
		public static readonly DependencyProperty CurrentDataItemProperty = 
			DependencyProperty.Register("CurrentDataItem", typeof(DataItem), typeof(LegendItem), 
			new PropertyMetadata(null, CurrentDataItemProperty_Changed));

		private static void CurrentDataItemProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((LegendItem) d).SetFormattedValues();
		}

		/// <summary>
		/// Sets the legend item values and sets the right templates visibility with LegendItemType.
		/// </summary>
		internal void SetFormattedValues() {
			// If any of these is missing or the legend is disabled, nothing is updated, not even
			// the template visibilities.
			if (Legend != null && Legend.IsEnabled && Graph != null && Graph.Chart != null && Graph.ActiveDataSet != null) {
				string numberFormatString = Graph.LegendValueFormatString;
				DataItem dataItem;
				if (CurrentDataItem != null) {
					dataItem = CurrentDataItem;
				}
				else {
					// With no current item, the code falls back to the item whose Date equals the
					// chart's StartDate exactly. If no item matches, dataItem stays null and only
					// the template visibilities are refreshed.
					dataItem = Graph.ActiveDataSet.Items.FirstOrDefault(f => f.Date == Graph.Chart.StartDate);
					// The period format string overrides the value format only in period mode, and
					// only when it is non-empty.
					if (!string.IsNullOrEmpty(Graph.LegendPeriodValueFormatString))
						numberFormatString = Graph.LegendPeriodValueFormatString;
				}

				if (dataItem != null) {
					// Candlestick and Ohlc graphs read the Open, High, Low and Close properties
					// directly. Every other graph type reads them through GetValue with a
					// DataItemField.
					if (Graph.GraphType == GraphType.Candlestick || Graph.GraphType == GraphType.Ohlc) {
						SetValue(FormattedOpenProperty, dataItem.Open.ToString(numberFormatString));
						SetValue(FormattedHighProperty, dataItem.High.ToString(numberFormatString));
						SetValue(FormattedLowProperty, dataItem.Low.ToString(numberFormatString));
						SetValue(FormattedCloseProperty, dataItem.Close.ToString(numberFormatString));
					}
					else {
						SetValue(FormattedOpenProperty, dataItem.GetValue(DataItemField.Open).ToString(numberFormatString));
						SetValue(FormattedHighProperty, dataItem.GetValue(DataItemField.High).ToString(numberFormatString));
						SetValue(FormattedLowProperty, dataItem.GetValue(DataItemField.Low).ToString(numberFormatString));
						SetValue(FormattedCloseProperty, dataItem.GetValue(DataItemField.Close).ToString(numberFormatString));
					}

					// ItemType applies while a current item is set and PeriodItemType applies
					// otherwise. SetTemplateVisibilities uses the same rule, so the formatted
					// values and the visible template stay in step.
					var legendItemType = (CurrentDataItem != null ? ItemType : PeriodItemType);
					double itemValue = dataItem.GetValue(DataItemField.Value);

					// For the two change types, itemValue is replaced by a change. In single-item
					// mode the Graph computes it from the item's value. In period mode it spans
					// from StartDate, passed through GetGroupingDateTime with the chart's
					// GroupingInterval, to the chart's EndDate.
					if (legendItemType == LegendItemType.ValueChange) {
						if (CurrentDataItem != null)
							itemValue = Graph.GetValueChange(itemValue);
						else {
							itemValue = Graph.ActiveDataSet.GetPeriodValueChange(Graph.DataField, Graph.Chart.StartDate.GetGroupingDateTime(Graph.Chart.GroupingInterval), Graph.Chart.EndDate);
						}
					}
					else if (legendItemType == LegendItemType.PercentChange) {
						if (CurrentDataItem != null)
							itemValue = Graph.GetPercentChange(itemValue);
						else {
							itemValue = Graph.ActiveDataSet.GetPeriodPercentChange(Graph.DataField, Graph.Chart.StartDate.GetGroupingDateTime(Graph.Chart.GroupingInterval), Graph.Chart.EndDate);
						}
					}

					// FormattedValue uses the same format string as the OHLC strings. For the
					// change types it holds the computed change, not the raw value.
					SetValue(FormattedValueProperty, itemValue.ToString(numberFormatString));

					// The default brush is Legend.ValueForeground, or the control's own Foreground
					// when that is null. The positive and negative brushes each fall back to this
					// default.
					var defaultForgroundBrush = Legend.ValueForeground ?? this.Foreground;
					Brush positiveForegroundBrush = (Legend.PositiveValueForeground ?? defaultForgroundBrush);
					Brush negativeForegroundBrush = (Legend.NegativeValueForeground ?? defaultForgroundBrush);

					switch (legendItemType) {
						case LegendItemType.Value:
							SetValue(ValueForegroundProperty, defaultForgroundBrush);
							break;
						case LegendItemType.ValueChange:
						case LegendItemType.PercentChange:
							// For example, a change of -1.5 gets the negative brush, 2 gets the
							// positive brush, and exactly 0 keeps the default brush.
							SetValue(ValueForegroundProperty, itemValue == 0 ? defaultForgroundBrush : (itemValue > 0 ? positiveForegroundBrush : negativeForegroundBrush));
							break;
						case LegendItemType.OpenClose:
						case LegendItemType.Ohlc:
							// For example, Open 9 and Close 10 gives the positive brush, and equal
							// prices keep the default brush.
							SetValue(ValueForegroundProperty, dataItem.Close == dataItem.Open ? defaultForgroundBrush :
								(dataItem.Close > dataItem.Open ? positiveForegroundBrush : negativeForegroundBrush));
							SetValue(OhlcTemplateVisibilityProperty, Visibility.Visible);
							break;
					}
				}
				// This resets all four template visibilities to match the active item type, so it
				// runs after the values are set.
				SetTemplateVisibilities();
			}
		}

		/// <summary>
		/// These getters have no public setter; only SetFormattedValues writes the values, through
		/// SetValue.
		/// </summary>
		public string FormattedValue {
			get { return (string) GetValue(FormattedValueProperty); }
		}

		public string FormattedOpen {
			get { return (string)GetValue(FormattedOpenProperty); }
		}

		public string FormattedHigh {
			get { return (string)GetValue(FormattedHighProperty); }
		}

		public string FormattedLow {
			get { return (string)GetValue(FormattedLowProperty); }
		}

		public string FormattedClose {
			get { return (string)GetValue(FormattedCloseProperty); }
		}

		public static readonly DependencyProperty FormattedValueProperty =
			DependencyProperty.Register("FormattedValue", typeof(string), typeof(LegendItem), new PropertyMetadata(null));

		public static readonly DependencyProperty FormattedOpenProperty =
			DependencyProperty.Register("FormattedOpen", typeof(string), typeof(LegendItem),
			new PropertyMetadata(null));

		public static readonly DependencyProperty FormattedHighProperty =
			DependencyProperty.Register("FormattedHigh", typeof(string), typeof(LegendItem),
			new PropertyMetadata(null));

		public static readonly DependencyProperty FormattedLowProperty =
			DependencyProperty.Register("FormattedLow", typeof(string), typeof(LegendItem),
			new PropertyMetadata(null));

		public static readonly DependencyProperty FormattedCloseProperty =
			DependencyProperty.Register("FormattedClose", typeof(string), typeof(LegendItem),
			new PropertyMetadata(null));
		
		/// <summary>
		/// A change to ItemType or PeriodItemType refreshes only the template visibilities. The
		/// formatted strings are not recomputed until SetFormattedValues runs again.
		/// </summary>
		public LegendItemType ItemType {
			get { return (LegendItemType) GetValue(ItemTypeProperty); }
			set { SetValue(ItemTypeProperty, value); }
		}

		public static readonly DependencyProperty ItemTypeProperty = 
			DependencyProperty.Register("ItemType", typeof(LegendItemType), typeof(LegendItem), 
			new PropertyMetadata(LegendItemType.Value, ItemTypeProperty_Changed));

		private static void ItemTypeProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((LegendItem) d).SetTemplateVisibilities();
		}
		
		public LegendItemType PeriodItemType {
			get { return (LegendItemType) GetValue(PeriodItemTypeProperty); }
			set { SetValue(PeriodItemTypeProperty, value); }
		}

		/// <summary>
		/// Period mode defaults to OpenClose, while ItemType defaults to Value.
		/// </summary>
		public static readonly DependencyProperty PeriodItemTypeProperty =
			DependencyProperty.Register("PeriodItemType", typeof(LegendItemType), typeof(LegendItem),
			new PropertyMetadata(LegendItemType.OpenClose, PeriodItemTypeProperty_Changed));

		private static void PeriodItemTypeProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((LegendItem)d).SetTemplateVisibilities();
		}

		/// <summary>
		/// Only shows the template which matches the itemType.
		/// </summary>
		private void SetTemplateVisibilities() {
			// Everything is collapsed first so at most one template is visible; None leaves all
			// four collapsed.
			SetValue(ValueTemplateVisibilityProperty, Visibility.Collapsed);
			SetValue(OpenCloseTemplateVisibilityProperty, Visibility.Collapsed);
			SetValue(OhlcTemplateVisibilityProperty, Visibility.Collapsed);
			SetValue(MessageTemplateVisibilityProperty, Visibility.Collapsed);
			var itemType = (CurrentDataItem != null ? ItemType : PeriodItemType);
			switch (itemType) {
				case LegendItemType.Value:
				case LegendItemType.ValueChange:
				case LegendItemType.PercentChange:
					SetValue(ValueTemplateVisibilityProperty, Visibility.Visible);
					break;
				case LegendItemType.OpenClose:
					SetValue(OpenCloseTemplateVisibilityProperty, Visibility.Visible);
					break;
				case LegendItemType.Ohlc:
					SetValue(OhlcTemplateVisibilityProperty, Visibility.Visible);
					break;
				case LegendItemType.Message:
					SetValue(MessageTemplateVisibilityProperty, Visibility.Visible);
					break;
			}
		}

		/// <summary>
		/// All four visibilities start Collapsed, so the template shows nothing until
		/// SetTemplateVisibilities first runs.
		/// </summary>
		public Visibility ValueTemplateVisibility {
			get { return (Visibility) GetValue(ValueTemplateVisibilityProperty); }
		}

		public Visibility OpenCloseTemplateVisibility {
			get { return (Visibility)GetValue(OpenCloseTemplateVisibilityProperty); }
		}

		public Visibility OhlcTemplateVisibility {
			get { return (Visibility)GetValue(OhlcTemplateVisibilityProperty); }
		}

		public Visibility MessageTemplateVisibility {
			get { return (Visibility)GetValue(MessageTemplateVisibilityProperty); }
		}

		public static readonly DependencyProperty ValueTemplateVisibilityProperty =
			DependencyProperty.Register("ValueTemplateVisibility", typeof(Visibility), typeof(LegendItem),
			new PropertyMetadata(Visibility.Collapsed));

		public static readonly DependencyProperty OpenCloseTemplateVisibilityProperty =
			DependencyProperty.Register("OpenCloseTemplateVisibility", typeof(Visibility), typeof(LegendItem),
			new PropertyMetadata(Visibility.Collapsed));

		public static readonly DependencyProperty OhlcTemplateVisibilityProperty =
			DependencyProperty.Register("OhlcTemplateVisibility", typeof(Visibility), typeof(LegendItem),
			new PropertyMetadata(Visibility.Collapsed));

		public static readonly DependencyProperty MessageTemplateVisibilityProperty =
			DependencyProperty.Register("MessageTemplateVisibility", typeof(Visibility), typeof(LegendItem),
			new PropertyMetadata(Visibility.Collapsed));

		public string ValueFormatString {
			get { return (string) GetValue(ValueFormatStringProperty); }
			set { SetValue(ValueFormatStringProperty, value); }
		}

		/// <summary>
		/// The default "0.##" keeps at most two decimals, so 3.14159 formats as "3.14" and 2 as
		/// "2".
		/// </summary>
		public static readonly DependencyProperty ValueFormatStringProperty =
			DependencyProperty.Register("ValueFormatString", typeof(string), typeof(LegendItem), new PropertyMetadata("0.##"));
		
		public Brush ValueForeground {
			get { return (Brush) GetValue(ValueForegroundProperty); }
		}

		/// <summary>
		/// Each change calls ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual on
		/// the control.
		/// </summary>
		public static readonly DependencyProperty ValueForegroundProperty =
			DependencyProperty.Register("ValueForeground", typeof(Brush), typeof(LegendItem), 
			new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));
	}
}
