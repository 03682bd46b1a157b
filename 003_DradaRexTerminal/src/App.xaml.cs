using System.Windows;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;

namespace DradaRex.Terminal
{
    /// <summary>
    /// The terminal's application. The generated Main makes it before anything touches
    /// BrandingController, whose static constructor would otherwise make an Application of its own.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // TradeManager keeps the dispatcher of the thread that first uses it, so it is made
            // here on the interface thread, before any window or robot thread reaches it.
            _ = TradeManager.Instance;
            // The views exist before the layout is applied and the favourites are loaded.
            _ = MainViewModel.Instance;
            MainWindow = new MainWindow();
            MainWindow.Title = BrandingController.CurrentBrand.TerminalName;
            MainWindow.Icon = BrandingController.CurrentBrand.AppIcon;
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            TradeManager.Instance.Disconnect();
            base.OnExit(e);
        }

        /// <summary>
        /// Without an owner the message box belongs to the active window.
        /// </summary>
        public static void ShowMessageBox(string message)
        {
            MessageBox.Show(message, BrandingController.CurrentBrand.TerminalName, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowMessageBox(Window owner, string message)
        {
            MessageBox.Show(owner, message, BrandingController.CurrentBrand.TerminalName, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowMessageBoxError(string message)
        {
            MessageBox.Show(message, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowMessageBoxError(Window owner, string message)
        {
            MessageBox.Show(owner, message, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
