/*
 * Lets the user edit one chart's colours and its price line, scroller and auto-scroll options.
 * ShowDialog(settings) has to come first: it stores the settings, copies each brush's colour into
 * its picker and each option into a check box, then opens the window modally. OK writes everything
 * back, while Cancel writes nothing, so the settings keep their earlier values.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using DradaRex.Terminal.Model.Settings;
using Xceed.Wpf.Toolkit;

namespace DradaRex.Terminal.Windows
{
  /// <summary>
  /// Edits the colours and options of one chart.
  /// </summary>
  public partial class ChartPropertiesWindow : Window
  {
    ChartSettings _settings;

    public ChartPropertiesWindow()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows the chart's own settings. They change only on OK: the colours go into the settings'
    /// brushes in place, so the chart that draws with them follows at once.
    /// </summary>
    public bool? ShowDialog(ChartSettings settings)
    {
      _settings = settings;
      foreach (var pair in ColorPickers)
        pair.Key.SelectedColor = pair.Value.Color;
      checkboxShowPriceLine.IsChecked = settings.ShowPriceLine;
      checkboxShowScroller.IsChecked = settings.ShowScroller;
      checkboxAutoScroll.IsChecked = settings.AutoScroll;
      return ShowDialog();
    }

    /// <summary>
    /// A new map from each picker to the settings brush it edits is built on every read, so it
    /// always pairs the pickers with the stored _settings. It cannot be read before _settings is
    /// set.
    /// </summary>
    private Dictionary<ColorPicker, SolidColorBrush> ColorPickers
    {
      get
      {
        return new Dictionary<ColorPicker, SolidColorBrush>
        {
          { pickerBackground, _settings.Background },
          { pickerForeground, _settings.Foreground },
          { pickerGrid, _settings.GridBrush },
          { pickerPositiveBar, _settings.PositiveBarBrush },
          { pickerNegativeBar, _settings.NegativeBarBrush },
          { pickerPositiveBarBorder, _settings.PositiveBarBorderBrush },
          { pickerNegativeBarBorder, _settings.NegativeBarBorderBrush },
          { pickerPriceLine, _settings.PriceLineBrush },
          { pickerPriceLineText, _settings.PriceLineTextBrush },
          { pickerTradeLine, _settings.TradeLineBrush },
          { pickerTradeLineText, _settings.TradeLineTextBrush }
        };
      }
    }

    private void buttonOk_Click(object sender, RoutedEventArgs e)
    {
      foreach (var pair in ColorPickers)
        pair.Value.Color = pair.Key.SelectedColor;
      // A check box left indeterminate reads as false.
      _settings.ShowPriceLine = checkboxShowPriceLine.IsChecked == true;
      _settings.ShowScroller = checkboxShowScroller.IsChecked == true;
      _settings.AutoScroll = checkboxAutoScroll.IsChecked == true;
      DialogResult = true;
    }

    private void buttonCancel_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }
  }
}
