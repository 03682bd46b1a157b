/*
 * Shows TradeManager's history operations in a grid through a ListCollectionView sorted on Time
 * descending, so the newest operation is on top.
 */
using DradaRex.Terminal.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DradaRex.Terminal.View
{    
    public partial class TradeHistoryView : UserControl
    {
        private ListCollectionView _collectionView;

        public TradeHistoryView()
        {
            InitializeComponent();            

            _collectionView = new ListCollectionView(TradeManager.Instance.HistoryOperations);
            _collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Time", System.ComponentModel.ListSortDirection.Descending));

            datagridHistory.ItemsSource = _collectionView;            
        }
    }
}
