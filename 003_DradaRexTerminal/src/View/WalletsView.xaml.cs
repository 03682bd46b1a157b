/*
 * Mirrors the current trading account's wallets into a grid. The view listens for account changes
 * on the trade manager and moves its PropertyChanged subscription from the old account to the new
 * one. It reloads the list whenever the account's Wallets property changes, and empties the grid
 * when there is no account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using DradaRex.Terminal.Model;
using DradaRex.Core;

namespace DradaRex.Terminal.View
{
    /// <summary>
    /// Interaction logic for WalletsView.xaml
    /// </summary>
    public partial class WalletsView : UserControl
    {
        private readonly ObservableCollection<WalletInfo> _wallets;
        private Account _account;

        public WalletsView()
        {
            InitializeComponent();
            _wallets = new ObservableCollection<WalletInfo>();
            datagridWallets.ItemsSource = _wallets;

            // Subscribed in the constructor rather than on Loaded, so account changes are followed
            // even while the view is not shown.
            TradeManager.Instance.AccountChanged += TradeManager_AccountChanged;
        }

        public WalletInfo SelectedWallet
        {
            get { return datagridWallets.SelectedItem as WalletInfo; }
            set { datagridWallets.SelectedItem = value; }
        }
	
        private void TradeManager_AccountChanged(object sender, EventArgs e)
        {
            if (_account != null)
            {
                _account.PropertyChanged -= Account_PropertyChanged;
            }
            if (TradeManager.Instance.Account != null)
            {
                _account = TradeManager.Instance.Account;
                _account.PropertyChanged += Account_PropertyChanged;
                UpdateWallets();
            }
            else
            {
                _wallets.Clear();
            }
        }

        private void Account_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Wallets")
            {
                UpdateWallets();
            }
        }

        /// <summary>
        /// Rebuilds the grid in full on every call; a null wallet list leaves it empty.
        /// </summary>
        private void UpdateWallets()
        {
            if (_account.Wallets != null)
            {
                _wallets.Clear();
                Utils.AddRange(_wallets, TradeManager.Instance.Account.Wallets);
            }
            else
                _wallets.Clear();
        }
    }

}
