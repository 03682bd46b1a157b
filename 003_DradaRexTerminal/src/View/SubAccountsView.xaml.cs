/*
 * Shows TradeManager's sub-accounts sorted by Id, plus a master-account panel that is enabled only
 * while the current account is a MasterAccount. On each AccountChanged, the view moves its
 * PropertyChanged handler to the new master account and rebinds the panel. The percent-or-lots
 * column is visible only for the two fixed-proportional allocation types, and it is rechecked
 * whenever CurrentAllocation changes. The Manage button opens the management window as a modal
 * dialog.
 */
using Xceed.Wpf.Toolkit;
using DradaRex.Core;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DradaRex.Terminal.View
{
    public partial class SubAccountsView : UserControl
    {
        MasterAccount _masterAccount;
        ListCollectionView _collectionView;

        public SubAccountsView()
        {
            InitializeComponent();

            _collectionView = new ListCollectionView(TradeManager.Instance.SubAccounts);
            _collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id", System.ComponentModel.ListSortDirection.Ascending));

            // Until the first AccountChanged, the view shows the no-master-account state.
            panelMasterAccount.IsEnabled = false;
            datagridSubAccounts.ItemsSource = _collectionView;
            columnPercentOrLots.Visibility = System.Windows.Visibility.Hidden;

            TradeManager.Instance.AccountChanged += TradeManager_AccountChanged;
        }

        void TradeManager_AccountChanged(object sender, EventArgs e)
        {

            // Выключаем подписку на события
            if (_masterAccount != null)
            {
                // Detaching keeps a master account that is no longer shown from toggling the
                // column.
                _masterAccount.PropertyChanged -= MasterAccount_PropertyChanged;
            }


            if (TradeManager.Instance.Account is MasterAccount)
            {
                // This is the only place _masterAccount is set, so after a switch to a non-master
                // account it still holds the old one, with no handler attached.
                _masterAccount = TradeManager.Instance.Account as MasterAccount;
                _masterAccount.PropertyChanged += MasterAccount_PropertyChanged;


                panelMasterAccount.IsEnabled = true;
                panelMasterAccount.DataContext = _masterAccount;
                columnPercentOrLots.Visibility = (_masterAccount.CurrentAllocation == MatAllocationType.NewTradesAtFixedProportional || _masterAccount.CurrentAllocation == MatAllocationType.AllTradesAtFixedProportional) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                panelMasterAccount.IsEnabled = false;
                panelMasterAccount.DataContext = null;
                columnPercentOrLots.Visibility = Visibility.Hidden;
            }
        }

        private void MasterAccount_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentAllocation")
            {
                // This repeats the test in TradeManager_AccountChanged, so the two must be kept
                // alike.
                columnPercentOrLots.Visibility = (_masterAccount.CurrentAllocation == MatAllocationType.NewTradesAtFixedProportional || _masterAccount.CurrentAllocation == MatAllocationType.AllTradesAtFixedProportional) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        private void comboboxAllocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void SubAccountEnable_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void buttonSaveChanges_Click(object sender, RoutedEventArgs e)
        {

        }

        private void buttonManage_Click(object sender, RoutedEventArgs e)
        {
            SubAccountsManagementWindow subAccountsManagementWindow = new SubAccountsManagementWindow()
            {
                Owner = Application.Current.MainWindow
            };
            // ShowDialog blocks until the window closes; Owner keeps the dialog above the main
            // window.
            subAccountsManagementWindow.ShowDialog();
        }
    }
}
