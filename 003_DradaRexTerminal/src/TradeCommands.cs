/*
 * Creates the terminal's menu and toolbar commands as static properties and wires each one to
 * handlers through WPF class-level command bindings on MainWindow or on the AvalonDock
 * DockingManager. Handlers bound on DockingManager inspect its ActiveContent to pick the symbol
 * list, trade list or chart they act on. MainWindow handlers mostly open owned dialogs or toggle
 * docked panels. Checkable commands share one handler pair per group and tell members apart by
 * CommandParameter. Their CanExecute handlers also set IsChecked, so menu checkmarks follow the
 * current state. Symbol hide and move commands edit the SymbolsOrder lists kept by
 * SettingsController, seeding an empty list before changing it.
 */
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.View;
using DradaRex.Terminal.Windows;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;


namespace DradaRex.Terminal
{
    #region TradeCommands

    /// <summary>
    /// Code outside the class never creates it: the private constructor runs once from the static
    /// constructor, and callers reach the commands only through the static properties.
    /// </summary>
    internal class TradeCommands
    {
        /// <summary>
        /// C# runs this before the first access to any static member. The first reference to a
        /// command such as TradeCommands.About therefore creates every command and registers every
        /// binding at once.
        /// </summary>
        static TradeCommands()
        {
            // The new instance is not stored in a field. It stays reachable because each
            // CommandBinding registered below holds delegates to its instance handler methods, and
            // the CommandManager class registry keeps those bindings.
            new TradeCommands();
        }

        /// <summary>
        /// Order matters in each pair below: the property is assigned first, because the
        /// CommandBinding is built from the property's value at that moment.
        /// </summary>
        private TradeCommands()
        {
            // Created with the parameterless constructor, so the command carries no name, text or
            // input gestures of its own.
            About = new RoutedUICommand();
            // A class binding applies to every instance of the registered type. About, like the
            // other MainWindow commands, therefore resolves from anywhere inside the main window
            // as the routed event bubbles up, and the lambda keeps it always enabled.
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(About, About_Executed, (t, e) => e.CanExecute = true));

            Exit = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(Exit, Exit_Executed, (t, e) => e.CanExecute = true));

