/*
 * Maintains the observable list of favorite symbols and keeps it in step with TradeManager. Ticks
 * update the prices of items with the matching symbol, a symbol load binds each item to its
 * SymbolBase, and connection changes enable or disable the items and, once connected, refetch
 * binary expiration periods. The list is stored as XML under the "favorites" configuration key.
 * Load must run to restore it and to start auto-saving; afterwards every collection change saves,
 * and added binary items request their expirations.
 */
using DradaRex.Core;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Serialization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;

namespace DradaRex.Terminal.Controllers
{
    class FavoritesController
    {
        /// <summary>
        /// Created on type initialization, so TradeManager.Instance must be available then; the
        /// event handlers stay attached for the life of the process.
        /// </summary>
        private static FavoritesController _instance = new FavoritesController();
        private ObservableCollection<FavoriteItem> _favorites;

        private FavoritesController()
        {
            _favorites = new ObservableCollection<FavoriteItem>();

            TradeManager.Instance.Tick += new EventHandler<TickEventArgs>(TradeManager_Tick);
            TradeManager.Instance.SymbolsLoaded += new EventHandler<EventArgs>(TradeManager_SymbolsLoaded);
            TradeManager.Instance.ConnectionStateChanged += new EventHandler<ConnectionStateEventArgs>(TradeManager_ConnectionStateChanged);
        }

        public static FavoritesController Instance
        {
            get
            {
                return _instance;
            }
        }

        public ObservableCollection<FavoriteItem> Favorites
        {
            get
            {
                return _favorites;
            }
        }

        /// <summary>
        /// Restored items are added before the CollectionChanged handler is attached, so they
        /// trigger neither a save nor per-item expiration requests. A second call appends the
        /// stored items again and attaches a second handler.
        /// </summary>
        public void Load()
        {
            string favorites = ConfigurationController.Instance.GetValue("favorites");
            if (favorites != null)
            {
                Deserialize(favorites);
            }

            _favorites.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Favorites_CollectionChanged);
        }

        public void Save()
        {
            ConfigurationController.Instance.SetValue("favorites", Serialize());
        }

        private string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            XmlFavoriteItemsSerializer xmlSerializer = new XmlFavoriteItemsSerializer();
            using (StringWriter sw = new StringWriter(sb))
            {
                xmlSerializer.Serialize(sw, _favorites);
            }
            return sb.ToString();
        }

        private void Deserialize(string favoritesString)
        {
            using (StringReader sr = new StringReader(favoritesString))
            {
                XmlFavoriteItemsSerializer xmlSerializer = new XmlFavoriteItemsSerializer();
                // Appends to whatever the collection already holds rather than replacing it.
                Utils.AddRange<FavoriteItem>(_favorites, xmlSerializer.Deserialize(sr));
            }
        }

        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            // Every item with that symbol is updated, so duplicate entries all receive the same
            // bid, ask and time.
            foreach (FavoriteItem favoriteItem in _favorites.Where<FavoriteItem>(f => f.Symbol == e.Symbol))
            {
                favoriteItem.UpdatePrices(e.Bid, e.Ask, e.Time);
            }
        }

        private void TradeManager_SymbolsLoaded(object sender, EventArgs e)
        {
            foreach (FavoriteItem favorite in _favorites)
            {
                // Items whose symbol is not found keep their previous SymbolBase.
                SymbolBase symbol = TradeManager.Instance.FindSymbol(favorite.Symbol);
                if (symbol != null)
                {
                    favorite.SymbolBase = symbol;
                }
            }
        }

        private void TradeManager_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            foreach (FavoriteItem favorite in _favorites)
            {
                // Any state other than Connected disables the items.
                favorite.IsEnabled = (e.State == ConnectionState.Connected);
            }

            if (e.State == ConnectionState.Connected)
            {
                RefreshExpirations();
            }
        }

        private void Favorites_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Saves on every change kind, including removes and resets. Changes to an item's own
            // properties raise no collection event and are not saved here.
            this.Save();
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (FavoriteItem item in e.NewItems)
                {
                    if (item.IsBO)
                    {
                        RefreshExpiration(item);
                    }
                }
            }
        }

        private void RefreshExpirations()
        {                                       
            foreach (FavoriteItem item in _favorites)
            {
                if (item.IsBO)
                {
                    RefreshExpiration(item);
                }
            }
        }

        private void RefreshExpiration(FavoriteItem item)
        {
            TradeManager.Instance.RequestBinaryExpirationInfo(item.Symbol, delegate(BinaryExpirationInfo[] expirations, DradaRex.Core.ErrorEventArgs error)
            {
                if (error == null)
                {
                    // On error the previous periods stay. Expirations with PeriodSeconds 60 and
                    // 300 give [60, 300].
                    item.AllPeriodSeconds = expirations.Select(exp => exp.PeriodSeconds).ToArray<long>();
                }
            });
        }
    }
}
