/*
 * A templated control with a combo box for choosing the main data set and a list box for
 * comparison data sets, both filled from collections on the owning StockChart. When the template
 * is applied, it finds both named parts, binds their item sources to the chart's collections, and
 * binds its own MainDataSet two-way to the chart's MainDataSet. A pick in the combo box therefore
 * reaches the chart, and a change on the chart reselects the matching wrapper. StockChart has to
 * be assigned before the template is applied, or BindDataSets skips all binding. Whether each
 * selector is visible follows the item counts of those collections.
 */
using System.Windows.Controls;
using System.Windows;
using AlvaTro.Windows.Stock.Util;
using AlvaTro.Windows.Stock.Data;
using System.Collections.Specialized;
using System.Windows.Data;


namespace AlvaTro.Windows.Stock.Primitives
{
	public class DataSetSelector : Control
	{
		/// <summary>
		/// Template parts, null until OnApplyTemplate has run.
		/// </summary>
		private ComboBox _mainDataSetSelector;
		private ListBox _comparisonDataSetSelector;
		private StockChart _stockChart;

		#region Dependency Properties

		/// <summary>
		/// Two-way bound to the chart's MainDataSet in BindDataSets, and
		/// MainDataSetProperty_Changed pushes each new value into the combo box selection.
		/// </summary>
		public static readonly DependencyProperty MainDataSetProperty = DependencyProperty.Register(
			"MainDataSet",
			typeof( DataSet ),
			typeof( DataSetSelector ),
			new PropertyMetadata( null, MainDataSetProperty_Changed ) );

		public static readonly DependencyProperty MainDataSetSelectorTitleProperty = DependencyProperty.Register(
			"MainDataSetSelectorTitle",
			typeof(string),
			typeof(DataSetSelector),
			new PropertyMetadata(null, Util.ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual));

		public static readonly DependencyProperty ComparisonDataSetSelectorTitleProperty = DependencyProperty.Register(
			"ComparisonDataSetSelectorTitle",
			typeof( string ),
			typeof( DataSetSelector ),
			new PropertyMetadata( null, Util.ElementInvalidator.PropertyChanged_InvalidateMeasureArrangeVisual ) );


		#endregion

		#region Init

		/// <summary>
		/// Overrides the default Width for this type, so an instance with no Width of its own is
		/// 180 wide.
		/// </summary>
		static DataSetSelector()
		{
			FrameworkPropertyMetadata widthMetadata = new FrameworkPropertyMetadata();
			widthMetadata.DefaultValue = 180.0;
			WidthProperty.OverrideMetadata(typeof( DataSetSelector ), widthMetadata);
		}

		public DataSetSelector()
		{
			// Makes the control use the default style and template keyed on its own type.
			DefaultStyleKey = typeof( DataSetSelector );
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The template has to supply both parts under these names and with these types.
			_mainDataSetSelector = (ComboBox)TreeHelper.TemplateFindName("PART_MainDataSetSelector", this);
			_comparisonDataSetSelector = (ListBox)TreeHelper.TemplateFindName("PART_ComparisonDataSetSelector", this);

			// A user selection in the combo box updates MainDataSet, which the two-way binding
			// then carries to the chart.
			_mainDataSetSelector.SelectionChanged += new SelectionChangedEventHandler(_mainDataSetSelector_SelectionChanged);

			// Binding comes first because SetVisibilities reads the chart's collections and the
			// parts found above.
			BindDataSets();
			SetVisibilities();
		}

