/*
 * Holds the single brand configuration and a table that maps server names to addresses, both built
 * once by the static constructor on first use of the class. CurrentBrand exposes the configuration
 * read-only to callers, and GetServerAddress resolves a server name through the table.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DradaRex.Terminal.Controllers
{
    static class BrandingController
    {
        private static Dictionary<string, string> _customServerNames;

        static BrandingController()
        {
            // Creating an Application registers the pack URI scheme, which the pack URI for
            // AppIcon below needs in order to parse when no WPF application exists yet.
            if (!UriParser.IsKnownScheme("pack") && Application.Current == null)
                new Application();

            _customServerNames = new Dictionary<string, string>();
            _customServerNames.Add("SELVINIA-Demo", "server.broker.example:4522");

            // If the icon resource cannot be loaded, the exception surfaces as a
            // TypeInitializationException and the class stays unusable for the rest of the
            // process.
            CurrentBrand = new BrandConfig() 
            { 
                ShortName = "BELRADOR",
                FullName = "GalneTor", 
                ServersList = "SELVINIA-Demo",
                CanCreateMatDemo = true,
                CanCreateDemo = true,
                ShowFavorites = true,
                ShowTradeRobots = true,
                ShowTradeRobotsDev = false,
                ShowBinaryOptions = true,
                ShowForexPanels = true,
                ShowMatPanels = true,
                ShowMatExtraAccountSettings = false,
                AppIcon = BitmapFrame.Create(new Uri("pack://application:,,,/SELVINIA.Terminal;component/Resources/App.ico", UriKind.RelativeOrAbsolute)),
	            LogoUri = new Uri("/SELVINIA.Terminal;component/Resources/GalneTor.png", UriKind.Relative),
	            LogoWidth = 230,
                LogoHeight = 170,
                LoginLogoMargin = new Thickness(0, 0, 0, 0),
                AboutLogoMargin = new Thickness(0, 0, 0, 0),
                AboutCopyrightVisibility = Visibility.Visible,
                AboutWindowHeight = 320
            };
        }

        public static BrandConfig CurrentBrand { get; private set; }

        /// <summary>
        /// Returns null for an unknown name. The lookup is case-sensitive, and a null name throws
        /// from ContainsKey.
        /// </summary>
        public static string GetServerAddress(string name)
        {
            if (_customServerNames.ContainsKey(name))
            {
                return _customServerNames[name];
            }
            return null;
        }
    }
}