            Login = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(Login, Login_Executed, (t, e) => e.CanExecute = true));

			CreateDemoAccount = new RoutedUICommand();
			CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(CreateDemoAccount, CreateDemoAccount_Executed, (t, e) => e.CanExecute = true));

			ChangePassword = new RoutedUICommand();
            // ChangePassword and Options get named CanExecute handlers instead of the always-true
            // lambda, and those handlers also mark the query handled.
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ChangePassword, ChangePassword_Executed, ChangePassword_CanExecute));

            Options = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(Options, Options_Executed, Options_CanExecute));

            // From here the bindings go on DockingManager. Their handlers receive the
            // DockingManager as target and read its ActiveContent, so they only resolve when the
            // command is routed through the docking area.
            NewChart = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(NewChart, NewChart_Executed, NewChart_CanExecute));

            NewOrder = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(NewOrder, NewOrder_Executed, NewOrder_CanExecute));

            EditOrder = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(EditOrder, EditOrder_Executed, EditOrder_CanExecute));

			SymbolHide = new RoutedUICommand();
			CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(SymbolHide, SymbolHide_Executed, SymbolHide_CanExecute));

            SymbolsShowAll = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(SymbolsShowAll, SymbolsShowAll_Executed, SymbolsShowAll_CanExecute));

            SymbolMoveUp = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(SymbolMoveUp, SymbolMoveUp_Executed, SymbolMoveUp_CanExecute));

            SymbolMoveDown = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(SymbolMoveDown, SymbolMoveDown_Executed, SymbolMoveDown_CanExecute));

            SymbolAddToFavorites = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(SymbolAddToFavorites, SymbolAddToFavorites_Executed, SymbolAddToFavorites_CanExecute));

            // The view commands are checkable and all share ViewXX_Executed and ViewXX_CanExecute.
            // Which panel each one toggles comes from its CommandParameter, a LayoutAnchorable
            // ContentId string, not from the command object.
            ViewSymbols = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewSymbols, ViewXX_Executed, ViewXX_CanExecute));

            ViewBOSymbols = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewBOSymbols, ViewXX_Executed, ViewXX_CanExecute));

            ViewFavorites = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewFavorites, ViewXX_Executed, ViewXX_CanExecute));

            ViewTickChart = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewTickChart, ViewXX_Executed, ViewXX_CanExecute));

			ViewTrade = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewTrade, ViewXX_Executed, ViewXX_CanExecute));

            ViewBOPositions = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewBOPositions, ViewXX_Executed, ViewXX_CanExecute));

            ViewSubAccounts = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewSubAccounts, ViewXX_Executed, ViewXX_CanExecute));

            ViewTradeHistory = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewTradeHistory, ViewXX_Executed, ViewXX_CanExecute));

            ViewMatLog = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewMatLog, ViewXX_Executed, ViewXX_CanExecute));

            ViewNews = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewNews, ViewXX_Executed, ViewXX_CanExecute));

            ViewTradeRobots = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewTradeRobots, ViewXX_Executed, ViewXX_CanExecute));

            ViewTradeRobotsLog = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ViewTradeRobotsLog, ViewXX_Executed, ViewXX_CanExecute));

            // The three chart-style commands share the ChartXX handlers and expect a ChartType
            // value as CommandParameter.
            ChartOhlc = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartOhlc, ChartXX_Executed, ChartXX_CanExecute));

            ChartCandlestick = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartCandlestick, ChartXX_Executed, ChartXX_CanExecute));

            ChartFilledCandlestick = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartFilledCandlestick, ChartXX_Executed, ChartXX_CanExecute));

            ChartZoomIn = new RoutedUICommand();
            // ChartZoomXX_CanExecute is reused for zoom in, zoom out, properties and chart robots,
            // so all four are enabled exactly when a ChartView is the active content.
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartZoomIn, ChartZoomIn_Executed, ChartZoomXX_CanExecute));

            ChartZoomOut = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartZoomOut, ChartZoomOut_Executed, ChartZoomXX_CanExecute));

            ChartProperties = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartProperties, ChartProperties_Executed, ChartZoomXX_CanExecute));

            ChartTradeRobots = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(ChartTradeRobots, ChartTradeRobots_Executed, ChartZoomXX_CanExecute));

            // The nine period commands share the PeriodXX handlers and expect a HistoryPeriod
            // value as CommandParameter; the command instance itself only carries the checkmark.
            PeriodM1 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodM1, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodM5 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodM5, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodM15 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodM15, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodM30 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodM30, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodH1 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodH1, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodH4 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodH4, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodD1 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodD1, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodW1 = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodW1, PeriodXX_Executed, PeriodXX_CanExecute));

            PeriodMN = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(DockingManager), new CommandBinding(PeriodMN, PeriodXX_Executed, PeriodXX_CanExecute));

            // Always enabled; whether the development tool can be found is only checked when the
            // command runs.
            StartTradeRobotsDeveloper = new RoutedUICommand();
			CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(StartTradeRobotsDeveloper, StartTradeRobotsDeveloper_Executed, (t, e) => e.CanExecute = true));

			// Both culture commands share the SetUICulture handlers, and the culture name arrives
			// as a string CommandParameter.
			SetEnglishCulture = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(SetEnglishCulture, SetUICulture_Executed, SetUICulture_CanExecute));

			SetChineseCulture = new RoutedCheckableCommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(SetChineseCulture, SetUICulture_Executed, SetUICulture_CanExecute));

            // The three banking commands are always enabled; their handlers decide at run time
            // whether anything happens.
            ShowBalanceDeposit = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ShowBalanceDeposit, ShowBalanceDeposit_Executed, (t, e) => e.CanExecute = true));

            ShowBalanceWithdraw = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ShowBalanceWithdraw, ShowBalanceWithdraw_Executed, (t, e) => e.CanExecute = true));

            ShowClientBanking = new RoutedUICommand();
            CommandManager.RegisterClassCommandBinding(typeof(MainWindow), new CommandBinding(ShowClientBanking, ShowClientBanking_Executed, (t, e) => e.CanExecute = true));
		}

        /// <summary>关于</summary>
        public static RoutedUICommand About { get; private set; }

        /// <summary>
        /// Opens the about dialog through AboutWindow's own ShowDialog overload, which is given the
        /// main window as its argument, then marks the command handled.
        /// </summary>
        private void About_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var window = new AboutWindow();
            window.ShowDialog(Application.Current.MainWindow);
            e.Handled = true;
        }


        /// <summary>退出程序</summary>
        public static RoutedUICommand Exit { get; private set; }

        private void Exit_Executed(object target, ExecutedRoutedEventArgs e)
        {
            // Exit goes through the main window's normal Close path, so the window's Closing and
            // Closed handling runs just as it does for the title-bar close button.
            Application.Current.MainWindow.Close();
            e.Handled = true;
        }


        /// <summary>登陆</summary>
        public static RoutedUICommand Login { get; private set; }

        private void Login_Executed(object target, ExecutedRoutedEventArgs e)
        {
            // Owner is set before ShowDialog so the modal login dialog belongs to the main window
            // and stays above it. ShowDialog blocks here until the dialog closes.
            Window window = new LoginWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            e.Handled = true;
        }


        /// <summary>创建模拟交易账户</summary>
        public static RoutedUICommand CreateDemoAccount { get; private set; }

        private void CreateDemoAccount_Executed(object target, ExecutedRoutedEventArgs e)
        {
            Window window = new DemoAccountWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            e.Handled = true;
        }


        /// <summary>修改密码</summary>
        public static RoutedUICommand ChangePassword { get; private set; }

        /// <summary>
        /// Password change is offered only while TradeManager holds an account object. Setting
        /// Handled stops the query from routing further.
        /// </summary>
        private void ChangePassword_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (TradeManager.Instance.Account != null);
            e.Handled = true;
        }

        private void ChangePassword_Executed(object target, ExecutedRoutedEventArgs e)
        {
            Window window = new ChangePasswordWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            e.Handled = true;
        }


        /// <summary>选项</summary>
        public static RoutedUICommand Options { get; private set; }

        /// <summary>
        /// Always enabled; marking the query handled ends routing here.
        /// </summary>
        private void Options_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        private void Options_Executed(object target, ExecutedRoutedEventArgs e)
        {
            Window window = new OptionsWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            e.Handled = true;
        }


        /// <summary>显示图表</summary>
        public static RoutedUICommand NewChart { get; private set; }

        /// <summary>
        /// Enabled only when the active docked content is one of the two symbol lists and that list
        /// has a selection. For any other active content the query is left unhandled, so the
        /// command stays disabled unless another binding answers.
        /// </summary>
        private void NewChart_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    e.CanExecute = (((SymbolsView)dockManager.ActiveContent).SelectedSymbol != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    e.CanExecute = (((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol != null);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens a new chart tab for the symbol selected in the active symbol list. The target pane
        /// is the parent of the last focused document when that parent is a LayoutDocumentPane;
        /// otherwise it is the first document pane found in the layout. The chart starts as a
        /// filled candlestick at H1, and ChartsController is told when the tab closes.
        /// </summary>
        private void NewChart_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                // Typed as SymbolBase so that either list's selection fits; the two branches below
                // assign from SymbolsView or BinarySymbolsView.
                SymbolBase symbol = null;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                }
                if (symbol != null)
                {
                    LayoutDocumentPane pane = null;
                    if (dockManager.Layout.LastFocusedDocument != null)
                    {
                        // The as cast yields null when the last focused document sits in some
                        // other container type, and that sends control to the fallback search
                        // below.
                        pane = (dockManager.Layout.LastFocusedDocument.Parent as LayoutDocumentPane);
                    }
                    if (pane == null)
                    {
                        // Descendents walks the whole layout tree, and FirstOrDefault takes the
                        // first document pane in that walk order.
                        pane = dockManager.Layout.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();
                    }

                    // ChartsController creates and registers the chart view model from the symbol
                    // name alone, with FilledCandlestick and H1 as the starting chart type and
                    // period.
                    var chart = ChartsController.Instance.AddViewModel(symbol.Symbol, ChartType.FilledCandlestick, HistoryPeriod.H1);

                    var view = new ChartView();
                    view.SetChartViewModel(chart);

                    // Title and ContentId come from the view model, which ties the docked tab to
                    // the chart the controller just registered.
                    var layout = new LayoutDocument
                    {
                        Title = chart.Title,
                        ContentId = chart.ContentId,
                        Content = view
                    };
                    pane.Children.Add(layout);
                    // Activating the new document brings its tab to the front right after it is
                    // added to the pane.
                    layout.IsActive = true;
                    // Subscribing ChartsController.Instance.LayoutDocument_Closed lets the
                    // controller react when the user closes this chart tab.
                    layout.Closed += ChartsController.Instance.LayoutDocument_Closed;
                    e.Handled = true;
                }
            }
        }


        /// <summary>创建新订单</summary>
        public static RoutedUICommand NewOrder { get; private set; }

        /// <summary>
        /// Each supported active view has its own enabling rule. Symbol lists need a selected
        /// symbol, and the trade list and the binary positions list need a selected row. A chart
        /// needs TradeManager to resolve the chart's symbol name to a symbol object.
        /// </summary>
        private void NewOrder_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    e.CanExecute = (((SymbolsView)dockManager.ActiveContent).SelectedSymbol != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    e.CanExecute = (((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is TradeView)
                {
                    e.CanExecute = (((TradeView)dockManager.ActiveContent).SelectedTradeItem != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinaryPositionsView)
                {
                    e.CanExecute = (((BinaryPositionsView)dockManager.ActiveContent).SelectedBinaryPosition != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is ChartView)
                {
                    // A chart knows its symbol only by name, so enabling depends on TradeManager
                    // still finding a symbol under that name.
                    var symbol = ((ChartView)dockManager.ActiveContent).ViewModel.Symbol;
                    e.CanExecute = (TradeManager.Instance.FindSymbol(symbol) != null);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Resolves a SymbolBase from the active view, then picks the order window by its runtime
        /// type: a Symbol opens OrderWindow, and a BinarySymbol opens BinaryPositionWindow2. When
        /// neither applies, including when FindSymbol found nothing, the command stays unhandled.
        /// </summary>
        private void NewOrder_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
				SymbolBase symbol = null;
                if (dockManager.ActiveContent is SymbolsView)
                {
					symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
				}
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
				}
                if (dockManager.ActiveContent is TradeView)
                {
                    var item = ((TradeView)dockManager.ActiveContent).SelectedTradeItem;
                    // The trade row and the binary position carry only a symbol name. FindSymbol
                    // maps that name back to the symbol object, and the object's type decides
                    // which window opens below.
                    symbol = TradeManager.Instance.FindSymbol(item.Symbol);
                }
                if (dockManager.ActiveContent is BinaryPositionsView)
                {
                    var position = ((BinaryPositionsView)dockManager.ActiveContent).SelectedBinaryPosition;
                    symbol = TradeManager.Instance.FindSymbol(position.Symbol);
                }
                if (dockManager.ActiveContent is ChartView)
                {
                    var chart = ((ChartView)dockManager.ActiveContent).ViewModel;
                    symbol = TradeManager.Instance.FindSymbol(chart.Symbol);
                }
                // The is checks test the runtime type, and a null symbol fails both of them, so no
                // window opens.
                if (symbol is Symbol)
                {
                    var window = new OrderWindow();
                    window.Owner = Application.Current.MainWindow;
                    // Uses OrderWindow's Show overload that takes the symbol, after the owner has
                    // been set so the window belongs to the main window.
                    window.Show(symbol as Symbol);
					e.Handled = true;
				}
                if (symbol is BinarySymbol)
                {
                    var window = new BinaryPositionWindow2();
                    window.Owner = Application.Current.MainWindow;
                    window.Show(symbol as BinarySymbol);
                    e.Handled = true;
                }
            }
        }


        /// <summary>编辑订单</summary>
        public static RoutedUICommand EditOrder { get; private set; }

        /// <summary>
        /// Editing is enabled in TradeView, TradeView2 and BinaryPositionsView whenever the active
        /// view has a selected row. Other active content leaves the query unhandled.
        /// </summary>
        private void EditOrder_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is TradeView)
                {
                    e.CanExecute = (((TradeView)dockManager.ActiveContent).SelectedTradeItem != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is TradeView2)
                {
                    e.CanExecute = (((TradeView2)dockManager.ActiveContent).SelectedTradeItem != null);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinaryPositionsView)
                {
                    e.CanExecute = (((BinaryPositionsView)dockManager.ActiveContent).SelectedBinaryPosition != null);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Collects the selected row as a TradeItem, a type that all three views' selections assign
        /// to, then routes by runtime type. Position and PendingOrder go to OrderWindow, and
        /// BinaryPosition goes to BinaryPositionWindow2. Any other TradeItem subtype, or null,
        /// leaves the command unhandled.
        /// </summary>
        private void EditOrder_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                TradeItem item = null;
                if (dockManager.ActiveContent is TradeView)
                {
                    item = ((TradeView)dockManager.ActiveContent).SelectedTradeItem;
				}
                if (dockManager.ActiveContent is TradeView2)
                {
                    item = ((TradeView2)dockManager.ActiveContent).SelectedTradeItem;
				}
                if (dockManager.ActiveContent is BinaryPositionsView)
                {
                    item = ((BinaryPositionsView)dockManager.ActiveContent).SelectedBinaryPosition;
				}
                if (item is Position || item is PendingOrder)
                {
                    var window = new OrderWindow();
                    window.Owner = Application.Current.MainWindow;
                    // OrderWindow receives the TradeItem itself here, whereas NewOrder passes a
                    // Symbol, so the same window class serves both a new order and an existing
                    // position or pending order.
                    window.Show(item);
                    e.Handled = true;
                }
                if (item is BinaryPosition)
                {
                    var window = new BinaryPositionWindow2();
                    window.Owner = Application.Current.MainWindow;
                    window.Show(item as BinaryPosition);
                    e.Handled = true;
                }
            }
        }


        /// <summary>隐藏交易品种</summary>
        public static RoutedUICommand SymbolHide { get; private set; }

		/// <summary>
		/// Hiding needs a selected symbol and a SymbolsOrder whose count is not exactly one, so the
		/// last symbol left in an explicit order cannot be hidden. An empty order, with count 0,
		/// passes this test.
		/// </summary>
		private void SymbolHide_CanExecute(object target, CanExecuteRoutedEventArgs e)
		{
			if (target is DockingManager)
			{
				DockingManager dockManager = (DockingManager)target;
				if (dockManager.ActiveContent is SymbolsView)
				{
                    e.CanExecute = (((SymbolsView)dockManager.ActiveContent).SelectedSymbol != null && SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.Count != 1);
					e.Handled = true;
				}
				if (dockManager.ActiveContent is BinarySymbolsView)
				{
					e.CanExecute = (((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol != null && SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.Count != 1);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// An empty SymbolsOrder is seeded by InitializeSymbolsOrder before the selected symbol's
		/// name is removed, because Remove on an empty list would change nothing. The symbol is
		/// hidden by taking its name out of the order list.
		/// </summary>
		private void SymbolHide_Executed(object target, ExecutedRoutedEventArgs e)
		{
			if (target is DockingManager)
			{
				DockingManager dockManager = (DockingManager)target;
				if (dockManager.ActiveContent is SymbolsView)
				{
					var settings = SettingsController.Instance.SymbolsViewSettings;
					if (settings.SymbolsOrder.Count == 0)
                    {
						settings.InitializeSymbolsOrder();
					}
					// Entries are symbol name strings, so the selected symbol's Symbol property is
					// removed, not the object. Remove returns false without error if the name is
					// absent.
					settings.SymbolsOrder.Remove(((SymbolsView)dockManager.ActiveContent).SelectedSymbol.Symbol);
					e.Handled = true;
				}
				if (dockManager.ActiveContent is BinarySymbolsView)
				{
					// Same steps as above, applied to the separate settings object kept for the
					// binary symbols list.
					var settings = SettingsController.Instance.BinarySymbolsViewSettings;
					if (settings.SymbolsOrder.Count == 0)
                    {
						settings.InitializeSymbolsOrder();
					}
					settings.SymbolsOrder.Remove(((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol.Symbol);
					e.Handled = true;
				}
			}
		}

        /// <summary>重新列出交易品种</summary>
        public static RoutedUICommand SymbolsShowAll { get; private set; }

        /// <summary>
        /// Enabled whenever TradeManager has at least one symbol of the kind shown by the active
        /// list, no matter how many of them are hidden.
        /// </summary>
        private void SymbolsShowAll_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    e.CanExecute = (TradeManager.Instance.Symbols.Count > 0);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    e.CanExecute = (TradeManager.Instance.BinarySymbols.Count > 0);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Re-seeds the active list's SymbolsOrder through InitializeSymbolsOrder, the same call
        /// the hide and move commands use to seed an empty order.
        /// </summary>
        private void SymbolsShowAll_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    SettingsController.Instance.SymbolsViewSettings.InitializeSymbolsOrder();
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    SettingsController.Instance.BinarySymbolsViewSettings.InitializeSymbolsOrder();
                    e.Handled = true;
                }
            }
        }


        /// <summary>符号上移</summary>
        public static RoutedUICommand SymbolMoveUp { get; private set; }

        /// <summary>
        /// Enabled only when the selected symbol is not already first. With an explicit order, the
        /// position is the symbol's index in SymbolsOrder; with an empty order, its position in
        /// TradeManager.Symbols is used instead. Example: with order [A, B, C] and B selected, the
        /// index is 1, so the command is enabled; A gives 0 and is disabled, and a name missing
        /// from the order gives -1, also disabled.
        /// </summary>
        private void SymbolMoveUp_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    if (symbol != null)
                    {
                        if (SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.Count > 0)
                        {
                            e.CanExecute = (SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.IndexOf(symbol.Symbol) > 0);
                        }
                        else
                        {
                            e.CanExecute = (TradeManager.Instance.Symbols.IndexOf(symbol) > 0);
                        }
                    }
                    // Handled is set even when nothing is selected, which leaves CanExecute at its
                    // default of false, so the command shows as disabled.
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    if (symbol != null)
                    {
                        if (SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.Count > 0)
                        {
                            e.CanExecute = (SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.IndexOf(symbol.Symbol) > 0);
                        }
                        else
                        {
                            e.CanExecute = (TradeManager.Instance.BinarySymbols.IndexOf(symbol) > 0);
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Seeds an empty order first so there is an index to move, then swaps the selected symbol
        /// with its predecessor in SymbolsOrder.
        /// </summary>
        private void SymbolMoveUp_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    var settings = SettingsController.Instance.SymbolsViewSettings;
                    if (settings.SymbolsOrder.Count == 0)
                    {
                        settings.InitializeSymbolsOrder();
                    }

                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    // IndexOf returns -1 for a name that is not in the order, and the index > 0
                    // test treats that like the first position and leaves the list untouched.
                    int index = settings.SymbolsOrder.IndexOf(symbol.Symbol);
                    if (index > 0)
                    {
                        // Removing and then inserting one slot earlier swaps the symbol with its
                        // predecessor. Example: in [A, B, C] with B at 1, RemoveAt(1) gives [A, C]
                        // and Insert(0, B) gives [B, A, C]. The moved symbol is then selected
                        // again and the view focused, so the next MoveUp or MoveDown, which read
                        // SelectedSymbol, acts on the same symbol.
                        settings.SymbolsOrder.RemoveAt(index);
                        settings.SymbolsOrder.Insert(index - 1, symbol.Symbol);
                        ((SymbolsView)dockManager.ActiveContent).SelectedSymbol = symbol;
                        ((SymbolsView)dockManager.ActiveContent).Focus();
                    }
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    // Same swap for the binary symbols list, using its own settings object and
                    // view.
                    var settings = SettingsController.Instance.BinarySymbolsViewSettings;
                    if (settings.SymbolsOrder.Count == 0)
                    {
                        settings.InitializeSymbolsOrder();
                    }

                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    int index = settings.SymbolsOrder.IndexOf(symbol.Symbol);
                    if (index > 0)
                    {
                        settings.SymbolsOrder.RemoveAt(index);
                        settings.SymbolsOrder.Insert(index - 1, symbol.Symbol);
                        ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol = symbol;
                        ((BinarySymbolsView)dockManager.ActiveContent).Focus();
                    }
                    e.Handled = true;
                }
            }
        }


        /// <summary>符号下移</summary>
        public static RoutedUICommand SymbolMoveDown { get; private set; }

        /// <summary>
        /// Enabled only when the selected symbol is not last, meaning its index is below Count - 1.
        /// Example: order [A, B, C] gives Count - 1 = 2, so A (0) and B (1) are enabled and C (2)
        /// is not. With an empty order, TradeManager.Symbols supplies both the index and the count.
        /// </summary>
        private void SymbolMoveDown_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    if (symbol != null)
                    {
                        if (SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.Count > 0)
                        {
                            // A name missing from the order yields -1, which passes this
                            // comparison whenever the order is non-empty. The executed handler
                            // checks index >= 0 before it moves anything.
                            e.CanExecute = (SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.IndexOf(symbol.Symbol) < SettingsController.Instance.SymbolsViewSettings.SymbolsOrder.Count - 1);
                        }
                        else
                        {
                            e.CanExecute = (TradeManager.Instance.Symbols.IndexOf(symbol) < TradeManager.Instance.Symbols.Count - 1);
                        }
                    }
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    if (symbol != null)
                    {
                        if (SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.Count > 0)
                        {
                            e.CanExecute = (SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.IndexOf(symbol.Symbol) < SettingsController.Instance.BinarySymbolsViewSettings.SymbolsOrder.Count - 1);
                        }
                        else
                        {
                            e.CanExecute = (TradeManager.Instance.BinarySymbols.IndexOf(symbol) < TradeManager.Instance.BinarySymbols.Count - 1);
                        }
                    }
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Seeds an empty order, then swaps the selected symbol with its successor and reselects
        /// and focuses it, as MoveUp does.
        /// </summary>
        private void SymbolMoveDown_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    var settings = SettingsController.Instance.SymbolsViewSettings;
                    if (settings.SymbolsOrder.Count == 0)
                    {
                        settings.InitializeSymbolsOrder();
                    }

                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    int index = settings.SymbolsOrder.IndexOf(symbol.Symbol);
                    // The index >= 0 check skips names that are absent from the order, and index <
                    // Count - 1 skips the last entry, which has no successor.
                    if (index >= 0 && index < settings.SymbolsOrder.Count - 1)
                    {
                        // After RemoveAt the list is one entry shorter, so inserting at index + 1
                        // places the symbol just after its old successor. Example: in [A, B, C]
                        // with A at 0, RemoveAt(0) gives [B, C] and Insert(1, A) gives [B, A, C].
                        settings.SymbolsOrder.RemoveAt(index);
                        settings.SymbolsOrder.Insert(index + 1, symbol.Symbol);
                        ((SymbolsView)dockManager.ActiveContent).SelectedSymbol = symbol;
                        ((SymbolsView)dockManager.ActiveContent).Focus();
                    }
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    var settings = SettingsController.Instance.BinarySymbolsViewSettings;
                    if (settings.SymbolsOrder.Count == 0)
                    {
                        settings.InitializeSymbolsOrder();
                    }

                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    int index = settings.SymbolsOrder.IndexOf(symbol.Symbol);
                    if (index >= 0 && index < settings.SymbolsOrder.Count - 1)
                    {
                        // Same move for the binary list, after which the moved symbol is
                        // reselected in BinarySymbolsView.
                        settings.SymbolsOrder.RemoveAt(index);
                        settings.SymbolsOrder.Insert(index + 1, symbol.Symbol);
                        ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol = symbol;
                        ((BinarySymbolsView)dockManager.ActiveContent).Focus();
                    }
                    e.Handled = true;
                }
            }
        }


        /// <summary>符号添加到自选</summary>
        public static RoutedUICommand SymbolAddToFavorites { get; private set; }

        /// <summary>
        /// Adding to favorites is offered only if the selection is not already a favorite. In the
        /// regular list a favorite matches on symbol name alone. In the binary list it matches on
        /// name and BinaryGameType, so one binary symbol can be added once per game type.
        /// </summary>
        private void SymbolAddToFavorites_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    e.CanExecute = symbol != null && FavoritesController.Instance.Favorites.FirstOrDefault(f => f.Symbol == symbol.Symbol) == null;
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    // Binary favorites need the game type from CommandParameter. Without one, the
                    // command is explicitly disabled and marked handled instead of being left to
                    // route on.
                    if (e.Parameter == null)
                    {
                        e.CanExecute = false;
                        e.Handled = true;
                        return;
                    }
                    // This is an unboxing cast: the parameter must be a boxed BinaryGameType, and
                    // any other type throws InvalidCastException here.
                    var gameType = (BinaryGameType)e.Parameter;
                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    e.CanExecute = symbol != null && FavoritesController.Instance.Favorites.FirstOrDefault(f => f.Symbol == symbol.Symbol && f.BOGameType == gameType) == null;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Builds a FavoriteItem from the selected symbol and appends it to FavoritesController's
        /// Favorites collection. Regular entries take Bid and Ask from the symbol's quotes. Binary
        /// entries take the game type from CommandParameter, a PeriodSeconds of 60 and the single
        /// Price for both Bid and Ask. Both kinds start with the instrument's minimum volume.
        /// </summary>
        private void SymbolAddToFavorites_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (target is DockingManager)
            {
                DockingManager dockManager = (DockingManager)target;
                if (dockManager.ActiveContent is SymbolsView)
                {
                    Symbol symbol = ((SymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    // IsEnabled reflects the connection state only at the moment the item is
                    // created. BOGameType None marks the entry as non-binary, together with IsBO
                    // false.
                    FavoriteItem item = new FavoriteItem
                    {
                        IsBO = false,
                        BOGameType= BinaryGameType.None,
                        SymbolBase = symbol,
                        Symbol = symbol.Symbol,
                        Bid = symbol.Bid,
                        Ask = symbol.Ask,
                        Volume = symbol.InstrumentInfo.MinVolume,
                        IsEnabled = (TradeManager.Instance.ConnectionState == ConnectionState.Connected)
                    };
                    FavoritesController.Instance.Favorites.Add(item);
                    e.Handled = true;
                }
                if (dockManager.ActiveContent is BinarySymbolsView)
                {
                    // Without a game type nothing is added, but the command is still marked
                    // handled so routing stops.
                    if (e.Parameter == null)
                    {
                        e.Handled = true;
                        return;
                    }
                    var gameType = (BinaryGameType)e.Parameter;
                    BinarySymbol symbol = ((BinarySymbolsView)dockManager.ActiveContent).SelectedSymbol;
                    // A BinarySymbol supplies a single Price here, and that value is copied into
                    // both Bid and Ask.
                    FavoriteItem item = new FavoriteItem
                    {
                        IsBO = true,
                        BOGameType= gameType,
                        PeriodSeconds = 60,
                        SymbolBase = symbol,
                        Symbol = symbol.Symbol,
                        Bid = symbol.Price,
                        Ask = symbol.Price,
                        Volume = symbol.InstrumentInfo.MinVolume,
                        IsEnabled = (TradeManager.Instance.ConnectionState == ConnectionState.Connected)
                    };
                    FavoritesController.Instance.Favorites.Add(item);
                    e.Handled = true;
                }
            }
        }


        /// <summary>查看交易品种</summary>
        public static RoutedCheckableCommand ViewSymbols { get; private set; }

        /// <summary>查看二元期权交易品种</summary>
        public static RoutedCheckableCommand ViewBOSymbols { get; private set; }

        /// <summary>查看自选品种</summary>
        public static RoutedCheckableCommand ViewFavorites { get; private set; }

        /// <summary>查看实时图表</summary>
        public static RoutedCheckableCommand ViewTickChart { get; private set; }

        /// <summary>查看交易</summary>
        public static RoutedCheckableCommand ViewTrade { get; private set; }

        /// <summary>查看二元期权持仓</summary>
        public static RoutedCheckableCommand ViewBOPositions { get; private set; }

        /// <summary>查看子账户</summary>
        public static RoutedCheckableCommand ViewSubAccounts { get; private set; }

        /// <summary>查看交易历史</summary>
        public static RoutedCheckableCommand ViewTradeHistory { get; private set; }

        /// <summary>查看交易记录</summary>
        public static RoutedCheckableCommand ViewMatLog { get; private set; }

        /// <summary>查看新闻</summary>
        public static RoutedCheckableCommand ViewNews { get; private set; }

        /// <summary>查看交易机器人</summary>
        public static RoutedCheckableCommand ViewTradeRobots { get; private set; }

        /// <summary>查看交易机器人日志</summary>
        public static RoutedCheckableCommand ViewTradeRobotsLog { get; private set; }


        /// <summary>
        /// Finds the docked panel whose ContentId equals the string CommandParameter and reports
        /// the command enabled, with IsChecked mirroring the panel's IsVisible, which keeps each
        /// view checkmark in step with its panel. The lookup uses e.Source, the element the command
        /// was raised on, not target, the MainWindow the binding is registered on. If the source is
        /// not a DockingManager or no panel matches, the query stays unhandled and the command
        /// disabled.
        /// </summary>
        private void ViewXX_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            var dockManager = e.Source as DockingManager;
            var contentId = e.Parameter as string;
            if (dockManager != null && contentId != null)
            {
                // SingleOrDefault returns null when no anchorable has the id and throws
                // InvalidOperationException when two share it, so ContentIds must be unique within
                // the layout.
                var element = dockManager.Layout.Descendents().OfType<LayoutAnchorable>().SingleOrDefault(a => a.ContentId == contentId);
                if (element != null)
                {
                    ((RoutedCheckableCommand)e.Command).IsChecked = element.IsVisible;
                    e.CanExecute = true;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Toggles the matched panel: a hidden panel is shown and a visible one is hidden. A panel
        /// that reports neither hidden nor visible makes the handler throw, and nothing here
        /// catches that exception.
        /// </summary>
        private void ViewXX_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var dockManager = e.Source as DockingManager;
            var contentId = e.Parameter as string;
            if (dockManager != null && contentId != null)
            {
                var element = dockManager.Layout.Descendents().OfType<LayoutAnchorable>().SingleOrDefault(a => a.ContentId == contentId);
                if (element != null)
                {
                    if (element.IsHidden)
                    {
                        element.Show();
                    }
                    else if (element.IsVisible)
                    {
                        element.Hide();
                    }
                    else
                    {
                        throw new Exception("Unknown state to toggle panel visibility");
                    }
                    e.Handled = true;
                }
            }
        }


        /// <summary>显示OHLC图表</summary>
        public static RoutedCheckableCommand ChartOhlc { get; private set; }

        /// <summary>显示Candlestick图表</summary>
        public static RoutedCheckableCommand ChartCandlestick { get; private set; }

        /// <summary>显示FilledCandlestick图表</summary>
        public static RoutedCheckableCommand ChartFilledCandlestick { get; private set; }

        /// <summary>
        /// Requires a ChartType parameter and an active ChartView that has a view model. The
        /// command is then enabled, and it is checked only when the chart's current type equals the
        /// parameter. Example: for a chart showing Candlestick, ChartCandlestick is checked while
        /// ChartOhlc and ChartFilledCandlestick are not.
        /// </summary>
        private void ChartXX_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is ChartType)
            {
                var dockManager = target as DockingManager;
                if (dockManager != null)
                {
                    var view = dockManager.ActiveContent as ChartView;
                    if (view != null && view.ViewModel != null)
                    {
                        ((RoutedCheckableCommand)e.Command).IsChecked = (view.ViewModel.ChartType == (ChartType)e.Parameter);
                        e.CanExecute = true;
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the parameter as the active chart's ChartType. The handler sets only this view
        /// model property and does nothing to the view directly.
        /// </summary>
        private void ChartXX_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is ChartType)
            {
                var dockManager = target as DockingManager;
                if (dockManager != null)
                {
                    var view = dockManager.ActiveContent as ChartView;
                    if (view != null && view.ViewModel != null)
                    {
                        view.ViewModel.ChartType = (ChartType)e.Parameter;
                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>放大图表</summary>
        public static RoutedUICommand ChartZoomIn { get; private set; }

        /// <summary>缩小图表</summary>
        public static RoutedUICommand ChartZoomOut { get; private set; }

        /// <summary>
        /// Checks only the type of the active content, not its ViewModel. ChartProperties and
        /// ChartTradeRobots can therefore be enabled while their executed handlers, which do need a
        /// ViewModel, leave the command unhandled.
        /// </summary>
        private void ChartZoomXX_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            var dockManager = target as DockingManager;
            if (dockManager != null && dockManager.ActiveContent is ChartView)
            {
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delegates to the active ChartView's ZoomIn, so the command acts on whichever chart tab
        /// is active in the DockingManager.
        /// </summary>
        private void ChartZoomIn_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var dockManager = target as DockingManager;
            if (dockManager != null)
            {
                var view = dockManager.ActiveContent as ChartView;
                if (view != null)
                {
                    view.ZoomIn();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Counterpart of ChartZoomIn_Executed, calling ZoomOut on the active chart view.
        /// </summary>
        private void ChartZoomOut_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var dockManager = target as DockingManager;
            if (dockManager != null)
            {
                var view = dockManager.ActiveContent as ChartView;
                if (view != null)
                {
                    view.ZoomOut();
                    e.Handled = true;
                }
            }
        }


        /// <summary>图表属性</summary>
        public static RoutedUICommand ChartProperties { get; private set; }

        /// <summary>
        /// Opens the chart properties dialog for the active chart, passing the view model's
        /// Settings object to the dialog's ShowDialog overload.
        /// </summary>
        private void ChartProperties_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var dockManager = target as DockingManager;
            if (dockManager != null)
            {
                var view = dockManager.ActiveContent as ChartView;
                if (view != null && view.ViewModel != null)
                {
                    var window = new ChartPropertiesWindow();
                    window.Owner = Application.Current.MainWindow;
                    window.ShowDialog(view.ViewModel.Settings);
                    e.Handled = true;
                }
            }
        }


        /// <summary>图表的交易机器人</summary>
        public static RoutedUICommand ChartTradeRobots { get; private set; }

        /// <summary>
        /// Opens TradeRobotsOnChartWindow for the active chart and hands the whole chart view model
        /// to its ShowDialog overload, not just the settings.
        /// </summary>
        private void ChartTradeRobots_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var dockManager = target as DockingManager;
            if (dockManager != null)
            {
                var view = dockManager.ActiveContent as ChartView;
                if (view != null && view.ViewModel != null)
                {
                    var window = new TradeRobotsOnChartWindow();
                    window.Owner = Application.Current.MainWindow;
                    window.ShowDialog(view.ViewModel);
                    e.Handled = true;
                }
            }
        }


        /// <summary>设置M1周期</summary>
        public static RoutedCheckableCommand PeriodM1 { get; private set; }

        /// <summary>设置M5周期</summary>
        public static RoutedCheckableCommand PeriodM5 { get; private set; }

        /// <summary>设置M15周期</summary>
        public static RoutedCheckableCommand PeriodM15 { get; private set; }

        /// <summary>设置M30周期</summary>
        public static RoutedCheckableCommand PeriodM30 { get; private set; }

        /// <summary>设置H1周期</summary>
        public static RoutedCheckableCommand PeriodH1 { get; private set; }

        /// <summary>设置H4周期</summary>
        public static RoutedCheckableCommand PeriodH4 { get; private set; }

        /// <summary>设置D1周期</summary>
        public static RoutedCheckableCommand PeriodD1 { get; private set; }

        /// <summary>设置W1周期</summary>
        public static RoutedCheckableCommand PeriodW1 { get; private set; }

        /// <summary>设置MN周期</summary>
        public static RoutedCheckableCommand PeriodMN { get; private set; }


        /// <summary>
        /// Same pattern as ChartXX_CanExecute, with HistoryPeriod: enabled for an active chart that
        /// has a view model, and checked only for the period the chart uses now. Example: an H1
        /// chart checks PeriodH1 and leaves the other eight period commands unchecked.
        /// </summary>
        private void PeriodXX_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            if (e.Parameter is HistoryPeriod)
            {
                var dockManager = target as DockingManager;
                if (dockManager != null)
                {
                    var view = dockManager.ActiveContent as ChartView;
                    if (view != null && view.ViewModel != null)
                    {
                        ((RoutedCheckableCommand)e.Command).IsChecked = (view.ViewModel.Period == (HistoryPeriod)e.Parameter);
                        e.CanExecute = true;
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the HistoryPeriod parameter to the active chart's view model. A parameter of any
        /// other type is ignored, and the command stays unhandled.
        /// </summary>
        private void PeriodXX_Executed(object target, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is HistoryPeriod)
            {
                var dockManager = target as DockingManager;
                if (dockManager != null)
                {
                    var view = dockManager.ActiveContent as ChartView;
                    if (view != null && view.ViewModel != null)
                    {
                        view.ViewModel.Period = (HistoryPeriod)e.Parameter;
                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>启动交易机器人开发工具SharpDevelop</summary>
        public static RoutedUICommand StartTradeRobotsDeveloper { get; private set; }

		/// <summary>
		/// Launches the robot development tool. The path stored under the configuration key
		/// path_robotdev is used when it names an existing file. Otherwise Program Files is
		/// searched, and failing that the user is asked through TradeRobotsDeveloperNotFoundWindow.
		/// The resulting path is saved back under the same key so that later runs skip the search,
		/// and a failure from Process.Start is shown in an error message box.
		/// </summary>
		private void StartTradeRobotsDeveloper_Executed(object target, ExecutedRoutedEventArgs e)
		{
			string sharpDevelopFilePath = ConfigurationController.Instance.GetValue("path_robotdev");
			if (sharpDevelopFilePath == null || !File.Exists(sharpDevelopFilePath))
			{
				// The x86 Program Files folder is searched when it exists, and the plain Program
				// Files folder is searched otherwise; only one of the two roots is ever searched.
				if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)))
				{
					sharpDevelopFilePath = FindSharpDevelop(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
				}
				else
				{
					sharpDevelopFilePath = FindSharpDevelop(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
				}
				if (sharpDevelopFilePath == null)
				{
					var window = new TradeRobotsDeveloperNotFoundWindow();
					window.Owner = Application.Current.MainWindow;
					// ShowDialog returns a nullable bool, and only an explicit false cancels. A
					// true or null result goes on to read the path from the dialog.
					if (window.ShowDialog() == false)
                    {
						return;
					}
					sharpDevelopFilePath = window.SharpDevelopFilePath;
				}
				// A searched path and a path chosen in the dialog are both saved. An already valid
				// configured path is not saved again, because this whole block is skipped in that
				// case.
				ConfigurationController.Instance.SetValue("path_robotdev", sharpDevelopFilePath);
			}
			try
			{
				// Process.Start with a file path starts that program, and exceptions such as a
				// missing or inaccessible file are caught below.
				Process.Start(sharpDevelopFilePath);
			}
			catch (Exception ex)
			{
				App.ShowMessageBoxError(ex.Message);
			}
		}

        /// <summary>
        /// Searches two directory levels under rootPath for bin\SharpDevelop.exe and returns the
        /// first match. For each child directory, child\bin is checked before that child's own
        /// subdirectories are tried, so root\A\bin\SharpDevelop.exe wins over
        /// root\A\B\bin\SharpDevelop.exe, and both win over anything under a later child. Returns
        /// null when nothing is found.
        /// </summary>
        private string FindSharpDevelop(string rootPath)
        {
            try
            {
                // The directories are visited in the order Directory.GetDirectories returns them;
                // the method does not sort them.
                foreach (string dir in Directory.GetDirectories(rootPath))
				{
					string path = dir + @"\bin\SharpDevelop.exe";
					if (File.Exists(path))
                    {
						return path;
					}

					foreach (string subDir in Directory.GetDirectories(dir))
                    {
						path = subDir + @"\bin\SharpDevelop.exe";
						if (File.Exists(path))
						{
							return path;
						}
					}
				}
            }
            catch (Exception ex)
            {
				// An I/O or access exception from any directory along the way ends the whole
				// search. The message is shown and null is returned, which the caller treats as
				// not found and follows with the locate dialog.
				App.ShowMessageBoxError(ex.Message);
			}
			return null;
		}


        /// <summary>将用户界面语言设置为英语</summary>
        public static RoutedCheckableCommand SetEnglishCulture { get; private set; }

        /// <summary>将用户界面语言设置为中文</summary>
        public static RoutedCheckableCommand SetChineseCulture { get; private set; }

        /// <summary>
        /// The culture name comes as a string parameter. The command is checked when that name
        /// equals LocalizeDictionary's current culture name exactly, as a case-sensitive string
        /// comparison, so at most one of the two language commands shows a checkmark.
        /// </summary>
        private void SetUICulture_CanExecute(object target, CanExecuteRoutedEventArgs e)
        {
            var culture = e.Parameter as string;
            if (culture != null)
            {
                ((RoutedCheckableCommand)e.Command).IsChecked = (LocalizeDictionary.Instance.Culture.Name == culture);
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Culture switching is delegated to TradeManager.SetUICulture, and a non-string parameter
        /// leaves the command unhandled.
        /// </summary>
        private void SetUICulture_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var culture = e.Parameter as string;
            if (culture != null)
            {
                TradeManager.Instance.SetUICulture(culture);
                e.Handled = true;
            }
        }


        /// <summary>显示账户存款</summary>
        public static RoutedUICommand ShowBalanceDeposit { get; private set; }

        /// <summary>
        /// Opens the deposit dialog modally, owned by the main window.
        /// </summary>
        private void ShowBalanceDeposit_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var window = new BalanceDepositWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }


        /// <summary>显示账户取款</summary>
        public static RoutedUICommand ShowBalanceWithdraw { get; private set; }

        /// <summary>
        /// Opens the withdrawal dialog modally, owned by the main window.
        /// </summary>
        private void ShowBalanceWithdraw_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var window = new BalanceWithdrawWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
        }


        /// <summary>显示账户往来记录</summary>
        public static RoutedUICommand ShowClientBanking { get; private set; }

        /// <summary>
        /// Opens the account statements address for the current server. The ?. operator yields null
        /// when no current server is set, and then the command does nothing, just as it does when
        /// there is no account.
        /// </summary>
        private void ShowClientBanking_Executed(object target, ExecutedRoutedEventArgs e)
        {
            var account = TradeManager.Instance.Account;
            var serverItem = TradeManager.Instance.CurrentServer;
            var url = serverItem?.UrlStatements;

            if (account != null && url != null)
            {
                // Fills the placeholders in the server's template: @accountId becomes the account
                // Id as text, and @accountName becomes the account Description. Example: a
                // template ending in id=@accountId&name=@accountName, for account Id 42 with
                // Description Demo, becomes id=42&name=Demo.
                url = url.Replace("@accountId", account.Id.ToString()).Replace("@accountName", account.Description);
                Process.Start(new ProcessStartInfo(url));
                e.Handled = true;
            }
        }
    }

	#endregion
}
