/*
 * Shows a modal editor for one trade robot executor's properties. ShowDialog remembers the
 * executor and loads its properties into the grid. OK writes the grid's values back, reinitialises
 * the executor and closes with true, while Cancel closes with false.
 */
using DradaRex.Terminal.TradeRobots;
using System.Windows;

namespace DradaRex.Terminal.Windows
{
    /// <summary>
    /// Interaction logic for TradeRobotPropertiesWindow.xaml
    /// </summary>
    public partial class TradeRobotPropertiesWindow : Window
    {
        /// <summary>
        /// Set only by ShowDialog(TradeRobotExecutor), which the OK handler depends on.
        /// </summary>
        TradeRobotExecutor _robotExecutor;
        
        public TradeRobotPropertiesWindow()
        {
            InitializeComponent();
        }

        public bool? ShowDialog(TradeRobotExecutor robotExecutor)
        {
            _robotExecutor = robotExecutor;
            propertyGrid.TradeRobotProperties = robotExecutor.TradeRobotProperties;
            return base.ShowDialog();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            _robotExecutor.SetTradeRobotProperties(propertyGrid.TradeRobotProperties);
            // Runs after SetTradeRobotProperties, so reinitialisation happens once the edited
            // values are in place.
            _robotExecutor.Reinit();

            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
