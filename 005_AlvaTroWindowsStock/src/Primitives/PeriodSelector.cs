using System;
using System.Windows;
using System.Windows.Controls;
using AlvaTro.Windows.Stock.Data;
using AlvaTro.Windows.Stock.Util;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections;
namespace AlvaTro.Windows.Stock.Primitives {
	/// <summary>
	/// Provides a display of the StartDate and EndDate of the selected period, and contains buttons
	///  to select common time periods.
	/// </summary>
	[TemplatePart(Name = "PART_StartDateInput", Type = typeof(TextBox))]
	[TemplatePart(Name = "PART_EndDateInput", Type = typeof(TextBox))]
	[TemplatePart(Name = "PART_DateSizerInput", Type = typeof(TextBox))]
	[TemplatePart(Name = "PART_PresetPeriodPanel", Type = typeof(Panel))]
	[System.Windows.Markup.ContentProperty("PresetPeriods")]
	public class PeriodSelector : Control {
		#region DependencyProperties

		/// <summary>
		/// Identifies the CalculatedDateFormatString dependency property.
		/// </summary>
		public static readonly DependencyProperty CalculatedDateFormatStringProperty =
			DependencyProperty.Register("CalculatedDateFormatString", typeof(string), 
									   typeof(PeriodSelector),
									   new PropertyMetadata("G", CalculatedDateFormatStringProperty_Changed));

		/// <summary>
		/// Identifies the DateFormatString dependency property.
		/// </summary>
		public static readonly DependencyProperty DateFormatStringProperty =
			DependencyProperty.Register("DateFormatString", typeof(string), 
									   typeof(PeriodSelector),
									   new PropertyMetadata(null, DateFormatStringProperty_Changed));

		/// <summary>
		/// Identifies the DataPrecision dependency property.
		/// </summary>
		public static readonly DependencyProperty DataPrecisionProperty =
			DependencyProperty.Register("DataPrecision", typeof(DataGroupingInterval),
									   typeof(PeriodSelector),
									   new PropertyMetadata(DataGroupingInterval.Raw, DataPrecisionProperty_Changed));

