using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.Controls
{
    /// <summary>
    /// A forex favourite (DataContext = FavoriteItem): sells at the bid or buys at the ask with
    /// the item's volume in one click.
    /// </summary>
    public partial class FavoriteSymbolControl : UserControl
    {
        public FavoriteSymbolControl()
        {
            InitializeComponent();
        }

        private void buttonSell_Click(object sender, RoutedEventArgs e)
        {
            FavoriteItem item = (FavoriteItem)DataContext;
            OpenOrder(TradeCommand.Sell, item.Bid);
        }

        private void buttonBuy_Click(object sender, RoutedEventArgs e)
        {
            FavoriteItem item = (FavoriteItem)DataContext;
            OpenOrder(TradeCommand.Buy, item.Ask);
        }

        private void OpenOrder(TradeCommand command, decimal price)
        {
            FavoriteItem item = (FavoriteItem)DataContext;
            TradeManager.Instance.RequestOpenOrder(command, item.Symbol, item.Volume, price, 0, 0, 0, null, null,
                delegate(PositionInfo positionInfo, long dealerRequestId, string failReason)
                {
                    if (failReason != null)
                    {
                        MessageBox.Show(failReason, Strings.MSG_OrderFailed, MessageBoxButton.OK, MessageBoxImage.Hand);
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
