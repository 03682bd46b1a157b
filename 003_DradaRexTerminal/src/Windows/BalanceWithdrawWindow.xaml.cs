/*
 * Sends an amount and an address to TradeManager as a balance operation, and closes with true once
 * the answer carries no error. The withdraw button stays disabled while the request is pending. An
 * error is shown and leaves the window open for another try.
 */
namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Windows;
    using DradaRex.Core;
    using DradaRex.Terminal.Localization;
    using DradaRex.Terminal.Model;

    /// <summary>
    /// Sends an amount of the account's balance to an address, the counterpart of the deposit
    /// window's payment address.
    /// </summary>
    public partial class BalanceWithdrawWindow : Window
    {
        public BalanceWithdrawWindow()
        {
            InitializeComponent();

            Account account = TradeManager.Instance.Account;
            if (account != null)
            {
                // The spinner shows as many decimals as the account currency uses, so precision 2
                // gives "N2" and 1234.5 shows as 1,234.50. With no account, the control keeps its
                // default format.
                this.updownAmount.FormatString = "N" + account.CurrencyPrecision;
            }
        }

        private void buttonWithdraw_Click(object sender, RoutedEventArgs e)
        {
            // An empty spinner counts as zero. Like a negative amount or a blank address, it sends
            // nothing.
            Decimal amount = this.updownAmount.Value.GetValueOrDefault();
            if (amount <= 0 || String.IsNullOrWhiteSpace(this.textboxAddress.Text))
                return;

            this.buttonWithdraw.IsEnabled = false;
            TradeManager.Instance.RequestBalanceOperation(amount, this.textboxAddress.Text.Trim(), (ErrorEventArgs error) =>
            {
                // The answer may arrive after the window has closed. It is then dropped instead of
                // touching the window.
                if (!this.IsLoaded)
                    return;

                if (error == null)
                {
                    this.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(this, error.Message, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    this.buttonWithdraw.IsEnabled = true;
                }
            });
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
