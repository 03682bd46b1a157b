namespace DradaRex.Terminal.Windows
{
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using DradaRex.Terminal.Controllers;

    /// <summary>
    /// Shows the brand's logo and terminal name, and the terminal's version.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            BrandConfig brand = BrandingController.CurrentBrand;
            this.Height = brand.AboutWindowHeight;
            this.imageLogo.Source = new BitmapImage(brand.LogoUri);
            this.imageLogo.Width = brand.LogoWidth;
            this.imageLogo.Height = brand.LogoHeight;
            this.imageLogo.Margin = brand.AboutLogoMargin;
            this.textblockTerminalName.Text = brand.TerminalName;
            this.textblockVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            this.textblockCopyright.Text = "Copyright © " + brand.FullName;
            this.textblockCopyright.Visibility = brand.AboutCopyrightVisibility;
        }

        public Boolean? ShowDialog(Window owner)
        {
            this.Owner = owner;
            return this.ShowDialog();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was opened with ShowDialog.
            this.DialogResult = false;
        }
    }
}