		/// <summary>
		/// Items are DataSetWrapper instances. Only the first added item is used, and a selection
		/// that only removes items leaves MainDataSet unchanged.
		/// </summary>
		void _mainDataSetSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems != null && e.AddedItems.Count > 0)
				MainDataSet = ((DataSetWrapper)e.AddedItems[0]).DataSet;
		}

		internal StockChart StockChart
		{
			get { return _stockChart; }
			set { _stockChart = value; }
		}
		#endregion

		#region Standard dependency properties

		public DataSet MainDataSet
		{
			get { return (DataSet)GetValue( MainDataSetProperty ); }
			set { SetValue( MainDataSetProperty, value ); }
		}

		/// <summary>
		/// Selects the wrapper whose DataSet is the same reference as the new value. A null value,
		/// or one with no matching wrapper, leaves the current selection as it is.
		/// </summary>
		private static void MainDataSetProperty_Changed(
			DependencyObject d,
			DependencyPropertyChangedEventArgs e )
		{
			DataSetSelector uc = (DataSetSelector)d;

			DataSet ds = e.NewValue as DataSet;
			// Before the template is applied there is no combo box yet to sync.
			if( ds != null && uc._mainDataSetSelector != null )
			{
				foreach( DataSetWrapper wrapper in uc._mainDataSetSelector.Items )
				{
					if( wrapper.DataSet == ds )
					{
						// Setting SelectedItem raises the SelectionChanged handler, which assigns
						// this same DataSet to MainDataSet again.
						uc._mainDataSetSelector.SelectedItem = wrapper;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Can run again when the template is reapplied. Both item sources are the chart's live
		/// collections, so additions and removals show up without rebinding.
		/// </summary>
		private void BindDataSets()
		{
			if ( this.StockChart == null )
				return;

			if( _mainDataSetSelector != null )
			{
				_mainDataSetSelector.DataContext = this;

				Binding b = new Binding();
				b.Source = _stockChart._mainSelectorDataSets;
				_mainDataSetSelector.SetBinding( ComboBox.ItemsSourceProperty, b );

				// Removed first, so the template being applied again does not subscribe twice.
				_stockChart._mainSelectorDataSets.CollectionChanged -= new NotifyCollectionChangedEventHandler( _mainSelectorDataSets_CollectionChanged );
				_stockChart._mainSelectorDataSets.CollectionChanged += new NotifyCollectionChangedEventHandler( _mainSelectorDataSets_CollectionChanged );

				// Changes on the chart reach this control and, through
				// MainDataSetProperty_Changed, the combo box. Changes made here reach the chart.
				Binding mainDataSetBinding = new Binding();
				mainDataSetBinding.Source = _stockChart;
				mainDataSetBinding.Mode = BindingMode.TwoWay;
				mainDataSetBinding.Path = new PropertyPath( "MainDataSet" );
				this.SetBinding( MainDataSetProperty, mainDataSetBinding );
			}

			if( _comparisonDataSetSelector != null )
			{
				_comparisonDataSetSelector.DataContext = this;

				Binding b = new Binding();
				b.Source = _stockChart._comparisonSelectorDataSets;
				_comparisonDataSetSelector.SetBinding( ListBox.ItemsSourceProperty, b );

				// The same unsubscribe-then-subscribe step as for the main collection, so each
				// handler is attached once.
				_stockChart._comparisonSelectorDataSets.CollectionChanged -= new NotifyCollectionChangedEventHandler( _comparisonSelectorDataSets_CollectionChanged );
				_stockChart._comparisonSelectorDataSets.CollectionChanged += new NotifyCollectionChangedEventHandler( _comparisonSelectorDataSets_CollectionChanged );
			}
		}

		void _comparisonSelectorDataSets_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			SetVisibilities();
		}

		void _mainSelectorDataSets_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			SetVisibilities();
		}

		/// <summary>
		/// The main selector shows only when there is more than one main data set to choose from.
		/// The comparison list shows as soon as it holds one item. For example, counts of 1 and 0
		/// collapse both.
		/// </summary>
		private void SetVisibilities()
		{
			if (_stockChart._mainSelectorDataSets.Count > 1)
				_mainDataSetSelector.Visibility = Visibility.Visible;
			else
				_mainDataSetSelector.Visibility = Visibility.Collapsed;

			if (_stockChart._comparisonSelectorDataSets.Count > 0)
				_comparisonDataSetSelector.Visibility = Visibility.Visible;
			else
				_comparisonDataSetSelector.Visibility = Visibility.Collapsed;
		}

		public string MainDataSetSelectorTitle
		{
			get { return (string)GetValue(MainDataSetSelectorTitleProperty); }
			set { SetValue(MainDataSetSelectorTitleProperty, value); }
		}

		public string ComparisonDataSetSelectorTitle
		{
			get { return (string)GetValue( ComparisonDataSetSelectorTitleProperty ); }
			set { SetValue( ComparisonDataSetSelectorTitleProperty, value ); }
		}		

		#endregion		
	}
}
