/*
 * Shows only the BinaryPosition items from TradeManager's shared TradeItems list in the trade
 * grid, highest Id first, and exposes the selected row as a BinaryPosition. A row double-click
 * runs the EditOrder command with no parameter and no target.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
	/// <summary>
	/// Interaction logic for BinaryPositionsView.xaml
	/// </summary>
	public partial class BinaryPositionsView : UserControl
	{
		private ListCollectionView _collectionView;

		public BinaryPositionsView()
		{
			InitializeComponent();

			_collectionView = new ListCollectionView(TradeManager.Instance.TradeItems);
			_collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id", System.ComponentModel.ListSortDirection.Descending));
			_collectionView.Filter = FilterPositions;
			datagridTrades.ItemsSource = _collectionView;
		}

		private bool FilterPositions(object tradeItem)
		{
			if (tradeItem is BinaryPosition)
				return true;
			return false;
		}

		public BinaryPosition SelectedBinaryPosition
		{
			get
			{
				// Null when nothing is selected or the selected item is not a BinaryPosition.
				return datagridTrades.SelectedItem as BinaryPosition;
			}
		}

		private void datagridTradesRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			TradeCommands.EditOrder.Execute(null, null);
		}
	}
}
