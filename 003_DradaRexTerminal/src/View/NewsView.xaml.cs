/*
 * Lists the news controller's items newest first in a grid and opens links in them with the
 * system's default handler.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.View
{
	public partial class NewsView : UserControl
	{
		System.Windows.Data.ListCollectionView _collectionView;


		public NewsView()
		{
			InitializeComponent();

            _collectionView = new System.Windows.Data.ListCollectionView(NewsController.Instance.NewsItems);
			_collectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription(nameof(NewsItem.Time), System.ComponentModel.ListSortDirection.Descending));

			datagridNews.ItemsSource = _collectionView;
		}




		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// The absolute URI is started as a process so the shell opens it, and Handled stops
			// the hyperlink from navigating by itself.
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
			e.Handled = true;
		}
	}
}
