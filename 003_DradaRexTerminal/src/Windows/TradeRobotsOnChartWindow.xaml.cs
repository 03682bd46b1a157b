/*
 * Lists the trade robot executors attached to one chart and lets the user remove, start or stop
 * them and edit their properties. ShowDialog binds the grid to the chart view model's executor
 * collection and keeps the view model. Each action takes the selected executor and passes it, with
 * that view model, to the shared TradeRobotsController. Every action does nothing when no row is
 * selected. The OK handler is empty, so it leaves the window open.
 */
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.TradeRobots;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DradaRex.Terminal.Windows
{
    /// <summary>
    /// Interaction logic for TradeRobotsOnChartWindow.xaml
    /// </summary>
    public partial class TradeRobotsOnChartWindow : Window
    {
        /// <summary>
        /// Set by ShowDialog(ChartViewModel). The handlers hand it to the controller, so the window
        /// must be opened through that overload.
        /// </summary>
        ChartViewModel _chartViewModel;

        public TradeRobotsOnChartWindow()
        {
            InitializeComponent();
        }

        public bool? ShowDialog(ChartViewModel chartViewModel)
        {
            _chartViewModel = chartViewModel;
            datagridRunningTradeRobots.ItemsSource = chartViewModel.TradeRobotsExecutors;
            return base.ShowDialog();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            TradeRobotExecutor robotExecutor = datagridRunningTradeRobots.SelectedItem as TradeRobotExecutor;

            if (robotExecutor != null)
            {
                TradeRobotsController.Instance.RemoveTradeRobot(robotExecutor, _chartViewModel);
                // Reassigns ItemsSource after removal so the grid reads the view model's
                // collection again.
                datagridRunningTradeRobots.ItemsSource = _chartViewModel.TradeRobotsExecutors;
            }
        }

        private void datagridRow_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A row double-click reuses the Properties handler, which acts on the grid's selected
            // item rather than on the sender.
            buttonProperties_Click(sender, e);
        }

        private void buttonStartStop_Click(object sender, RoutedEventArgs e)
        {
            TradeRobotExecutor robotExecutor = datagridRunningTradeRobots.SelectedItem as TradeRobotExecutor;

            if (robotExecutor != null)
            {
                if (robotExecutor.IsRunning)
                {
                    TradeRobotsController.Instance.StopTradeRobot(robotExecutor, _chartViewModel);
                    // Redraws the rows so the grid reflects the executor's changed running state.
                    datagridRunningTradeRobots.Items.Refresh();
                }
                else
                {
                    try
                    {
                        TradeRobotsController.Instance.StartTradeRobot(robotExecutor, _chartViewModel);
                        datagridRunningTradeRobots.Items.Refresh();
                    }
                    catch (TradeRobotLoadException ex)
                    {
                        App.ShowMessageBoxError(ex.Message);
                    }
                }
            }
        }

        private void buttonProperties_Click(object sender, RoutedEventArgs e)
        {
            TradeRobotExecutor robotExecutor = datagridRunningTradeRobots.SelectedItem as TradeRobotExecutor;

            if (robotExecutor != null)
            {
                // An executor with no properties (Length 0) gets an informational message instead
                // of an empty editor.
                if (robotExecutor.TradeRobotProperties.Length == 0)
                {
                    App.ShowMessageBox(Strings.MSG_ThereAreNoPropertiesToEdit);
                    return;
                }

                TradeRobotPropertiesWindow tradeRobotPropsWindow = new TradeRobotPropertiesWindow();
                tradeRobotPropsWindow.Owner = this;
                // The result is ignored, because the properties window applies the changes itself
                // when OK is pressed.
                tradeRobotPropsWindow.ShowDialog(robotExecutor);
            }
        }
    }
}
