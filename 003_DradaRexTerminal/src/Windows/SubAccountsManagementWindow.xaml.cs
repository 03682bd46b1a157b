/*
 * Lets the user edit sub-accounts and the master account's allocation options, then sends all of
 * them in one update request. The grid is bound to copies of the sub-accounts. The allocation
 * combo decides which option checkboxes are enabled and forces some of their values. The window
 * closes with a true result only when the update succeeds.
 */
using DradaRex.Core;
using DradaRex.Terminal.Model;

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DradaRex.Terminal.Windows
{
    /// <summary>
    /// Interaction logic for SubAccountsManagementWindow.xaml
    /// </summary>
    public partial class SubAccountsManagementWindow : Window
    {
        private MasterAccount _masterAccount;
        private ListCollectionView _collectionView;

        public SubAccountsManagementWindow()
        {
            InitializeComponent();

            // The grid binds to the objects Copy returns, not to the objects in TradeManager's
            // SubAccounts list.
            var copies = new System.Collections.Generic.List<SubAccount>();
            copies.AddRange(from sa in TradeManager.Instance.SubAccounts select sa.Copy());

            _collectionView = new ListCollectionView(copies);
            _collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id", System.ComponentModel.ListSortDirection.Ascending));
            datagridSubAccounts.ItemsSource = _collectionView;

            // For any other account type the combo gets no items and _masterAccount stays null.
            if (TradeManager.Instance.Account is MasterAccount)
            {
                _masterAccount = TradeManager.Instance.Account as MasterAccount;

                comboboxAllocation.ItemsSource = _masterAccount.AvailableAllocations;
                comboboxAllocation.SelectedItem = _masterAccount.CurrentAllocation;
                checkboxPreciseMode.IsChecked = _masterAccount.PreciseMode;
                checkboxEnforceFullAllocation.IsChecked = _masterAccount.EnforceFullAllocation;
                checkboxProhibitSubAccountClosePositions.IsChecked = _masterAccount.ProhibitSubAccountClosePositions;
            }
        }

        private void comboboxAllocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MatAllocationType type = (MatAllocationType)comboboxAllocation.SelectedItem;

            // The percent-or-lots column shows only for LotsManual, PercentageManual and
            // EqualLots; Hidden keeps the column's layout space.
            columnPercentOrLots.Visibility = type == MatAllocationType.LotsManual || type == MatAllocationType.PercentageManual || type == MatAllocationType.EqualLots ?
                Visibility.Visible : Visibility.Hidden;

            // Example: WinLossRatio disables and unchecks precise mode and enforce-full-allocation
            // but leaves prohibit-close editable. OpenedProfitsRatio disables all three, unchecks
            // the first two and checks prohibit-close.
            checkboxPreciseMode.IsEnabled = type != MatAllocationType.WinLossRatio && type != MatAllocationType.PercentageManual && type != MatAllocationType.OpenedProfitsRatio;
            // The seven types listed here are the same seven that the branch below unchecks, so a
            // disabled enforce checkbox is never left checked.
            checkboxEnforceFullAllocation.IsEnabled = type != MatAllocationType.WinLossRatio && type != MatAllocationType.PercentageManual && type != MatAllocationType.LotsManual
                && type != MatAllocationType.Equity && type != MatAllocationType.ClosedProfitsRatio && type != MatAllocationType.EqualLots && type != MatAllocationType.OpenedProfitsRatio;

            checkboxProhibitSubAccountClosePositions.IsEnabled = type != MatAllocationType.OpenedProfitsRatio;

            // Disabled checkboxes are forced to a fixed value because saving reads IsChecked
            // whatever IsEnabled is.
            if (type == MatAllocationType.WinLossRatio || type == MatAllocationType.PercentageManual || type == MatAllocationType.OpenedProfitsRatio)
            {
                checkboxPreciseMode.IsChecked = false;
            }

            if (type == MatAllocationType.WinLossRatio || type == MatAllocationType.PercentageManual || type == MatAllocationType.LotsManual
                || type == MatAllocationType.Equity || type == MatAllocationType.EqualLots || type == MatAllocationType.ClosedProfitsRatio || type == MatAllocationType.OpenedProfitsRatio)
            {
                checkboxEnforceFullAllocation.IsChecked = false;
            }

            if (type == MatAllocationType.OpenedProfitsRatio)
            {
                checkboxProhibitSubAccountClosePositions.IsChecked = true;
            }
        }

        private void buttonSaveChanges_Click(object sender, RoutedEventArgs e)
        {
            MatAllocationType type = (MatAllocationType)comboboxAllocation.SelectedItem;
            // Reads SourceCollection, the list of copies, so every sub-account is sent in list
            // order rather than the grid's Id order.
            MatSubAccountUpdateInfo[] updateInfo = (from SubAccount sa in _collectionView.SourceCollection
                                                    select new MatSubAccountUpdateInfo(sa.Id, sa.Enabled, sa.PercentOrLots)).ToArray();

            // Blocks a second request while this one is pending; it is re-enabled only on failure.
            buttonSaveChanges.IsEnabled = false;
            // A checkbox whose IsChecked is false or null is sent as false.
            TradeManager.Instance.RequestUpdateMatMasterAccount(updateInfo, type, checkboxPreciseMode.IsChecked == true, checkboxEnforceFullAllocation.IsChecked == true,
                checkboxProhibitSubAccountClosePositions.IsChecked == true, (ErrorEventArgs error) =>
            {
                if (error == null)
                {
                    App.ShowMessageBox(Localization.Strings.MSG_MasterAccountUpdated);
                    // Setting DialogResult closes the window and returns true to the caller.
                    DialogResult = true;
                }
                else
                {
                    App.ShowMessageBoxError(string.Format(Localization.Strings.MSG_MasterAccountUpdateFailed, error.Message));
                    buttonSaveChanges.IsEnabled = true;
                }
            });
        }
    }
}
