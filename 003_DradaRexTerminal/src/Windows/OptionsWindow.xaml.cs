/*
 * An options dialog for the price-up and price-down colours, the chart flag for trade items, the
 * news feed list and the trade robot folder list. Window_Loaded fills the controls and builds
 * working copies of both lists, bound to the list boxes, and the add, edit and delete handlers
 * change only those copies. buttonOk_Click writes the colours and flag back and saves the
 * settings, then reconciles each copy with its controller: it keeps matching items, adds new ones
 * and removes the leftovers. Cancel closes with a false result. The first folder in the list
 * cannot be edited or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Forms;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;

namespace DradaRex.Terminal.Windows
{
  /// <summary>
  /// Interaction logic for OptionsWindow.xaml
  /// </summary>
  public partial class OptionsWindow : Window
  {
    #region *** Fields ***

    /// <summary>
    /// Working copy of the feeds, shown in listboxNewsFeeds. It is built in Window_Loaded, so the
    /// button handlers rely on the window having loaded.
    /// </summary>
    ObservableCollection<NewsFeed> _newsFeeds;
    /// <summary>
    /// Working copy of the trade robot folders. The edit and delete handlers treat index 0 as a
    /// predefined entry.
    /// </summary>
    ObservableCollection<string> _tradeRobotsPaths;

    #endregion

    #region *** Construction / Destruction ***

    /// <summary>
    /// Initializes a new instance of the <see cref="OptionsWindow"/> class.
    /// </summary>
    public OptionsWindow()
    {
      InitializeComponent();
    }

    #endregion

    #region *** Event Handling ***

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // Load initial data
      pickerPriceUp.SelectedColor = SettingsController.Instance.GlobalSettings.PriceUpBrush.Color;
      pickerPriceDown.SelectedColor = SettingsController.Instance.GlobalSettings.PriceDownBrush.Color;
      checkboxShowTradeItemsOnChart.IsChecked = SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart;

      // The dialog works on copies of the controllers' lists, and of the feeds themselves, so that
      // Cancel leaves them untouched.
      _newsFeeds = new ObservableCollection<NewsFeed>();
      // Only Name and Url go into each copy, and buttonOk_Click matches feeds on exactly these two
      // fields.
      _newsFeeds.AddRange(NewsController.Instance.NewsFeeds.Select(f => new NewsFeed { Name = f.Name, Url = f.Url }));
      listboxNewsFeeds.ItemsSource = _newsFeeds;

      _tradeRobotsPaths = new ObservableCollection<string>();
      // Strings are immutable, so copying the list is enough to keep the controller's entries
      // unchanged.
      _tradeRobotsPaths.AddRange(TradeRobotsController.Instance.TradeRobotsPaths);
      listboxTradeRobotsPaths.ItemsSource = _tradeRobotsPaths;
    }

    #endregion

    private void buttonOk_Click(object sender, RoutedEventArgs e)
    {
      // Save user input
      SettingsController.Instance.GlobalSettings.PriceUpBrush.Color = pickerPriceUp.SelectedColor;
      SettingsController.Instance.GlobalSettings.PriceDownBrush.Color = pickerPriceDown.SelectedColor;
      SettingsController.Instance.GlobalSettings.ShowTradeItemsOnChart = checkboxShowTradeItemsOnChart.IsChecked.Value;
      // Save runs only for the global settings. The feed and path lists are applied below through
      // their own controllers.
      SettingsController.Instance.Save();
      // Save news feeds
      var oldNewsFeeds = NewsController.Instance.NewsFeeds.ToList();
      foreach (var newsFeed in _newsFeeds)
      {
        // Check if previous list has this news feed
        var oldNewsFeed = oldNewsFeeds.FirstOrDefault((NewsFeed f) => { 
          // Both Name and Url must match, so a feed whose name or URL was edited counts as the old
          // one removed plus a new one added.
          return f.Name == newsFeed.Name && 
            f.Url == newsFeed.Url; 
        });
        if (oldNewsFeed != null) // It means that it's already exists
        {
          // Striking the match means each old entry can pair with only one edited entry.
          // Duplicates beyond the first are therefore added again.
          oldNewsFeeds.Remove(oldNewsFeed); // So just remove it from this container. After this all rest items will be deleted
          continue;
        }
        // Otherwise add new one
        NewsController.Instance.AddNewsFeed(newsFeed);
      }
      // Remove all other
      oldNewsFeeds.ForEach((f) => { NewsController.Instance.RemoveNewsFeed(f); });
      // Save mapped paths
      var oldTradeRobotsPaths = TradeRobotsController.Instance.TradeRobotsPaths.ToList();
      // Paths are compared ignoring case. "C:\Bots" and "c:\bots" count as the same folder, and
      // the controller keeps its existing spelling.
      foreach (var path in _tradeRobotsPaths)
      {
        // Check if this path listed
        var oldPath = oldTradeRobotsPaths.FirstOrDefault((string p) => { return string.Compare(p, path, true) == 0; });
        if (oldPath != null)
        {
          // Remove this path from list of previously mapped, and check next
          oldTradeRobotsPaths.Remove(oldPath);
          continue;
        }
        // Add new path
        TradeRobotsController.Instance.TradeRobotsPaths.Add(path);
      }
      // Remove rest paths
      oldTradeRobotsPaths.ForEach((p) => { TradeRobotsController.Instance.TradeRobotsPaths.Remove(p); });
      // Setting DialogResult closes this modal window, and the caller's ShowDialog returns true.
      DialogResult = true;
    }

    private void buttonCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    private void buttonAddNewsFeed_Click(object sender, RoutedEventArgs e)
    {
      var dlgNewsFeed = new NewsFeedWindow();
      dlgNewsFeed.Owner = this;
      var result = dlgNewsFeed.ShowDialog();
      // ShowDialog returns a nullable bool, so only an explicit true adds the feed.
      if (result == true)
      {
        _newsFeeds.Add(dlgNewsFeed.NewsFeed);
      }
    }

    private void buttonEditNewsFeed_Click(object sender, RoutedEventArgs e)
    {
      var selectedNewsFeed = listboxNewsFeeds.SelectedItem as NewsFeed;
      if (selectedNewsFeed != null)
      {
        var dlgNewsFeed = new NewsFeedWindow();
        // The dialog receives the selected copy. Name and Url are written back from its NewsFeed
        // only when it returns true.
        dlgNewsFeed.NewsFeed = selectedNewsFeed;
        dlgNewsFeed.Owner = this;
        var result = dlgNewsFeed.ShowDialog();
        if (result == true)
        {
          // Update news feed
          selectedNewsFeed.Url = dlgNewsFeed.NewsFeed.Url;
          selectedNewsFeed.Name = dlgNewsFeed.NewsFeed.Name;
        }
      }
    }

    private void buttonDeleteNewsFeed_Click(object sender, RoutedEventArgs e)
    {
      var selectedNewsFeed = listboxNewsFeeds.SelectedItem as NewsFeed;
      if (selectedNewsFeed != null)
      {
        // The message names the feed, and only a Yes answer removes it.
        if (System.Windows.MessageBox.Show(string.Format(Strings.MSG_DeleteNewsFeed, selectedNewsFeed.Name), Strings.GEN_Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
        {
          _newsFeeds.Remove(selectedNewsFeed);
        }
      }
    }

    private void buttonAddTradeRobotsPath_Click(object sender, RoutedEventArgs e)
    {
      using (var dlgFolder = new FolderBrowserDialog())
      {
        // The browser opens in the user's Personal (Documents) folder.
        dlgFolder.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        dlgFolder.ShowNewFolderButton = false;
        if (dlgFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          // check path is already exists
          if (_tradeRobotsPaths.FirstOrDefault((string path) => { return string.Compare(path, dlgFolder.SelectedPath, true) == 0; }) != null)
          {
            System.Windows.MessageBox.Show(string.Format(Strings.MSG_DirectoryAlreadyInTheList, dlgFolder.SelectedPath), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
          }
          // Add this path to list of directories
          _tradeRobotsPaths.Add(dlgFolder.SelectedPath);
        }
      }
    }

    private void buttonEditTradeRobotsPath_Click(object sender, RoutedEventArgs e)
    {
      // No selection gives index -1, which fails both checks, so nothing happens.
      if (listboxTradeRobotsPaths.SelectedIndex == 0)
      {
        System.Windows.MessageBox.Show(string.Format(Strings.MSG_PredefinedDirectoryCanNotBeChanged, listboxTradeRobotsPaths.SelectedItem), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        return;
      }
      if (listboxTradeRobotsPaths.SelectedIndex > 0)
      {
        // Edit path
        using (var dlgFolder = new FolderBrowserDialog())
        {
          dlgFolder.SelectedPath = listboxTradeRobotsPaths.SelectedItem as string;
          dlgFolder.ShowNewFolderButton = false;
          if (dlgFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            // check path is already exists
            if (_tradeRobotsPaths.FirstOrDefault((string path) => { return string.Compare(path, dlgFolder.SelectedPath, true) == 0; }) != null)
            {
              System.Windows.MessageBox.Show(string.Format(Strings.MSG_DirectoryAlreadyInTheList, dlgFolder.SelectedPath), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
              return;
            }
            // Update path
            _tradeRobotsPaths[listboxTradeRobotsPaths.SelectedIndex] = dlgFolder.SelectedPath;
            // The view is refreshed so the list box shows the replaced string, and the new value
            // is then selected again.
            CollectionViewSource.GetDefaultView(listboxTradeRobotsPaths.ItemsSource).Refresh();
            listboxTradeRobotsPaths.SelectedItem = dlgFolder.SelectedPath;
          }
        }
      }
    }

    private void buttonDeleteTradeRobotsPath_Click(object sender, RoutedEventArgs e)
    {
      if (listboxTradeRobotsPaths.SelectedIndex == 0)
      {
        System.Windows.MessageBox.Show(string.Format(Strings.MSG_PredefinedDirectoryCanNotBeChanged, listboxTradeRobotsPaths.SelectedItem), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        return;
      }
      if (listboxTradeRobotsPaths.SelectedIndex > 0)
      {
        // Remove takes out the first entry equal to the selected string. Because duplicates are
        // blocked when folders are added or edited, that entry is the selected one.
        _tradeRobotsPaths.Remove(listboxTradeRobotsPaths.SelectedItem as string);
      }
    }

  }
}