		/// <summary>
		/// Identifies the ZoomToEnd dependency property.
		/// </summary>
		public static readonly DependencyProperty ZoomToEndProperty =
			DependencyProperty.Register("ZoomToEnd", typeof(bool), typeof(PeriodSelector),
										new PropertyMetadata(true, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

		/// <summary>
		/// Identifies the IsCustomPeriodEnabled dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCustomPeriodEnabledProperty =
			DependencyProperty.Register("IsCustomPeriodEnabled", typeof(bool), typeof(PeriodSelector),
										new PropertyMetadata(true, IsCustomPeriodEnabledProperty_Changed));

		/// <summary>
		/// Identifies the CustomPeriodVisibility dependency property.
		/// </summary>
		public static readonly DependencyProperty CustomPeriodVisibilityProperty =
			DependencyProperty.Register("CustomPeriodVisibility", typeof(Visibility), typeof(PeriodSelector),
										new PropertyMetadata(Visibility.Visible, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

		/// <summary>
		/// Identifies the CustomPeriodLabelText dependency property.
		/// </summary>
		public static readonly DependencyProperty CustomPeriodLabelTextProperty =
			DependencyProperty.Register("CustomPeriodLabelText", typeof(string), typeof(PeriodSelector),
										new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

		/// <summary>
		/// Identifies the PresetPeriodLabelText dependency property.
		/// </summary>
		public static readonly DependencyProperty PresetPeriodLabelTextProperty =
			DependencyProperty.Register("PresetPeriodLabelText", typeof(string), typeof(PeriodSelector),
										new PropertyMetadata(null, ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));


		#endregion

		#region Private Fields and Constructor
		private ObservableCollection<PresetPeriodButton> _presetPeriods = new ObservableCollection<PresetPeriodButton>();
		/// <summary>
		/// The collection handler is attached in the constructor, so buttons added from XAML
		/// content (PresetPeriods is the content property) are wired before the template exists.
		/// </summary>
		public PeriodSelector() {
			//Set Default Style
			DefaultStyleKey = typeof(PeriodSelector);

			//Listen for changed to Preset Periods
			_presetPeriods.CollectionChanged += _presetPeriods_CollectionChanged;
		}

		#endregion

		#region Private Event Handlers
		private void _presetPeriods_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (e.OldItems != null) {
				//Remove preset items
				foreach (PresetPeriodButton oldChild in e.OldItems) {
					// Handlers are detached from removed buttons so a button no longer in the
					// collection cannot still zoom this selector.
					oldChild.Click -= preset_Click;
				}
				// Removals are handled before additions, so a Replace action leaves only the new
				// button in the panel.
				RemovePresetPeriodsFromPanel(e.OldItems);
			}
			if (e.NewItems != null) {
				//Add preset items
				foreach (PresetPeriodButton newChild in e.NewItems) {
					newChild.Click += preset_Click;
				}
				// Before the template is applied the panel is null and this does nothing.
				// OnApplyTemplate adds the whole collection later.
				AddPresetPeriodsToPanel(e.NewItems);
			}
		}

		#region Preset Event
		public event EventHandler<DateChangeCompletedEventArgs> PresetPeriodChangeCompleted;
		protected virtual void OnPresetPeriodChangeCompleted(object sender, DateChangeCompletedEventArgs e) {
			// The delegate is copied first, so a handler unsubscribing between the check and the
			// call cannot cause a null invocation.
			EventHandler<DateChangeCompletedEventArgs> handler = PresetPeriodChangeCompleted;
			if (handler != null) {
				handler(sender, e);
			}
		}
		#endregion 
		//Fires when a PresetPeriod button is clicked
		private void preset_Click(object sender, RoutedEventArgs e) {
			PresetPeriodButton clickedButton = (PresetPeriodButton)sender;
			Zoom(clickedButton.Interval, clickedButton.Quantity);
			// The event is raised only when there is a chart to read the new dates from. It
			// carries the dates after the zoom has run.
			if (StockChart != null) {
				OnPresetPeriodChangeCompleted(sender, new DateChangeCompletedEventArgs(StockChart.StartDate,StockChart.EndDate));
			}
		}

		#endregion

		#region Protected Methods and Properties
		#region StockChart Tuples

		/// <summary>
		/// The StockChart that this PeriodSelector is associated with
		/// </summary> 
		public StockChart StockChart {
			get {
				return _stockChart;
			}
			internal set {
				_stockChart = value;
				//Bind datapresicion to the mainDataSet
				Binding dataPrecisionBinding = new Binding();
				dataPrecisionBinding.Source = _stockChart;
				dataPrecisionBinding.Path = new PropertyPath("MainDataSet.DataPrecision");
				this.SetBinding(DataPrecisionProperty, dataPrecisionBinding);
				// The bindings are rebuilt against the new chart; before a chart is set,
				// SetTextBoxBindings does nothing.
				SetTextBoxBindings();
			}
		}
		#endregion

		#region DateFormatStrings and Properties
		/// <summary>
		/// Gets the calculative DateFormatString. If DateFormatString is null, then a format string
		///  is determined based on the precision of the data
		/// </summary>
		public string CalculatedDateFormatString {
			get { return (string)GetValue(CalculatedDateFormatStringProperty); }
		}
		private static void CalculatedDateFormatStringProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PeriodSelector currentObject = (PeriodSelector)d;
			currentObject.SetTextBoxSizes();
			// The text box bindings hold the format as a converter parameter captured when they
			// were created, so they must be rebuilt whenever the format changes. Otherwise the
			// boxes keep showing the old format.
			currentObject.SetTextBoxBindings();
			ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual(d,e);
		}

		/// <summary>
		/// Gets or sets the the .NET format string used to display input dates. 
		/// To view the format of the CalculatedDateFormatString, hover over the startdate or
		///  end date input.
		/// </summary>
		public string DateFormatString {
			get { return (string)GetValue(DateFormatStringProperty); }
			set { SetValue(DateFormatStringProperty, value); }
		}
		private static void DateFormatStringProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// A null or empty DateFormatString brings back the precision-based format. Any other
			// value replaces it directly.
			((PeriodSelector)d).SetCalculatedDateFormatString();
			ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual(d, e);
		}

		/// <summary>
		/// A proxy property that mirros the DataPrecision exposed by the associated StockChart
		/// </summary> 
		public DataGroupingInterval DataPrecision {
			get { return (DataGroupingInterval)GetValue(DataPrecisionProperty); }
			set { SetValue(DataPrecisionProperty, value); }
		}
		private static void DataPrecisionProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PeriodSelector currentObject = (PeriodSelector)d;
			currentObject.SetCalculatedDateFormatString();
		}
		private void SetCalculatedDateFormatString() {
			//If the custom format string element is bound, don't touch
			if (!string.IsNullOrEmpty(DateFormatString)) {
				SetValue(CalculatedDateFormatStringProperty, this.DateFormatString);
			} else {
				SetValue(CalculatedDateFormatStringProperty, GetPresetDateFormatString(DataPrecision));
			}
		}

		/// <summary>
		/// Returns a default format string based on precision of the data
		/// </summary>
		private string GetPresetDateFormatString(DataGroupingInterval precision){
			//We don't have a data to compare, so use a generic format
			if (_stockChart == null || _stockChart.MainDataSet == null) {
				return "G";
			} 
			switch (precision) {
				  case DataGroupingInterval.Minute:
				  case DataGroupingInterval.FiveMinutes:
				  case DataGroupingInterval.TenMinutes:
				  case DataGroupingInterval.FifteenMinutes:
				  case DataGroupingInterval.ThirtyMinutes:
				  case DataGroupingInterval.Hour:
				  case DataGroupingInterval.TwoHours:
				  case DataGroupingInterval.FourHours:
					  // For intraday groupings, a data set spanning at least a day needs the date
					  // shown, so the short date-and-time pattern "g" is used. Otherwise only the
					  // short time "t" is shown. For example, a span from 09:30 to 16:00 on one
					  // day gives "t".
					  if ((_stockChart.MainDataSet.EndDate - _stockChart.MainDataSet.StartDate).TotalDays >= 1) {
						  return "g";
					  } else {
						  return "t";
					  }
				  //Raw : if the dataset spans more than one day, we show some date info, otherwise, we only show 
				  //    time info
				  case DataGroupingInterval.Raw:
					  if ((_stockChart.MainDataSet.EndDate - _stockChart.MainDataSet.StartDate).TotalDays >= 1) {
						  return "G";
					  } else {
						  return "T";
					  }
				  case DataGroupingInterval.Day:
				  case DataGroupingInterval.Week:
				  case DataGroupingInterval.Month:
				  // Day, Week, Month and any unlisted interval show only the short date "d".
				  default:
					  return "d";
			  }
		}

		#endregion
		#region Visual Elements and SizeChanged
		//Visual Elements
		private StockChart _stockChart;
		private TextBox _dateSizerInput;
		private TextBox _startDateInput;
		private TextBox _endDateInput;
		private Panel _presetPeriodPanel;

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or 
		/// internal processes (such as a rebuilding layout pass) call
		/// System.Windows.Control.ApplyTemplate(). In simplest terms, this means the method 
		/// is called just before a UI element displays in an application. For more information,
		/// see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			_dateSizerInput = (TextBox)TreeHelper.TemplateFindName("PART_DateSizerInput", this);
			_startDateInput = (TextBox)TreeHelper.TemplateFindName("PART_StartDateInput", this);
			if (_startDateInput != null) { _startDateInput.LostFocus += _startDateInput_LostFocus; }
			_endDateInput = (TextBox)TreeHelper.TemplateFindName("PART_EndDateInput", this);
			if (_endDateInput != null) { _endDateInput.LostFocus += _endDateInput_LostFocus; }
			SetTextBoxSizes();
			SetTextBoxBindings();
			_presetPeriodPanel = (Panel)TreeHelper.TemplateFindName("PART_PresetPeriodPanel", this);
			// Buttons added before the template was applied are placed into the panel here. The
			// Contains check in AddPresetPeriodsToPanel prevents duplicates.
			AddPresetPeriodsToPanel(this.PresetPeriods);
		}

