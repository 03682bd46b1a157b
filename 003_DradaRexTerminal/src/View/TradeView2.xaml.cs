using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Settings;

namespace DradaRex.Terminal.View
{
	public partial class TradeView2 : UserControl, IComparer
	{
		System.Windows.Data.ListCollectionView _collectionView;


		public TradeView2()
		{
			InitializeComponent();

            _collectionView = new System.Windows.Data.ListCollectionView(TradeManager.Instance.TradeItems);
			_collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id", System.ComponentModel.ListSortDirection.Descending));
			_collectionView.Filter = FilterPositions;
			// The view itself is the comparer, which places sub-positions after the other items and
			// keeps the newest Id first within each kind; it replaces the sort description above.
			_collectionView.CustomSort = this;

			treeViewTrades.ItemsSource = _collectionView;

			TradeManager.Instance.AccountChanged += TradeManager_AccountChanged;
		}

		private void TradeManager_AccountChanged(object sender, EventArgs e)
		{
		}


		bool FilterPositions(object tradeItem)
		{
			// Only positions and pending orders are listed; any other trade item is hidden.
			if (tradeItem is Position)
			{
				return true;
			}
			else if (tradeItem is PendingOrder)
			{
				return true;
			}

			return false;
		}




		public TradeItem SelectedTradeItem
		{
			get
			{
				return treeViewTrades.SelectedItem as TradeItem;
			}
		}


		private void treeViewTradesItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// A double-click on the scroll area does not open the order editor.
			if (e.OriginalSource is ScrollViewer) return;
			
			TradeCommands.EditOrder.Execute(null, null);
			e.Handled = true;
		}
		
		private void buttonExpandSubPosition_Click(object sender, RoutedEventArgs e)
		{
			// Tag carries the row's bound item. The expand state is stored on the Position itself.
			var position = (sender as ToggleButton).Tag as Position;
			position.IsExpanded = (sender as ToggleButton).IsChecked.Value;
		}
		
		/// <summary>
		/// Sub-positions sort after everything else, and items of the same kind go by Id descending.
		/// Example: (Position, SubPosition) gives -1 and (SubPosition, Position) gives 1.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (y is SubPosition)
			{
				if (x is SubPosition)
					return ((TradeItem)y).Id.CompareTo(((TradeItem)x).Id);
				else
					return -1;
			}
			else
			{
				if (x is SubPosition)
					return 1;
				else
					return ((TradeItem)y).Id.CompareTo(((TradeItem)x).Id);
			}
		}
	}
}
