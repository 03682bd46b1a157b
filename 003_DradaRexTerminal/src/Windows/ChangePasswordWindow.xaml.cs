/*
 * Sends the old and new password to TradeManager, tells the user when the change succeeded, and
 * closes with true. Only the new password is checked before sending; the old one goes out as
 * entered, even when empty. An error is shown and the window stays open for another try.
 */
namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Windows;
    using DradaRex.Core;
    using DradaRex.Terminal.Localization;

    /// <summary>
    /// Changes the trading password of the logged-in account.
    /// </summary>
    public partial class ChangePasswordWindow : Window
    {
        public ChangePasswordWindow()
        {
            InitializeComponent();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // A new password of only spaces counts as missing and is refused with a message.
            if (String.IsNullOrWhiteSpace(this.passboxNewPassword.Password))
            {
                MessageBox.Show(this, Strings.LOGIN_EnterPassword, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Disabled until the answer comes, so a second request cannot be sent meanwhile.
            this.buttonOk.IsEnabled = false;
            TradeManager.Instance.RequestChangePassword(this.passboxOldPassword.Password, this.passboxNewPassword.Password, (ErrorEventArgs error) =>
            {
                // The answer may arrive after the window has closed, and is then ignored.
                if (!this.IsLoaded)
                    return;

                if (error == null)
                {
                    MessageBox.Show(this, Strings.MSG_PasswordChangedSuccessfully, this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                    this.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(this, error.Message, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    this.buttonOk.IsEnabled = true;
                }
            });
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
