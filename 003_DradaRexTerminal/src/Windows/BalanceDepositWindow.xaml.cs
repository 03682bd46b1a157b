/*
 * Lets the user deposit funds into the current trading account. If the account has a payment
 * address, the window shows that address and a QR image fetched for it. Otherwise it keeps the URL
 * form. There the Deposit button fills the server's deposit URL template and opens it in the
 * default browser. All account and server data is read from the TradeManager singleton when the
 * window is built and again on each click.
 */
namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using DradaRex.Terminal.Model;

    public partial class BalanceDepositWindow : Window
    {
        public BalanceDepositWindow()
        {
            const Decimal defaultMinimumDepositAmount = 100M;

            InitializeComponent();

            Account account = TradeManager.Instance.Account;
            if (account != null)
            {
                // The amount starts at 100. The display uses the account's precision: with a
                // CurrencyPrecision of 2 the format is "N2", so the box shows 100.00.
                this.updownAmount.Value = defaultMinimumDepositAmount;
                this.updownAmount.FormatString = "N" + account.CurrencyPrecision;

                // With no payment address, the URL-based deposit grid from the XAML stays visible.
                if (!String.IsNullOrEmpty(account.PaymentAddress))
                {
                    this.gridDepositByUrl.Visibility = Visibility.Collapsed;
                    this.gridDepositByPaymentAddress.Visibility = Visibility.Visible;
                    this.textboxPaymentAddress.Text = account.PaymentAddress;
                    // This is an async void call, so the constructor returns before the image
                    // arrives. imageQR stays empty until the download completes.
                    DrawQRImage(account.PaymentAddress);
                }
            }
        }

        async private void DrawQRImage(string paymentAddress)
        {
            // Any failure in building the URI, downloading or decoding the image is caught here.
            // It only leaves imageQR blank and does not close the window.
            try
            {
                // The address is sent as a bitcoin: URI in the chart request, so the returned QR
                // image encodes that URI.
                Uri uri = new Uri("https://chart.googleapis.com/chart?chs=150x150&cht=qr&chl=bitcoin:" + paymentAddress, UriKind.Absolute);

                using (WebClient webClient = new WebClient())
                {
                    byte[] data = await webClient.DownloadDataTaskAsync(uri);

                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad makes the bitmap read the whole MemoryStream during EndInit, so the
                    // image does not depend on the stream afterwards.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = new System.IO.MemoryStream(data);
                    image.EndInit();

                    this.imageQR.Source = image;
                }
            }
            catch
            {
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void buttonBuyBitcoins_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://cex.io/r/0/REFERRAL_ID/0/"));
        }

        private void buttonDeposit_Click(object sender, RoutedEventArgs e)
        {
            Account account = TradeManager.Instance.Account;
            String url = TradeManager.Instance.CurrentServer?.UrlDeposit;
            // Without an account or a deposit URL for the current server, the click does nothing.
            if (account != null && url != null)
            {
                // Each placeholder in the template is replaced by a value. For example, a template
                // ending "?id=@accountId&sum=@amount" with account Id 42 and amount 100 becomes
                // "?id=42&sum=100". The description is percent-escaped, and a null description
                // becomes empty. A null amount is written as 0, always with a '.' separator.
                url = url.Replace("@accountId", account.Id.ToString())
                         .Replace("@accountName", Uri.EscapeDataString(account.Description ?? String.Empty))
                         .Replace("@amount", this.updownAmount.Value.GetValueOrDefault().ToString(CultureInfo.InvariantCulture));
                Process.Start(new ProcessStartInfo(url));
            }
        }
    }
}
