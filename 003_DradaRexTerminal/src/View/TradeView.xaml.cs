/*
 * Shows TradeManager's positions and pending orders, highest Id first, and decides which item the
 * edit command acts on. A left double-click in a nested sub-position list stores that sub-position
 * and sets a flag. The row handler, reached by the same double-click, keeps the stored
 * sub-position only when the flag is set, then runs EditOrder, which reads SelectedTradeItem.
 * Sub-position columns are shown only for a MasterAccount, and a toggle button expands a
 * position's sub-positions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
    /// <summary>
    /// Interaction logic for TradeView.xaml
    /// </summary>
    public partial class TradeView : UserControl
    {
        /// <summary>
        /// Set by a sub-position double-click and reset by the next row double-click, telling that
        /// handler to keep _selectedSubPosition.
        /// </summary>
        private bool _isListViewSubPositionsClick = false;
        private ListCollectionView _collectionView;
        private TradeItem _selectedSubPosition;

        public TradeView()
        {
            InitializeComponent();

            _collectionView = new ListCollectionView(TradeManager.Instance.TradeItems);
            _collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id", System.ComponentModel.ListSortDirection.Descending));
            // Only Position and PendingOrder items pass; any other item in TradeItems is hidden.
            _collectionView.Filter = FilterPositions;

            datagridTrades.ItemsSource = _collectionView;

            TradeManager.Instance.AccountChanged += TradeManager_AccountChanged;
        }

        void TradeManager_AccountChanged(object sender, EventArgs e)
        {
            columnExpandSubPosition.Visibility = TradeManager.Instance.Account is MasterAccount ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            columnSubPosition.Visibility       = columnExpandSubPosition.Visibility;
        }

        private bool FilterPositions(object tradeItem)
        {
            if (tradeItem is Position) return true;
            if (tradeItem is PendingOrder) return true;
            return false;
        }

        /// <summary>
        /// A double-clicked sub-position takes priority over the selected row, so edits aim at it,
        /// until another row is selected.
        /// </summary>
        public TradeItem SelectedTradeItem
        {
            get { return _selectedSubPosition ?? datagridTrades.SelectedItem as TradeItem; }
        }

        /// <summary>
        /// Selection changes of the sub-position lists bubble up here too; only the grid's own
        /// row selection drops the double-clicked sub-position.
        /// </summary>
        private void datagridTrades_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == datagridTrades)
                _selectedSubPosition = null;
        }

        private void datagridTradesRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // A plain row double-click clears any stored sub-position, so the row itself is
                // edited. After a sub-position double-click, only the flag is reset, so EditOrder
                // reaches the sub-position through SelectedTradeItem.
                if (!_isListViewSubPositionsClick)
                {
                    _selectedSubPosition = null;
                }
                else
                {
                    _isListViewSubPositionsClick = false;
                }

                TradeCommands.EditOrder.Execute(null, null);
                e.Handled = true;
            }
        }

        private void listviewSubPositions_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                ListView listView = sender as ListView;
                // If the click hit no item, SelectedItem is null and SelectedTradeItem falls back
                // to the grid's row.
                _selectedSubPosition = listView.SelectedItem as TradeItem;
                _isListViewSubPositionsClick = true;
                e.Handled = true;
            }
        }

        private void buttonExpandSubPosition_Click(object sender, RoutedEventArgs e)
        {
            // The toggle's Tag carries its Position. IsChecked is read with .Value, so the toggle
            // must stay two-state.
            Position position = (sender as System.Windows.Controls.Primitives.ToggleButton).Tag as Position;
            if (position != null)
                position.IsExpanded = (sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked.Value;
        }
    }
}