		//Reset bindings if the date entered is not valid
		private void _startDateInput_LostFocus(object sender, RoutedEventArgs e) {
			DateTime tempDate = new DateTime();
			// Text that does not parse as a date is discarded by reloading the box from the
			// chart's current value. Valid text is left for the TwoWay binding to handle.
			if (!DateTime.TryParse(_startDateInput.Text, out tempDate)) {
				_startDateInput.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
			}
		}
		private void _endDateInput_LostFocus(object sender, RoutedEventArgs e) {
			DateTime tempDate = new DateTime();
			if (!DateTime.TryParse(_endDateInput.Text, out tempDate)) {
				_endDateInput.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
			}
		}

		/// <summary>
		/// Resets the start and end date textbox to a new size appropriate to the highest precision
		///  date format they might display
		/// </summary>
		private void SetTextBoxSizes() {
			// The start and end boxes are used without a null check here, so the template is
			// expected to supply them whenever it supplies the sizer box.
			if (_dateSizerInput != null) {
				//Format and measure the max size for these boxes
				SetCalculatedDateFormatString();
				// Measuring with zero width before the text changes forces a fresh measure pass.
				// Without it, the second Measure call could return the cached size from the
				// previous format.
				_dateSizerInput.Measure(new Size { Width = 0.0, Height = double.PositiveInfinity });
				// The sample date has two-digit month, day, hour, minute and second plus
				// milliseconds, so with most formats it renders about as wide as any real date.
				// The measured width then fits whatever the start and end boxes may show.
				_dateSizerInput.Text = (new DateTime(2008, 12, 30, 22, 22, 22, 999)).ToString(this.CalculatedDateFormatString);
				_dateSizerInput.Measure(new Size { Width = double.PositiveInfinity, Height = double.PositiveInfinity });

				// The 10% margin leaves room for the text box's own padding and caret, so the
				// widest date is not clipped. The end box copies the start box width so both boxes
				// stay the same size.
				_startDateInput.Width = _dateSizerInput.DesiredSize.Width * 1.1;
				_endDateInput.Width = _startDateInput.Width;
			}
		}
		private void SetTextBoxBindings() {
			if (StockChart != null) {
				if (_startDateInput != null) {
					// Any existing binding is cleared before rebinding, so the new converter
					// parameter takes effect.
					BindingOperations.ClearBinding(_startDateInput, TextBox.TextProperty);
					//reference:DateTimeToFormattedStringValueConverter
					Binding binding = new Binding();
					binding.Source = StockChart;
					binding.Path = new PropertyPath("StartDate");
					// The binding is TwoWay, so text typed in the box is pushed back to the
					// chart's StartDate through the converter.
					binding.Mode = BindingMode.TwoWay;
					binding.Converter = new DateTimeToFormattedStringValueConverter();
					binding.ConverterParameter = this.CalculatedDateFormatString;
					_startDateInput.SetBinding(TextBox.TextProperty, binding);
				}
				if (_endDateInput != null) {
					BindingOperations.ClearBinding(_endDateInput, TextBox.TextProperty);
					//reference:DateTimeToFormattedStringValueConverter
					Binding binding = new Binding();
					binding.Source = StockChart; 
					binding.Path = new PropertyPath("EndDate");
					binding.Mode = BindingMode.TwoWay;
					binding.Converter = new DateTimeToFormattedStringValueConverter();
					binding.ConverterParameter = this.CalculatedDateFormatString;
					_endDateInput.SetBinding(TextBox.TextProperty, binding);
				}
			}
		}
		#endregion

