/*
 * When the DataContext becomes a FavoriteItem, its game type sets both button captions and stores
 * the command each button sends in _upCommand and _downCommand. A click passes the stored command,
 * with the item's symbol, volume and period, to TradeManager.RequestBinaryOpenPosition, and any
 * error that comes back is shown in a message box. Only the range command reads the two price
 * boxes; every other command sends zero for both prices.
 */
using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.Controls
{
    /// <summary>
    /// A binary-option favourite (DataContext = FavoriteItem): opens a position of the item's game
    /// type, investment and expiry period in one click. A range needs its two prices first.
    /// </summary>
    public partial class FavoriteBinarySymbolControl : UserControl
    {
        /// <summary>
        /// Both hold default(TradeCommand) until a FavoriteItem DataContext arrives; after that
        /// they keep the commands set for the most recent handled game type.
        /// </summary>
        private TradeCommand _upCommand;
        private TradeCommand _downCommand;

        public FavoriteBinarySymbolControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The game type picks the two buttons' texts and commands, as in BinaryPositionWindow2.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A cleared or non-FavoriteItem DataContext gives null here, and the early return
            // leaves the buttons and commands as last set. A game type outside the four cases
            // below does the same.
            FavoriteItem item = e.NewValue as FavoriteItem;
            if (item == null)
                return;

            switch (item.BOGameType)
            {
                case BinaryGameType.UpDown:
                    SetButtons(Strings.GEN_Up, TradeCommand.BinaryBuy, Strings.GEN_Down, TradeCommand.BinarySell);
                    break;
                case BinaryGameType.EvenOdd:
                    SetButtons(Strings.GEN_Even, TradeCommand.BinaryEvenOpen, Strings.GEN_Odd, TradeCommand.BinaryOddOpen);
                    break;
                case BinaryGameType.BigSmall:
                    SetButtons(Strings.GEN_Big, TradeCommand.BinaryBigOpen, Strings.GEN_Small, TradeCommand.BinarySmallOpen);
                    break;
                case BinaryGameType.Range:
                    // Both commands are the range command and the down button is hidden, so the
                    // tile shows one button. Its click reads the price boxes made visible below.
                    SetButtons(Strings.GEN_Range, TradeCommand.BinaryRangeOpen, null, TradeCommand.BinaryRangeOpen);
                    buttonDown.Visibility = Visibility.Collapsed;
                    textblockPriceMin.Visibility = textboxPriceMin.Visibility = Visibility.Visible;
                    textblockPriceMax.Visibility = textboxPriceMax.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void SetButtons(string upText, TradeCommand upCommand, string downText, TradeCommand downCommand)
        {
            buttonUp.Content = upText;
            buttonDown.Content = downText;
            _upCommand = upCommand;
            _downCommand = downCommand;
        }

        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            OpenPosition(_upCommand);
        }

        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            OpenPosition(_downCommand);
        }

        private void OpenPosition(TradeCommand command)
        {
            // The direct cast assumes the DataContext is a FavoriteItem; any other type throws
            // here.
            FavoriteItem item = (FavoriteItem)DataContext;
            decimal priceMin = 0, priceMax = 0;
            if (command == TradeCommand.BinaryRangeOpen)
            {
                // Min is parsed before max, using the current culture. Empty or unparsable min
                // text shows only the minimum-price message and returns before max is read; for
                // example, min text "abc" stops here whatever the max box holds.
                if (!decimal.TryParse(textboxPriceMin.Text, out priceMin))
                {
                    MessageBox.Show(Strings.MSG_WrongMinimumPrice, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                if (!decimal.TryParse(textboxPriceMax.Text, out priceMax))
                {
                    MessageBox.Show(Strings.MSG_WrongMaximumPrice, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            // The callback reads only the error and ignores the returned position, so a successful
            // open shows nothing.
            TradeManager.Instance.RequestBinaryOpenPosition(command, item.Symbol, item.Volume, item.PeriodSeconds, priceMin, priceMax, (BinaryPosition position, ErrorEventArgs error) =>
            {
                if (error != null)
                {
                    MessageBox.Show(error.Message, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            });
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            // FavoritesView drops this control when the item leaves the list.
            FavoritesController.Instance.Favorites.Remove((FavoriteItem)DataContext);
        }
    }
}
