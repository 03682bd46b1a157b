/*
 * Hosts the terminal's main window: a dockable layout whose panes are filled by ContentId with
 * shared views from MainViewModel or with chart views from ChartsController. The constructor
 * restores the saved size and state. On Loaded it restores charts, layout, settings and favorites,
 * starts the news and robot controllers, and then queues login or demo account creation. On
 * closing it stores the layout XML, charts, bounds and state through ConfigurationController,
 * saves favorites and stops the robots. Pane titles are set again whenever the UI culture changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.View;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace DradaRex.Terminal
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MainWindow()
		{
			// The size defaults are set before RestoreWindow so that saved bounds replace them;
			// with nothing saved the window opens maximized, and 900 by 600 is the size it returns
			// to when un-maximized.
			InitializeComponent();
            Width = 900;
            MinWidth = 800;
            Height = 600;
            MinHeight = 600;
            RestoreWindow();
			this.Loaded += MainWindow_Loaded;
            TradeManager.Instance.UICultureChanged += TradeManager_UICultureChanged;
            TradeManager.Instance.ConnectionStateChanged += TradeManager_ConnectionStateChanged;
		}

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Charts are deserialized before the layout because ApplyLayout looks up each "chart:"
            // document through ChartsController.FindViewModel; in the other order those documents
            // would find no view model and get no content.
            LoadCharts();
            LoadLayout();
            LoadSettings();
            LoadFavorites();
            Controllers.NewsController.Instance.Start();
            Controllers.TradeRobotsController.Instance.Start();
            // Queued on the dispatcher so that login or demo account creation starts only after
            // this handler has finished. The window is the target, so the commands reach their
            // bindings on it even before it has keyboard focus.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ConfigurationController.Instance.LoginSaved)
                    TradeCommands.Login.Execute(null, this);
                else
                    TradeCommands.CreateDemoAccount.Execute(null, this);
            }));
        }

        private void TradeManager_UICultureChanged(object sender, EventArgs e)
        {
            // ToList copies the descendants before the loop runs. These ContentIds match the ones
            // ApplyLayout fills, and an anchorable with any other ID keeps its current title.
            foreach (var anchorable in dockingManager.Layout.Descendents().OfType<LayoutAnchorable>().ToList())
            {
                switch (anchorable.ContentId)
                {
                    case "view:Symbols":
                        anchorable.Title = Localization.Strings.PANE_Symbols;
                        break;
                    case "view:BOSymbols":
                        anchorable.Title = Localization.Strings.PANE_BinaryOptions;
                        break;
                    case "view:Favorites":
                        anchorable.Title = Localization.Strings.PANE_Favorites;
                        break;
                    case "view:TickChart":
                        anchorable.Title = Localization.Strings.PANE_TickChart;
                        break;
                    case "view:Trade":
                        anchorable.Title = Localization.Strings.PANE_Trade;
                        break;
                    case "view:BOPositions":
                        anchorable.Title = Localization.Strings.PANE_BOPositions;
                        break;
                    case "view:SubAccounts":
                        anchorable.Title = Localization.Strings.PANE_SubAccounts;
                        break;
                    case "view:TradeHistory":
                        anchorable.Title = Localization.Strings.PANE_TradeHistory;
                        break;
                    case "view:MatLog":
                        anchorable.Title = Localization.Strings.PANE_MatLog;
                        break;
                    case "view:News":
                        anchorable.Title = Localization.Strings.PANE_News;
                        break;
                    case "view:TradeRobots":
                        anchorable.Title = Localization.Strings.PANE_TradeRobots;
                        break;
                    case "view:TradeRobotsLog":
                        anchorable.Title = Localization.Strings.PANE_TradeRobotsLog;
                        break;
                }
            }
        }

        /// <summary>
        /// The status bar names the server while connected; a failed or dropped connection shows
        /// as disconnected.
        /// </summary>
        private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Clearing first keeps a single status entry, which each state change replaces.
            statusBar.Items.Clear();
            statusBar.Items.Add(e.State == ConnectionState.Connected
                ? Localization.Strings.GEN_Connected + ": " + TradeManager.Instance.CurrentServer.Name
                : Localization.Strings.GEN_Disconnected);
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            var toolBar = sender as ToolBar;
            // Collapses the template's overflow part so the toolbar shows no overflow toggle; a
            // template without a part of that name is left unchanged.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
 	        base.OnClosing(e);
            // The layout is stored as an XML string under "layout", and LoadLayout reads it back
            // on the next start.
            var layoutSerializer = new XmlLayoutSerializer(dockingManager);
            var sb = new StringBuilder();
            using (var w = new StringWriter(sb))
                layoutSerializer.Serialize(w);
            ConfigurationController.Instance.SetValue("layout", sb.ToString());
            ConfigurationController.Instance.SetValue("charts", ChartsController.Instance.Serialize());
            // Written in the invariant culture, which Rect.Parse in RestoreWindow reads. The normal
            // bounds are kept, and a minimized window is saved as normal, so it opens in view.
            ConfigurationController.Instance.SetValue("mainwindowpos", RestoreBounds.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Example: a window closed while maximized saves "Maximized" together with its restore
            // bounds, so on the next start it opens maximized and un-maximizing returns it to
            // those bounds.
            ConfigurationController.Instance.SetValue("mainwindowstate", (WindowState == WindowState.Minimized ? WindowState.Normal : WindowState).ToString());
            FavoritesController.Instance.Save();
            TradeRobotsController.Instance.Stop();
        }

        private void RestoreWindow()
        {
            var pos = ConfigurationController.Instance.GetValue("mainwindowpos");
            var state = ConfigurationController.Instance.GetValue("mainwindowstate");
            // Both values are null until the window has been closed once.
            if(pos != null)
            {
                try
                {
                    // A value that Rect.Parse cannot read is ignored by the empty catch, which
                    // leaves the default size and the startup location in place.
                    var rect = Rect.Parse(pos);
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left = rect.Left;
                    Top = rect.Top;
                    Width = rect.Width;
                    Height = rect.Height;
                }
                catch{}
                
            }
            // If the saved text names no WindowState member, TryParse leaves the default value,
            // Normal; with no saved state the window opens maximized.
            if (state != null)
            {
                WindowState windowState = WindowState.Normal;
                Enum.TryParse(state, out windowState);
                WindowState = windowState;
            }
            else
                WindowState = WindowState.Maximized;
        }

        private void LoadCharts()
        {
            var charts = ConfigurationController.Instance.GetValue("charts");
            if (charts != null)
                ChartsController.Instance.Deserialize(charts);
        }

        private void LoadLayout()
        {
            var layout = ConfigurationController.Instance.GetValue("layout");
            // With no saved layout, the default comes from an embedded resource for the current
            // brand; its name joins the resource folder prefix with the brand's file name.
            if (layout == null)
            {
                var assembly = Assembly.GetExecutingAssembly();
                string resourceName = "DradaRex.Terminal.Resources." + BrandingController.CurrentBrand.DefaultLayoutResourceName;
                if (resourceName != null)
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                        layout = reader.ReadToEnd();
                }
            }
            // ApplyLayout does nothing for null, so the window then keeps the layout declared in
            // XAML.
            ApplyLayout(layout);
        }

        private void ApplyLayout(string layoutString)
        {
            if (layoutString != null)
            {
                var layoutSerializer = new XmlLayoutSerializer(dockingManager);
                layoutSerializer.LayoutSerializationCallback += (s, e) =>
                    {
                        // Content that the serializer has already supplied is kept, and only panes
                        // without content are filled here.
                        if(e.Content != null)
                            return;
                        // Each fixed ContentId maps to a single view instance held by
                        // MainViewModel, so applying a layout again reattaches the same views and
                        // does not create new ones.
                        if (e.Model.ContentId == "view:Symbols")
                        {
                            e.Content = MainViewModel.Instance.SymbolsView;
                        }
                        else if (e.Model.ContentId == "view:BOSymbols")
                        {
                            e.Content = MainViewModel.Instance.BinarySymbolsView;
                        }
                        else if (e.Model.ContentId == "view:Favorites")
                        {
                            e.Content = MainViewModel.Instance.FavoritesView;
                        }
                        else if (e.Model.ContentId == "view:TickChart")
                        {
                            e.Content = MainViewModel.Instance.TickChartView;
                        }
                        else if (e.Model.ContentId == "view:Trade")
                        {
                            e.Content = MainViewModel.Instance.TradeView;
                        }
                        else if (e.Model.ContentId == "view:BOPositions")
                        {
                            e.Content = MainViewModel.Instance.BinaryPositionsView;
                        }
                        else if (e.Model.ContentId == "view:SubAccounts")
                        {
                            e.Content = MainViewModel.Instance.SubAccountsView;
                        }
                        else if (e.Model.ContentId == "view:TradeHistory")
                        {
                            e.Content = MainViewModel.Instance.TradeHistoryView;
                        }
                        else if (e.Model.ContentId == "view:MatLog")
                        {
                            e.Content = MainViewModel.Instance.MatLogView;
                        }
                        else if (e.Model.ContentId == "view:News")
                        {
                            e.Content = MainViewModel.Instance.NewsView;
                        }
                        else if (e.Model.ContentId == "view:TradeRobots")
                        {
                            e.Content = MainViewModel.Instance.TradeRobotsView;
                        }
                        else if (e.Model.ContentId == "view:TradeRobotsLog")
                        {
                            e.Content = MainViewModel.Instance.TradeRobotsLogView;
                        }
                        else if (e.Model.ContentId.StartsWith("chart:"))
                        {
                            // Each chart document gets a new ChartView on every layout load, takes
                            // its title from the view model, and reports its closing to
                            // ChartsController. A ContentId that matches no case here, or a chart
                            // with no view model, is left without content.
                            var chartViewModel = ChartsController.Instance.FindViewModel(e.Model.ContentId);
                            if (chartViewModel != null)
                            {
                                var chartView = new ChartView();
                                chartView.SetChartViewModel(chartViewModel);
                                e.Content = chartView;
                                ((LayoutContent)e.Model).Title = chartViewModel.Title;
                                e.Model.Closed += ChartsController.Instance.LayoutDocument_Closed;
                            }
                        }
                    };
                // During Deserialize the callback above runs for each content entry in the stored
                // layout, and the result replaces the docking manager's current layout.
                using(var sr = new StringReader(layoutString))
                    layoutSerializer.Deserialize(sr);
            }
        }

        private void LoadSettings()
        {
            SettingsController.Instance.Load();
        }

        private void LoadFavorites()
        {
            FavoritesController.Instance.Load();
        }

        private void LayoutDefault_Click(object sender, RoutedEventArgs e)
        {
            // Every document in every document pane is closed and the chart view models are reset
            // before the default layout is applied, so no charts remain from the old layout. The
            // same brand resource that LoadLayout uses is then deserialized.
            foreach (var document in dockingManager.Layout.Descendents().OfType<LayoutDocumentPane>().ToList())
                document.Children.ToList().ForEach(ch => ch.Close());
            ChartsController.Instance.ResetViewModels();
            var assembly = Assembly.GetExecutingAssembly();
            string resourceName = "DradaRex.Terminal.Resources." + BrandingController.CurrentBrand.DefaultLayoutResourceName;
            if (resourceName != null)
            {
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        var layout = reader.ReadToEnd();
                        ApplyLayout(layout);
                    }
                }
            }
        }
	}
}