		#region Manage Preset Periods
		/// <summary>
		/// The collection of preset periods displayed.
		/// </summary>
		public ObservableCollection<PresetPeriodButton> PresetPeriods {
			get { return _presetPeriods; }
		}

		private void RemovePresetPeriodsFromPanel(IList presets) {
			if (_presetPeriodPanel != null) {
				foreach (PresetPeriodButton child in presets) {
					if (_presetPeriodPanel.Children.Contains(child)) {
						_presetPeriodPanel.Children.Remove(child);
					}
				}
			}
		}
		private void AddPresetPeriodsToPanel(IList presets) {
			if (_presetPeriodPanel != null) {
				foreach (PresetPeriodButton child in presets) {
					// A button already in the panel is skipped, because a UIElement added twice to
					// Children throws.
					if (!_presetPeriodPanel.Children.Contains(child)) {
						_presetPeriodPanel.Children.Add(child);
					}
				}
			}
		}
		#endregion
		#region Zoom

		/// <summary>
		/// Gets or sets whether when zooming, the end date of the display should remain constant. 
		/// False indicates the start date will remain constant
		/// </summary>
		public bool ZoomToEnd {
			get { return (bool)GetValue(ZoomToEndProperty); }
			set { SetValue(ZoomToEndProperty, value); }
		}
		private void Zoom(DataGroupingInterval interval, double quantity) {
			//Start/End Dates have already been explicitly set, if the StockChart is being drawn before
			//DateRange set
			if (_stockChart != null && _stockChart.StartDate > DateTime.MinValue &&
				_stockChart.EndDate < DateTime.MaxValue) {
				//NaN is treated as Max Zoom
				if (double.IsNaN(quantity)) {
					//Set full range 
					_stockChart.IsDateChangeInProgress = true;
					_stockChart.StartDate = _stockChart.MainDataSet.StartDate;
					_stockChart.EndDate = _stockChart.MainDataSet.EndDate;
					_stockChart.IsDateChangeInProgress = false;
				} else if (quantity == 0) {
					//Quantity 0 is treated as Calendar Now Button:
					//StartDate is set to beginning of current grouping interval (the current 30 minutes,
					//  or the current hour, etc,), while the EndDate is the current time, or last available 
					//  data point
					_stockChart.StartDate = DateTimeExtensions.GetGroupingDateTime(_stockChart.EndDate, interval);
				} else { 
					switch(interval){ 
					//Valid Preset Periods
						case DataGroupingInterval.Raw:
							// With ZoomToEnd the end date stays fixed and the start is moved back
							// by quantity units; otherwise the start stays fixed and the end moves
							// forward. For example, FifteenMinutes with quantity 2 and an end of
							// 10:00 gives a start of 09:30.
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddMilliseconds(-quantity);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMilliseconds(quantity);
							}
							break;
						case DataGroupingInterval.Minute:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddMinutes(-quantity);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMinutes(quantity);
							}
							break;
						case DataGroupingInterval.FiveMinutes:
							if (ZoomToEnd) {
								// The multiplier turns a count of grouping intervals into minutes;
								// 3 × FiveMinutes is 15 minutes.
								_stockChart.StartDate = _stockChart.EndDate.AddMinutes(-quantity * 5);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMinutes(quantity * 5);
							}
							break;
						case DataGroupingInterval.TenMinutes:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddMinutes(-quantity * 10);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMinutes(quantity * 10);
							}
							break;
						case DataGroupingInterval.FifteenMinutes:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddMinutes(-quantity * 15);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMinutes(quantity * 15);
							}
							break;
						case DataGroupingInterval.ThirtyMinutes:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddMinutes(-quantity * 30);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMinutes(quantity * 30);
							}
							break;
						case DataGroupingInterval.Hour:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddHours(-quantity);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddHours(quantity);
							}
							break;
						case DataGroupingInterval.TwoHours:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddHours(-quantity * 2);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddHours(quantity * 2);
							}
							break;
						case DataGroupingInterval.FourHours:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddHours(-quantity * 4);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddHours(quantity * 4);
							}
							break;
						case DataGroupingInterval.Day:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddDays(-quantity);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddDays(quantity);
							}
							break;
						case DataGroupingInterval.Week:
							if (ZoomToEnd) {
								_stockChart.StartDate = _stockChart.EndDate.AddDays(-quantity * 7);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddDays(quantity * 7);
							}
							break;
						case DataGroupingInterval.Month:
							if (ZoomToEnd) {
								// AddMonths takes an int, so a fractional quantity is truncated;
								// 1.5 months zooms by 1 month.
								_stockChart.StartDate = _stockChart.EndDate.AddMonths(-(int)quantity);
							} else {
								_stockChart.EndDate = _stockChart.StartDate.AddMonths((int)quantity);
							}
							break;
					}
				}
			}
		}

		#endregion

		#region Custom Dates
		/// <summary>
		/// Gets or sets whether or not the Custom Period section of the PeriodSelector is
		///  visible and useable
		/// </summary>
		public bool IsCustomPeriodEnabled {
			get { return (bool)GetValue(IsCustomPeriodEnabledProperty); }
			set { SetValue(IsCustomPeriodEnabledProperty, value); }
		}
		private static void IsCustomPeriodEnabledProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((PeriodSelector)(d)).CustomPeriodVisibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Gets or sets the visibility of the Custom section of the PeriodSelector
		/// </summary>
		public Visibility CustomPeriodVisibility {
			get { return (Visibility)GetValue(CustomPeriodVisibilityProperty); }
			set { SetValue(CustomPeriodVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text for the Custom Period label
		/// </summary>
		public string CustomPeriodLabelText {
			get { return (string)GetValue(CustomPeriodLabelTextProperty); }
			set { SetValue(CustomPeriodLabelTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text for the Preset Period Label
		/// </summary>
		public string PresetPeriodLabelText {
			get { return (string)GetValue(PresetPeriodLabelTextProperty); }
			set { SetValue(PresetPeriodLabelTextProperty, value); }
		}
		#endregion
		#endregion
	}
}
