/*
 * Keeps panelFavorites in step with the favorites collection by reacting to its change events,
 * adding one control per favorite and removing the controls whose DataContext is a removed
 * favorite. Only Add and Remove are handled; other change kinds leave the panel as it is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Controls;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
	public partial class FavoritesView : UserControl
	{
		public FavoritesView()
		{
			InitializeComponent();

            FavoritesController.Instance.Favorites.CollectionChanged += Favorites_CollectionChanged;
		}


        void Favorites_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (FavoriteItem item in e.NewItems)
                {
                    UserControl fav = null;
                    // IsBO picks the binary symbol control; any other favorite gets the regular
                    // symbol control, and both bind to the item through DataContext.
                    if (item.IsBO)
                    {
                        fav = new FavoriteBinarySymbolControl();
                    }
                    else
                    {
                        fav = new FavoriteSymbolControl();
                    }

                    fav.DataContext = item;
                    panelFavorites.Children.Add(fav);
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // The matching controls are gathered first and removed afterwards, because
                // removing from Children while enumerating it would throw.
                var list = new List<UserControl>();
                foreach (FavoriteItem item in e.OldItems)
                {
                    foreach (UserControl fav in panelFavorites.Children)
                    {
                        if ((fav.DataContext as FavoriteItem) == item)
                        {
                            list.Add(fav);
                        }
                    }
                }

                list.ForEach(c => panelFavorites.Children.Remove(c));
            }
        }
    }
}
