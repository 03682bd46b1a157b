/*
 * Carries the branding and feature-switch settings that the terminal's UI reads: text names,
 * demo-group names, show/hide flags, and the logo, icon and window sizing values. The constructor
 * fills in a few defaults. Every other property stays at its type default (null, false, zero or an
 * empty Thickness) until an object initializer sets it, as BrandingController does.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DradaRex.Terminal.Controllers
{
    class BrandConfig
    {
        /// <summary>
        /// Object initializers run after this constructor, so they override these values. For
        /// example, BrandingController replaces the AboutWindowHeight of 310 with 320 but keeps
        /// this TerminalName.
        /// </summary>
        public BrandConfig()
        {
            this.TerminalName = "SELVINIA Trade Terminal";
            this.DefaultLayoutResourceName = "SELVINIA_default_layout.xml";
            this.LoginPoweredByVisibility = Visibility.Visible;
            this.AboutWindowHeight = 310;
            this.AboutCopyrightVisibility = Visibility.Visible;
        }

        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string TerminalName { get; set; }
        public string ServersList { get; set; }
        public string DefaultLayoutResourceName { get; set; }
        public string CreateDemoGroup { get; set; }
        public string CreateMasterDemoGroup { get; set; }
        public string CreateSubsDemoGroup { get; set; }

        public bool CanCreateMatDemo { get; set; }
        public bool CanCreateDemo { get; set; }

        public bool ShowFavorites { get; set; }
        public bool ShowTradeRobots { get; set; }
        public bool ShowTradeRobotsDev { get; set; }
        
        public bool ShowBinaryOptions { get; set; }
        public bool ShowForexPanels { get; set; }
        public bool ShowMatPanels { get; set; }
        public bool ShowMatExtraAccountSettings { get; set; }

        
        public BitmapFrame AppIcon { get; set; }
        public Uri LogoUri { get; set; }
        public double LogoWidth { get; set; }
        public double LogoHeight { get; set; }
        public Thickness LoginLogoMargin { get; set; }
        public Visibility LoginPoweredByVisibility { get; set; }
        public double AboutWindowHeight { get; set; }
        public Thickness AboutLogoMargin { get; set; }
        public Visibility AboutCopyrightVisibility { get; set; }
    }
}
