/*
 * Lets the user open a binary-option position on one symbol and then follow that same position in
 * the same window until it settles. The `Show`/`ShowDialog` overloads taking a `BinarySymbol`
 * build the opening form: tick charts are seeded from the cache, and once the window has loaded,
 * the expiration and instrument requests fill the combo boxes. The game-type selection switches
 * between the up/down-style grid and the range grid and re-filters the expiration view.
 * `OpenPosition` validates the inputs and sends the open request; on success the window switches
 * to position view, where a 250 ms timer drives the countdown, the close-now button and the profit
 * display. `_position` is null while opening, and `TradeManager_Tick` keeps `_currentPrice`
 * current for both modes.
 */
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Controls;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using static DradaRex.Terminal.Controls.TickChart;

namespace DradaRex.Terminal.Windows
{
    public partial class BinaryPositionWindow2 : Window
    {
        /// <summary>
        /// Builds the expiration view with `FilterExpirations` as its filter and creates the
        /// refresh timer without starting it; only `SwitchToViewPosition` starts it. The trade
        /// buttons start disabled, and the expiration callback re-evaluates them once the list has
        /// arrived. The `Tick` subscription made here is removed in `OnClosed`.
        /// </summary>
        public BinaryPositionWindow2()
        {
            InitializeComponent();
            _currencyFormat = TradeManager.Instance.Account.CurrencyFormat;

            _binaryExpirations = new ObservableCollection<BinaryExpirationInfo>();
            _binaryExpirationsView = new ListCollectionView(_binaryExpirations);
            // The filter reads the game-type combo each time it runs, so the view shows the right
            // subset only after a `Refresh`, which both `SwitchTo*View` methods perform.
            _binaryExpirationsView.Filter = FilterExpirations;

            comboboxExpiration.ItemsSource = _binaryExpirationsView;

            _refreshTimerUI = new DispatcherTimer();
            _refreshTimerUI.Tick += RefreshUI_Tick;
            _refreshTimerUI.Interval = new TimeSpan(0, 0, 0, 0, 250);

            comboboxBinaryGameType.Visibility = Visibility.Hidden;
            gridViewBinaryPosition.Visibility = Visibility.Collapsed;

            decimal[] investments;
            // A BTC account gets fractional preset amounts; every other currency gets whole-number
            // presets.
            if (TradeManager.Instance.Account.Currency == "BTC")
            {
                investments = new decimal[] { 0.001m, 0.005m, 0.01m, 0.02m, 0.03m, 0.04m, 0.05m };
            }
            else
            {
                investments = new decimal[] { 5, 10, 20, 30, 40, 50, 100 };
            }

            // The presets are added as text; `comboboxInvestment_TextChanged` and `OpenPosition`
            // parse the combo's text, not these items.
            Utils.ForEach(investments, i => comboboxInvestment.Items.Add(i.ToString()));

            EnableTradeButton(buttonUp, false);
            EnableTradeButton(buttonDown, false);

            TradeManager.Instance.Tick += TradeManager_Tick;
        }

        /// <summary>
        /// Opening mode, modal. The expiration and instrument requests are issued from `Loaded`, so
        /// `IsLoaded` is already true when their callbacks test it. The saved investment is
        /// restored here; the saved game type and expiration can only be restored inside the
        /// callbacks, once their lists exist.
        /// </summary>
        public new bool? ShowDialog(BinarySymbol symbol)
        {
            _symbol = symbol;
            textblockAsset.Text = symbol.Symbol;

            Loaded += (sender, e) => { InitializeExpirations(); InitializeInstrument(); };
            InitializeTickChart();

            updownPriceMin.FormatString = _symbol.PriceFormat;
            updownPriceMin.Increment = _symbol.Point;
            updownPriceMax.FormatString = _symbol.PriceFormat;
            updownPriceMax.Increment = _symbol.Point;

            // Settings are kept per symbol name and are written after each successful open in
            // `OpenPosition`; null means nothing has been saved for this symbol yet.
            BinaryPositionSettings settings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
            if (settings != null)
            {
                comboboxInvestment.Text = settings.Investment.ToString();
            }

            // Blocks until the window closes; the setup above must therefore come first.
            return base.ShowDialog();
        }

        /// <summary>
        /// View mode for an existing position: no expiration or instrument request is made, and
        /// `SwitchToViewPosition` starts the refresh timer before the chart is filled.
        /// </summary>
        public new bool? ShowDialog(BinaryPosition position)
        {
            _symbol = TradeManager.Instance.FindSymbol(position.Symbol);
            _position = position;

            textblockAsset.Text = position.Symbol;

            SwitchToViewPosition();
            InitializeTickChartPosition();

            return base.ShowDialog();
        }

        /// <summary>
        /// Same setup as the symbol overload of `ShowDialog`, but non-modal, so it returns at once.
        /// </summary>
        public new void Show(BinarySymbol symbol)
        {
            _symbol = symbol;
            textblockAsset.Text = symbol.Symbol;

            Loaded += (sender, e) => { InitializeExpirations(); InitializeInstrument(); };
            InitializeTickChart();

            updownPriceMin.FormatString = _symbol.PriceFormat;
            updownPriceMin.Increment = _symbol.Point;
            updownPriceMax.FormatString = _symbol.PriceFormat;
            updownPriceMax.Increment = _symbol.Point;

            BinaryPositionSettings settings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
            if (settings != null)
            {
                comboboxInvestment.Text = settings.Investment.ToString();
            }

            base.Show();
        }

        /// <summary>
        /// Non-modal counterpart of `ShowDialog` for an existing position.
        /// </summary>
        public new void Show(BinaryPosition position)
        {
            _symbol = TradeManager.Instance.FindSymbol(position.Symbol);
            _position = position;

            textblockAsset.Text = position.Symbol;

            SwitchToViewPosition();
            InitializeTickChartPosition();

            base.Show();
        }

        /// <summary>
        /// Stops the timer and detaches from the `TradeManager` singleton, so neither keeps calling
        /// into the closed window, then returns focus to the owner.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _refreshTimerUI.Stop();
            TradeManager.Instance.Tick -= TradeManager_Tick;
            this.Owner.Activate();
        }
        #region Events
        /// <summary>
        /// A `Range` selection shows only range expirations, and every other game type shows only
        /// non-range ones. With no game type selected, `GetCurrentBinaryGameType` reports `UpDown`,
        /// so until the instrument info arrives only non-range expirations are visible.
        /// </summary>
        private bool FilterExpirations(object obj)
        {
            BinaryExpirationInfo e = (BinaryExpirationInfo)obj;
            if (GetCurrentBinaryGameType() == BinaryGameType.Range)
            {
                return e.IsRangeExpiration;
            }
            else
            {
                return !e.IsRangeExpiration;
            }
        }

        /// <summary>
        /// Asks for the symbol's expirations asynchronously. The callback adds them all to the
        /// backing collection, refreshes the filtered view, selects its first entry, unlocks the
        /// investment box and re-runs the amount check. It then reselects the saved expiration,
        /// matched on `PeriodSeconds`.
        /// </summary>
        private void InitializeExpirations()
        {
            TradeManager.Instance.RequestBinaryExpirationInfo(_symbol.Symbol, (BinaryExpirationInfo[] expirations, ErrorEventArgs error) =>
            {
                // The window may have closed before the reply arrived; the result is then dropped.
                if (!this.IsLoaded)
                {
                    return;
                }

                if (error == null)
                {
                    Utils.AddRange(_binaryExpirations, expirations);
                    _binaryExpirationsView.Refresh();
                    // Index 0 is the first expiration the current filter lets through, not the
                    // first one in the array.
                    comboboxExpiration.SelectedIndex = 0;

                    // The trade buttons follow the amount's check, as when it is typed.
                    comboboxInvestment.IsEnabled = true;
                    comboboxInvestment_TextChanged(null, null);

                    BinaryPositionSettings settings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
                    if (settings != null)
                    {
                        // The first expiration with the saved period wins; if none matches, the
                        // default selection stays.
                        var expiration = expirations.FirstOrDefault(exp => exp.PeriodSeconds == settings.PeriodSeconds);
                        if (expiration != null)
                        {
                            comboboxExpiration.SelectedItem = expiration;
                        }
                    }
                }
                else
                {
                    SetStatus(error.Message);
                }
            });
        }

        /// <summary>
        /// Offers only the game types whose open command the instrument enables, always in the
        /// order `UpDown`, `BigSmall`, `EvenOdd`, `Range`. Selecting index 0 raises
        /// `SelectionChanged`, which switches the view and button labels. The combo becomes visible
        /// only with two or more types; with exactly one it stays hidden but selected, and with
        /// none `GetCurrentBinaryGameType` falls back to `UpDown`.
        /// </summary>
        private void InitializeInstrument()
        {
            TradeManager.Instance.RequestBinaryInstrumentInfo(_symbol.Symbol, (BinaryInstrumentInfo instrument, ErrorEventArgs error) =>
            {
                if (!this.IsLoaded)
                {
                    return;
                }

                if (error == null)
                {
                    if (instrument.EnabledCommands.Contains(TradeCommand.BinaryBuy))
                    {
                        comboboxBinaryGameType.Items.Add(BinaryGameType.UpDown);
                    }

                    if (instrument.EnabledCommands.Contains(TradeCommand.BinaryBigOpen))
                    {
                        comboboxBinaryGameType.Items.Add(BinaryGameType.BigSmall);
                    }

                    if (instrument.EnabledCommands.Contains(TradeCommand.BinaryEvenOpen))
                    {
                        comboboxBinaryGameType.Items.Add(BinaryGameType.EvenOdd);
                    }

                    if (instrument.EnabledCommands.Contains(TradeCommand.BinaryRangeOpen))
                    {
                        comboboxBinaryGameType.Items.Add(BinaryGameType.Range);
                    }

                    if (comboboxBinaryGameType.Items.Count > 0)
                    {
                        comboboxBinaryGameType.SelectedIndex = 0;

                        BinaryPositionSettings settings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
                        if (settings != null)
                        {
                            // Applied after index 0 has been selected, so the saved type overrides
                            // the default.
                            comboboxBinaryGameType.SelectedItem = settings.GameType;
                        }

                        if (comboboxBinaryGameType.Items.Count > 1)
                        {
                            comboboxBinaryGameType.Visibility = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    SetStatus(error.Message);
                }
            });
        }

        /// <summary>
        /// Seeds both opening charts with the cached ticks of the symbol and sets the precision on
        /// all three charts; the position chart is filled later by `InitializeTickChartPosition`.
        /// `AdjustAxis` is called only when the cache held more ticks than the chart's
        /// `MaxValuesCount`.
        /// </summary>
        private void InitializeTickChart()
        {
            tickChartUpDown.ValuesPrecision = (int)_symbol.Precision;
            tickChartRange.ValuesPrecision = (int)_symbol.Precision;
            tickChartPosition.ValuesPrecision = (int)_symbol.Precision;

            var ticks = TradeManager.Instance.TicksCache.GetTicks(_symbol.Symbol);
            if (ticks != null)
            {
                foreach (var tick in ticks)
                {
                    tickChartUpDown.AddValue((double)tick.Bid, (double)tick.Ask);
                    tickChartRange.AddValue((double)tick.Bid, (double)tick.Ask);
                }

                if (ticks.Count > tickChartUpDown.MaxValuesCount)
                {
                    tickChartUpDown.AdjustAxis();
                }

                if (ticks.Count > tickChartRange.MaxValuesCount)
                {
                    tickChartRange.AdjustAxis();
                }
            }
        }

        /// <summary>
        /// Fills the position chart and draws the reference lines. A live position gets the cached
        /// tick history and further ticks arrive through `TradeManager_Tick`; a settled one gets a
        /// single point at `CurrentPrice`. A range position gets a min and a max line; any other
        /// position gets one line at `OpenPrice`, labelled with the command name in upper case.
        /// Each call adds new lines, and each path that calls it does so once.
        /// </summary>
        private void InitializeTickChartPosition()
        {
            tickChartPosition.ValuesPrecision = (int)_symbol.Precision;

            if (_position.Status == BinaryPositionStatus.LIVE)
            {
                var ticks = TradeManager.Instance.TicksCache.GetTicks(_symbol.Symbol);
                if (ticks != null)
                {
                    foreach (var tick in ticks)
                    {
                        tickChartPosition.AddValue((double)tick.Bid, (double)tick.Ask);
                    }
                }
            }
            else
            {
                // Bid and ask are both `CurrentPrice`, since no live quotes are shown for a
                // settled position.
                tickChartPosition.AddValue((double)_position.CurrentPrice, (double)_position.CurrentPrice);
            }

            if (_position.Command == TradeCommand.BinaryRangeOpen)
            {
                HorizontalLine minLine = new HorizontalLine()
                {
                    ShowAlways = true,
                    Stroke = Brushes.Green,
                    StrokeThickness = 1,
                    Value = (double)_position.RangePriceMin,
                    ValueFontSize = 12,
                    ValueDrawStyle = HorizontalLineValueDrawStyle.BelowLineAtRight,
                    Header = Strings.POS_MinPrice,
                    HeaderFontSize = 12,
                    HeaderDrawStyle = HorizontalLineHeaderDrawStyle.BelowLineAtLeft
                };

                HorizontalLine maxLine = new HorizontalLine()
                {
                    ShowAlways = true,
                    Stroke = Brushes.Green,
                    StrokeThickness = 1,
                    Value = (double)_position.RangePriceMax,
                    ValueFontSize = 12,
                    ValueDrawStyle = HorizontalLineValueDrawStyle.AboveLineAtRight,
                    Header = Strings.POS_MaxPrice,
                    HeaderFontSize = 12,
                    HeaderDrawStyle = HorizontalLineHeaderDrawStyle.AboveLineAtLeft
                };

                // Equal bounds mean a single predicted price, e.g. min = max = 1.2345. The two
                // lines then coincide, so only the max line keeps a label, renamed to predicted
                // price.
                if (_position.RangePriceMin == _position.RangePriceMax)
                {
                    maxLine.Header = Strings.GEN_PredictedPrice;
                    minLine.ValueDrawStyle = HorizontalLineValueDrawStyle.None;
                    minLine.HeaderDrawStyle = HorizontalLineHeaderDrawStyle.None;
                }

                tickChartPosition.HorizontalLines.Add(minLine);
                tickChartPosition.HorizontalLines.Add(maxLine);
                tickChartPosition.AdjustAxis();
            }
            else
            {
                HorizontalLine posLine = new HorizontalLine()
                {
                    ShowAlways = true,
                    Stroke = Brushes.Green,
                    StrokeThickness = 1,
                    Value = (double)_position.OpenPrice,
                    ValueFontSize = 12,
                    ValueDrawStyle = HorizontalLineValueDrawStyle.AboveLineAtRight,
                    Header = _position.Command.ToString().ToUpper(),
                    HeaderFontSize = 12,
                    HeaderDrawStyle = HorizontalLineHeaderDrawStyle.AboveLineAtLeft
                };

                tickChartPosition.HorizontalLines.Add(posLine);
                tickChartPosition.AdjustAxis();
            }
        }

        /// <summary>
        /// Falls back to `UpDown` while no game type is selected, e.g. before the instrument info
        /// arrives or when the instrument enables none.
        /// </summary>
        private BinaryGameType GetCurrentBinaryGameType()
        {
            if (comboboxBinaryGameType.SelectedItem == null)
            {
                return BinaryGameType.UpDown;
            }

            return (BinaryGameType)comboboxBinaryGameType.SelectedItem;
        }

        /// <summary>
        /// Handles ticks for this window's symbol only. `_currentPrice` takes the ask, except for a
        /// `BinaryBuy` position, which is judged on the bid. While opening, both charts are fed. In
        /// `Range` mode, a min line still at 0 means no band has been seeded yet, so seeding is
        /// retried on each tick until the chart has data. The index `[0]` is reached only in
        /// `Range` mode, after `SwitchToRangeView` has created the lines.
        /// </summary>
        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (e.Symbol == _symbol.Symbol)
            {
                // While opening, `_currentPrice` is the ask, and `OpenPosition` measures the range
                // offset from it.
                _currentPrice = e.Ask;
                if (_position == null)
                {
                    tickChartUpDown.AddValue((double)e.Bid, (double)e.Ask);
                    tickChartRange.AddValue((double)e.Bid, (double)e.Ask);

                    if (GetCurrentBinaryGameType() == BinaryGameType.Range && tickChartRange.HorizontalLines[0].Value == 0.0)
                    {
                        InitializeRangeValues();
                    }
                }
                else
                {
                    if (_position.Command == TradeCommand.BinaryBuy)
                    {
                        _currentPrice = e.Bid;
                    }

                    // Once a position has settled, its chart stays frozen at the final price.
                    if (_position.Status == BinaryPositionStatus.LIVE)
                    {
                        tickChartPosition.AddValue((double)e.Bid, (double)e.Ask);
                    }
                }
            }
        }

        /// <summary>
        /// Runs every 250 ms once view mode starts the timer. For a live position it estimates
        /// server time as local time plus `ServerTimeDiff` and shows elapsed time as total minus
        /// remaining, e.g. 60 s total with 15.2 s left shows 44.8. Once `Status` leaves `LIVE`, it
        /// stops the timer and paints the final result once.
        /// </summary>
        private void RefreshUI_Tick(object sender, EventArgs e)
        {
            if (_position != null)
            {
                if (_position.Status == BinaryPositionStatus.LIVE)
                {
                    DateTime serverNow = DateTime.Now + _position.ServerTimeDiff;
                    double secondsRest = (_position.ExpiryTime - serverNow).TotalSeconds;
                    // After expiry, while the status is still `LIVE`, nothing is updated until the
                    // settled status is seen.
                    if (secondsRest >= 0)
                    {
                        roundProgress.CurrentSeconds = roundProgress.TotalSeconds - secondsRest;
                        UpdateCloseNowButtonContent();
                        UpdateProfitContent();
                    }
                }
                else
                {
                    _refreshTimerUI.Stop();

                    // Green for `WIN`, red for `LOSS`, black for any other final status.
                    textblockPayout.Foreground = _position.Status == BinaryPositionStatus.WIN ? Brushes.Green : (_position.Status == BinaryPositionStatus.LOSS ? Brushes.Red : Brushes.Black);
                    // Net result: payout minus stake, e.g. payout 18.50 on a stake of 10 shows
                    // 8.50, and a payout of 0 shows -10.00.
                    textblockPayout.Text = (_position.Payout - _position.Volume).ToString(_currencyFormat);
                    textblockCurrentPrice.Foreground = textblockPayout.Foreground;

                    roundProgress.Text = _position.Status.ToString();
                    roundProgress.TextForeground = textblockPayout.Foreground;

                    buttonClosePosition.Visibility = Visibility.Hidden;
                    textblockWinLoss.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// `UpDown`, `EvenOdd` and `BigSmall` share one grid and only relabel the two trade
        /// buttons; `Range` uses its own grid with `buttonBuyRange`.
        /// </summary>
        private void comboboxBinaryGameType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown:
                    buttonUp.Content = Strings.GEN_Up;
                    buttonDown.Content = Strings.GEN_Down;
                    SwitchToUpDownView();
                    break;
                case BinaryGameType.EvenOdd:
                    buttonUp.Content = Strings.GEN_Even;
                    buttonDown.Content = Strings.GEN_Odd;
                    SwitchToUpDownView();
                    break;
                case BinaryGameType.BigSmall:
                    buttonUp.Content = Strings.GEN_Big;
                    buttonDown.Content = Strings.GEN_Small;
                    SwitchToUpDownView();
                    break;
                case BinaryGameType.Range:
                    SwitchToRangeView();
                    break;
            }
        }

        /// <summary>
        /// Also called directly with null arguments to re-evaluate the buttons. An amount that does
        /// not parse, or is zero or negative, disables all three trade buttons. A positive amount
        /// enables them only if the expiration list has entries. The payout preview is refreshed
        /// either way.
        /// </summary>
        private void comboboxInvestment_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal volume;
            if (!decimal.TryParse(comboboxInvestment.Text, out volume) || volume <= 0)
            {
                EnableTradeButton(buttonUp, false);
                EnableTradeButton(buttonDown, false);
                EnableTradeButton(buttonBuyRange, false);
            }
            else
            {
                EnableTradeButton(buttonUp, comboboxExpiration.Items.Count > 0);
                EnableTradeButton(buttonDown, comboboxExpiration.Items.Count > 0);
                EnableTradeButton(buttonBuyRange, comboboxExpiration.Items.Count > 0);
            }

            UpdatePayout();
        }

        /// <summary>
        /// For a range expiration, replays the min handler so the lines and the band width follow
        /// this expiration's limits. `RangeMin` = `RangeMax` = 0 is shown as a single predicted
        /// price: only the max line keeps a label. `InvalidateMeasure` makes the chart redraw the
        /// changed labels. With no selection, both percent fields read 0.
        /// </summary>
        private void comboboxExpiration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BinaryExpirationInfo expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration != null)
            {
                if (expiration.IsRangeExpiration)
                {
                    // The lines at `[0]` and `[1]` exist here because range expirations are
                    // visible only in `Range` mode, where `SwitchToRangeView` has created them.
                    updownPriceMin_ValueChanged(null, null);

                    if (expiration.RangeMin == 0 && expiration.RangeMax == 0)
                    {
                        tickChartRange.HorizontalLines[1].Header = Strings.GEN_PredictedPrice;
                        tickChartRange.HorizontalLines[0].ValueDrawStyle = HorizontalLineValueDrawStyle.None;
                        tickChartRange.HorizontalLines[0].HeaderDrawStyle = HorizontalLineHeaderDrawStyle.None;
                    }
                    else
                    {
                        tickChartRange.HorizontalLines[1].Header = Strings.POS_MaxPrice;
                        tickChartRange.HorizontalLines[0].ValueDrawStyle = HorizontalLineValueDrawStyle.BelowLineAtRight;
                        tickChartRange.HorizontalLines[0].HeaderDrawStyle = HorizontalLineHeaderDrawStyle.BelowLineAtLeft;
                    }

                    tickChartRange.InvalidateMeasure();
                }

                UpdatePayout();
            }
            else
            {
                textblockPayoutPercent.Text = "0";
                textblockRangePayoutPercent.Text = "0";
            }
        }

        /// <summary>
        /// Maps the upper button to the command of the current game type; `Range` has its own
        /// button and is ignored here.
        /// </summary>
        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown:
                    OpenPosition(TradeCommand.BinaryBuy);
                    break;
                case BinaryGameType.EvenOdd:
                    OpenPosition(TradeCommand.BinaryEvenOpen);
                    break;
                case BinaryGameType.BigSmall:
                    OpenPosition(TradeCommand.BinaryBigOpen);
                    break;
            }
        }

        /// <summary>
        /// Lower-button counterpart of `buttonUp_Click`: sell, odd or small.
        /// </summary>
        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown:
                    OpenPosition(TradeCommand.BinarySell);
                    break;
                case BinaryGameType.EvenOdd:
                    OpenPosition(TradeCommand.BinaryOddOpen);
                    break;
                case BinaryGameType.BigSmall:
                    OpenPosition(TradeCommand.BinarySmallOpen);
                    break;
            }
        }

        private void buttonBuyRange_Click(object sender, RoutedEventArgs e)
        {
            OpenPosition(TradeCommand.BinaryRangeOpen);
        }

        /// <summary>
        /// Disabled at once so repeated clicks do not send repeated close requests. After an error
        /// it is not re-enabled here; the next timer tick does that through
        /// `UpdateCloseNowButtonContent` when the close mode allows it.
        /// </summary>
        private void buttonClosePosition_Click(object sender, RoutedEventArgs e)
        {
            buttonClosePosition.IsEnabled = false;
            TradeManager.Instance.RequestBinaryClosePosition(_position.Id, (ErrorEventArgs error) =>
            {
                if (!this.IsLoaded)
                {
                    return;
                }

                if (error != null)
                {
                    SetStatus(error.Message);
                }
            });
        }

        /// <summary>
        /// Moves the max line and refreshes the payout, then keeps the band width in points between
        /// the expiration's `RangeMin` and `RangeMax` by moving the min price, so the max stays
        /// where the user put it. Example with Multiply 100000, Point 0.00001 and `RangeMin` 10:
        /// max 1.23500 and min 1.23495 give diff 5, so min becomes 1.23490. That raises the min
        /// handler, which finds diff 10 and changes nothing further.
        /// </summary>
        private void updownPriceMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The lines exist only after the range view has been opened once.
            if (tickChartRange.HorizontalLines.Count > 0 && updownPriceMax.Value != null)
            {
                tickChartRange.HorizontalLines[1].Value = (double)updownPriceMax.Value.Value;
                tickChartRange.AdjustAxis();
                UpdatePayout();
            }

            BinaryExpirationInfo expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration != null && expiration.IsRangeExpiration && updownPriceMin.Value != null && updownPriceMax.Value != null)
            {
                int diff = (int)(Math.Round(updownPriceMax.Value.Value * _symbol.Multiply) - Math.Round(updownPriceMin.Value.Value * _symbol.Multiply));
                if (diff < expiration.RangeMin)
                {
                    updownPriceMin.Value = updownPriceMax.Value.Value - (decimal)expiration.RangeMin * _symbol.Point;
                }

                if (diff > expiration.RangeMax)
                {
                    updownPriceMin.Value = updownPriceMax.Value.Value - (decimal)expiration.RangeMax * _symbol.Point;
                }
            }
        }

        /// <summary>
        /// Mirror of `updownPriceMax_ValueChanged`: moves the min line, then moves the max price to
        /// bring the width back within limits, keeping the min fixed.
        /// </summary>
        private void updownPriceMin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (tickChartRange.HorizontalLines.Count > 0 && updownPriceMin.Value != null)
            {
                tickChartRange.HorizontalLines[0].Value = (double)updownPriceMin.Value.Value;
                tickChartRange.AdjustAxis();
                UpdatePayout();
            }

            BinaryExpirationInfo expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration != null && expiration.IsRangeExpiration && updownPriceMin.Value != null && updownPriceMax.Value != null)
            {
                int diff = (int)(Math.Round(updownPriceMax.Value.Value * _symbol.Multiply) - Math.Round(updownPriceMin.Value.Value * _symbol.Multiply));
                if (diff < expiration.RangeMin)
                {
                    updownPriceMax.Value = updownPriceMin.Value.Value + (decimal)expiration.RangeMin * _symbol.Point;
                }

                if (diff > expiration.RangeMax)
                {
                    updownPriceMax.Value = updownPriceMin.Value.Value + (decimal)expiration.RangeMax * _symbol.Point;
                }
            }
        }

        /// <summary>
        /// Validates in order: amount, expiration and, for a range, a range expiration, both
        /// prices, width limits and offset. The first failure shows a message box and stops. It
        /// then locks the inputs and sends the request; the callback either switches to view mode
        /// or unlocks again. `priceMin` and `priceMax` stay 0 for non-range commands.
        /// </summary>
        private void OpenPosition(TradeCommand command)
        {
            decimal investment;
            if (!decimal.TryParse(comboboxInvestment.Text, out investment))
            {
                MessageBox.Show(Strings.MSG_InvestmentMustBeNumber, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Rounded to the account's currency precision using `Math.Round`'s default rounding to
            // even, e.g. 10.005 at precision 2 becomes 10.00.
            investment = Math.Round(investment, TradeManager.Instance.Account.CurrencyPrecision);

            BinaryExpirationInfo expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration == null)
            {
                MessageBox.Show(Strings.MSG_WrongValueOfExpiration, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            decimal priceMin, priceMax;
            priceMin = priceMax = 0;
            if (command == TradeCommand.BinaryRangeOpen)
            {
                if (!expiration.IsRangeExpiration)
                {
                    MessageBox.Show(Strings.MSG_WrongValueOfExpiration, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (updownPriceMin.Value == null)
                {
                    MessageBox.Show(Strings.MSG_WrongMinimumPrice, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (updownPriceMax.Value == null)
                {
                    MessageBox.Show(Strings.MSG_WrongMaximumPrice, Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                priceMin = updownPriceMin.Value.Value;
                priceMax = updownPriceMax.Value.Value;

                // Width in points, from each price scaled by Multiply and rounded, e.g. 1.23450
                // and 1.23400 at Multiply 100000 give 50.
                int range = (int)(Math.Round(priceMax * _symbol.Multiply) - Math.Round(priceMin * _symbol.Multiply));
                if (range < 0 || range < expiration.RangeMin)
                {
                    MessageBox.Show(string.Format(Strings.MSG_WrongRange_MinimumRangeIs, expiration.RangeMin), Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                if (range > expiration.RangeMax)
                {
                    MessageBox.Show(string.Format(Strings.MSG_WrongRange_MaximumRangeIs, expiration.RangeMax), Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Distance in points from the current ask to the nearer band edge. A band above
                // the price uses min minus price, e.g. 1.23450 against 1.23400 gives 50. Otherwise
                // price minus max is used, which is negative when the price lies inside the band.
                int offset = 0;
                if (priceMin >= _currentPrice)
                {
                    offset = (int)Math.Round((priceMin - _currentPrice) * _symbol.Multiply);
                }
                else
                {
                    offset = (int)Math.Round((_currentPrice - priceMax) * _symbol.Multiply);
                }

                if (offset < expiration.RangeOffset)
                {
                    MessageBox.Show(string.Format(Strings.MSG_WrongRange_MinimumOffsetIs, expiration.RangeOffset), Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            // All inputs are locked while the open request is pending. An error unlocks them
            // again.
            EnableTradeButton(buttonUp, false);
            EnableTradeButton(buttonDown, false);
            EnableTradeButton(buttonBuyRange, false);

            comboboxBinaryGameType.IsEnabled = false;
            comboboxExpiration.IsEnabled = false;
            comboboxInvestment.IsEnabled = false;
            updownPriceMin.IsEnabled = false;
            updownPriceMax.IsEnabled = false;

            // On success the window keeps the returned position and saves game type, investment
            // and period for this symbol. It then turns into the position view in place. On error
            // it reports, unlocks the inputs and lets `comboboxInvestment_TextChanged` decide
            // which trade buttons to re-enable.
            TradeManager.Instance.RequestBinaryOpenPosition(command, _symbol.Symbol, investment, expiration.PeriodSeconds, priceMin, priceMax, (BinaryPosition position, ErrorEventArgs error) =>
            {
                if (!this.IsLoaded)
                {
                    return;
                }

                if (error == null)
                {
                    _position = position;
                    SettingsController.Instance.BinaryPositionWindowSettings.SetLastPositionSettings(_symbol.Symbol, GetCurrentBinaryGameType(), investment, expiration.PeriodSeconds);

                    SwitchToViewPosition();
                    InitializeTickChartPosition();
                }
                else
                {
                    SetStatus(error.Message);
                    comboboxBinaryGameType.IsEnabled = true;
                    comboboxExpiration.IsEnabled = true;
                    comboboxInvestment.IsEnabled = true;
                    updownPriceMin.IsEnabled = true;
                    updownPriceMax.IsEnabled = true;
                    comboboxInvestment_TextChanged(null, null);
                }
            });
        }

        #endregion
        #region Helpers
        /// <summary>
        /// A disabled trade button is also greyed through its foreground, not only through
        /// `IsEnabled`.
        /// </summary>
        private void EnableTradeButton(Button button, bool enabled)
        {
            button.IsEnabled = enabled;
            button.Foreground = enabled ? Brushes.White : Brushes.Gray;
        }

        /// <summary>
        /// Shows the payout if the trade wins: stake times (1 + profit fraction), with the fraction
        /// as a whole percent, e.g. 10 at 0.85 shows 85 and 18.50. Without an expiration the
        /// fraction is 0, so the payout equals the stake. An invalid amount shows "-" and leaves
        /// the percent text as it was. Both grids get the same texts.
        /// </summary>
        private void UpdatePayout()
        {
            decimal volume;
            if (decimal.TryParse(comboboxInvestment.Text, out volume) && volume > 0)
            {
                volume = Math.Round(volume, 8);
                BinaryExpirationInfo expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
                decimal profit = expiration != null ? GetPayoutPercent(expiration) : 0;

                textblockPayoutPercent.Text = (profit * 100m).ToString("N0");
                textblockRangePayoutPercent.Text = textblockPayoutPercent.Text;
                textblockPayoutValue.Text = (volume * (1.0m + profit)).ToString(_currencyFormat);
                textblockRangePayoutValue.Text = textblockPayoutValue.Text;
            }
            else
            {
                textblockPayoutValue.Text = "-";
                textblockRangePayoutValue.Text = textblockPayoutValue.Text;
            }
        }

        /// <summary>
        /// Returns the profit as a fraction. A non-range expiration uses `ProfitPercent` as given.
        /// A range expiration returns 0 when a price is missing or the width is outside the limits.
        /// Otherwise the percent falls linearly from `RangeMinPercent` at the narrowest band to
        /// `RangeMaxPercent` at the widest, rounded to 2 places. Example: limits 10 and 50,
        /// percents 0.90 and 0.50, slope 0.01 per point; a width of 30 gives 0.90 − 0.01 × 20 =
        /// 0.70.
        /// </summary>
        private decimal GetPayoutPercent(BinaryExpirationInfo expiration)
        {
            if (expiration == null)
            {
                return 0;
            }

            if (expiration.IsRangeExpiration)
            {
                if (updownPriceMin.Value == null || updownPriceMax.Value == null)
                {
                    return 0;
                }

                decimal minRange = Math.Round(updownPriceMin.Value.Value * _symbol.Multiply);
                int diff = (int)(Math.Round(updownPriceMax.Value.Value * _symbol.Multiply) - minRange);
                if (diff < 0 || diff < expiration.RangeMin || diff > expiration.RangeMax)
                {
                    return 0;
                }

                // Equal limits leave a single allowed width and would make the slope below divide
                // by zero.
                if (expiration.RangeMax == expiration.RangeMin)
                {
                    return expiration.RangeMinPercent;
                }

                decimal tan = (expiration.RangeMinPercent - expiration.RangeMaxPercent) / ((decimal)expiration.RangeMax - (decimal)expiration.RangeMin);
                decimal profit = expiration.RangeMinPercent - tan * (diff - expiration.RangeMin);
                return Math.Round(profit, 2);
            }

            return expiration.ProfitPercent;
        }

        private void SetStatus(string message)
        {
            textblockStatus.Text = message;
            textblockStatus.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Counterpart of `SetStatus`. Hidden rather than collapsed, so the layout keeps its space.
        /// </summary>
        private void ClearStatus()
        {
            textblockStatus.Text = string.Empty;
            textblockStatus.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows the range grid. The min and max lines are created once, both at 0, and other code
        /// relies on the min line being index 0 and the max line index 1. A min line still at 0
        /// triggers seeding. The expiration period is carried across the filter change when the new
        /// subset has one with the same `PeriodSeconds`; otherwise the first entry is selected.
        /// </summary>
        private void SwitchToRangeView()
        {
            gridOpenBinaryPosition.Visibility = Visibility.Collapsed;
            gridOpenRangeBinaryPosition.Visibility = Visibility.Visible;

            if (tickChartRange.HorizontalLines.Count == 0)
            {
                HorizontalLine minLine = new HorizontalLine()
                {
                    ShowAlways = true,
                    Stroke = Brushes.Green,
                    StrokeThickness = 1,
                    Value = 0,
                    ValueFontSize = 12,
                    ValueDrawStyle = HorizontalLineValueDrawStyle.BelowLineAtRight,
                    Header = Strings.POS_MinPrice,
                    HeaderFontSize = 12,
                    HeaderDrawStyle = HorizontalLineHeaderDrawStyle.BelowLineAtLeft
                };

                HorizontalLine maxLine = new HorizontalLine()
                {
                    ShowAlways = true,
                    Stroke = Brushes.Green,
                    StrokeThickness = 1,
                    Value = 0,
                    ValueFontSize = 12,
                    ValueDrawStyle = HorizontalLineValueDrawStyle.AboveLineAtRight,
                    Header = Strings.POS_MaxPrice,
                    HeaderFontSize = 12,
                    HeaderDrawStyle = HorizontalLineHeaderDrawStyle.AboveLineAtLeft
                };

                tickChartRange.HorizontalLines.Add(minLine);
                tickChartRange.HorizontalLines.Add(maxLine);
            }

            if (tickChartRange.HorizontalLines[0].Value == 0)
            {
                InitializeRangeValues();
            }

            // Period 0 means no previous selection; reselection then falls to the first entry,
            // unless an expiration with period 0 exists.
            long prevSelectedPeriod = 0;
            if (comboboxExpiration.SelectedItem != null)
            {
                prevSelectedPeriod = (comboboxExpiration.SelectedItem as BinaryExpirationInfo).PeriodSeconds;
            }

            _binaryExpirationsView.Refresh();
            BinaryExpirationInfo prevSelectedExpiration = _binaryExpirationsView.Cast<BinaryExpirationInfo>().FirstOrDefault(exp => exp.PeriodSeconds == prevSelectedPeriod);
            if (prevSelectedExpiration != null)
            {
                comboboxExpiration.SelectedItem = prevSelectedExpiration;
            }
            else
            {
                comboboxExpiration.SelectedIndex = 0;
            }

            // The range button follows only whether any range expiration exists; the amount check
            // happens on the next text change or in `OpenPosition`.
            EnableTradeButton(buttonBuyRange, _binaryExpirationsView.Count > 0);
        }

        /// <summary>
        /// Seeds a band above the chart's `MaxValue`: max at +15 points and min at +5 points, e.g.
        /// 1.23400 with Point 0.00001 gives 1.23415 and 1.23405. Setting the prices fires their
        /// handlers, which move the lines, so the min line leaves 0 and the retries in
        /// `TradeManager_Tick` stop. With no chart data, nothing is set.
        /// </summary>
        private void InitializeRangeValues()
        {
            decimal lastValue = (decimal)tickChartRange.MaxValue;
            if (lastValue > 0)
            {
                updownPriceMax.Value = lastValue + _symbol.Point * 15;
                updownPriceMin.Value = lastValue + _symbol.Point * 5;
            }
        }

        /// <summary>
        /// Shows the up/down-style grid and reselects the expiration with the same period after the
        /// filter refresh, as `SwitchToRangeView` does, without touching the range lines.
        /// </summary>
        private void SwitchToUpDownView()
        {
            gridOpenBinaryPosition.Visibility = Visibility.Visible;
            gridOpenRangeBinaryPosition.Visibility = Visibility.Collapsed;

            long prevSelectedPeriod = 0;
            if (comboboxExpiration.SelectedItem != null)
            {
                prevSelectedPeriod = (comboboxExpiration.SelectedItem as BinaryExpirationInfo).PeriodSeconds;
            }

            _binaryExpirationsView.Refresh();
            BinaryExpirationInfo prevSelectedExpiration = _binaryExpirationsView.Cast<BinaryExpirationInfo>().FirstOrDefault(exp => exp.PeriodSeconds == prevSelectedPeriod);
            if (prevSelectedExpiration != null)
            {
                comboboxExpiration.SelectedItem = prevSelectedExpiration;
            }
            else
            {
                comboboxExpiration.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Hides the opening inputs, shows the position grid bound to `_position` and starts the
        /// refresh timer. The progress total is expiry minus open time in seconds. Elapsed starts
        /// at the total until the first timer tick replaces it with the real elapsed time.
        /// </summary>
        private void SwitchToViewPosition()
        {
            gridOpenBinaryPosition.Visibility = Visibility.Collapsed;
            gridOpenRangeBinaryPosition.Visibility = Visibility.Collapsed;
            gridViewBinaryPosition.Visibility = Visibility.Visible;

            comboboxBinaryGameType.Visibility = Visibility.Hidden;
            textblockInvestment.Visibility = Visibility.Hidden;
            comboboxInvestment.Visibility = Visibility.Hidden;
            textblockExpiry.Visibility = Visibility.Hidden;
            comboboxExpiration.Visibility = Visibility.Hidden;

            // The status text moves right-aligned into the space the hidden opening inputs leave.
            textblockStatus.Margin = new Thickness(340, 0, 0, 0);
            textblockStatus.TextAlignment = TextAlignment.Right;

            roundProgress.TotalSeconds = (int)(_position.ExpiryTime - _position.OpenTime).TotalSeconds;
            roundProgress.CurrentSeconds = roundProgress.TotalSeconds;

            gridViewBinaryPosition.DataContext = _position;

            _refreshTimerUI.Start();
        }

        /// <summary>
        /// Decides whether early close is offered and at what cost. With manual close enabled and a
        /// freeze time, the button is hidden during the first and last `FreezeTimeSeconds`, e.g. a
        /// 60 s position with freeze 10 offers it only between 10 s and 50 s elapsed. `Static` mode
        /// charges a fixed commission, e.g. 10 × 0.05 = 0.50. `Dynamic` mode scales by the elapsed
        /// fraction. In `Disabled` mode without freeze, nothing here changes the button.
        /// </summary>
        private void UpdateCloseNowButtonContent()
        {
            DateTime serverNow = DateTime.Now + _position.ServerTimeDiff;
            if (_position.ManualCloseMode != BinaryPositionManualCloseMode.Disabled && _position.FreezeTimeSeconds > 0)
            {
                if ((serverNow - _position.OpenTime).TotalSeconds < _position.FreezeTimeSeconds || (_position.ExpiryTime - serverNow).TotalSeconds < _position.FreezeTimeSeconds)
                {
                    buttonClosePosition.Visibility = Visibility.Hidden;
                    textblockWinLoss.Visibility = Visibility.Hidden;
                    return;
                }
            }

            if (_position.ManualCloseMode == BinaryPositionManualCloseMode.Static)
            {
                buttonClosePosition.Visibility = Visibility.Visible;
                textblockWinLoss.Visibility = Visibility.Visible;

                decimal loss = _position.Volume * _position.ManualCloseCommissionPercent;
                buttonClosePosition.IsEnabled = true;
                textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusLoss, loss);
                textblockWinLoss.Foreground = Brushes.Red;
            }
            else if (_position.ManualCloseMode == BinaryPositionManualCloseMode.Dynamic)
            {
                buttonClosePosition.Visibility = Visibility.Visible;
                textblockWinLoss.Visibility = Visibility.Visible;

                // Elapsed share of the position's life, e.g. 30 s into a 60 s position gives 0.5.
                decimal percent = (decimal)((serverNow - _position.OpenTime).TotalMilliseconds / (_position.ExpiryTime - _position.OpenTime).TotalMilliseconds);

                // The position wins as GetPositionWinState judges it for its command; a price
                // equal to the open price of an Up/Down position counts as a loss.
                bool winCondition = GetPositionWinState() == true;

                if (winCondition)
                {
                    // Winning example: stake 10, profit 0.8, half elapsed, commission 0.05 gives
                    // 4.00 − 0.50 = 3.50. A negative result hides the offer and disables the
                    // button.
                    decimal profit = _position.Volume * _position.ProfitPercent * percent;
                    profit -= _position.Volume * _position.ManualCloseCommissionPercent;
                    if (profit < 0)
                    {
                        buttonClosePosition.IsEnabled = false;
                        textblockWinLoss.Text = string.Empty;
                    }
                    else
                    {
                        buttonClosePosition.IsEnabled = true;
                        textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusWin, profit);
                        textblockWinLoss.Foreground = Brushes.Green;
                    }
                }
                else
                {
                    // Losing example: stake 10, `LossPercent` 0, half elapsed, commission 0.05.
                    // `lossPayout` is 10 and the loss is 5 + 0.5 = 5.50. A loss above `lossPayout`
                    // disables the button.
                    decimal lossPayout = _position.Volume - _position.Volume * _position.LossPercent;
                    decimal loss = lossPayout * percent + _position.Volume * _position.ManualCloseCommissionPercent;
                    if (loss > lossPayout)
                    {
                        buttonClosePosition.IsEnabled = false;
                        textblockWinLoss.Text = string.Empty;
                    }
                    else
                    {
                        buttonClosePosition.IsEnabled = true;
                        textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusLoss, loss);
                        textblockWinLoss.Foreground = Brushes.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the result if the position settled now. A win pays `Volume` × `ProfitPercent`. A
        /// loss shows `Volume` × `LossPercent` − `Volume`, e.g. 10 × 0.1 − 10 = −9. A tie or
        /// unknown command leaves 0 in black.
        /// </summary>
        private void UpdateProfitContent()
        {
            textblockCurrentPrice.Foreground = Brushes.Black;
            textblockPayout.Foreground = Brushes.Black;
            textblockPayout.Text = 0.0M.ToString(_currencyFormat);

            bool? win = GetPositionWinState();
            if (win == true)
            {
                textblockCurrentPrice.Foreground = Brushes.Green;
                textblockPayout.Foreground = Brushes.Green;

                textblockPayout.Text = (_position.Volume * _position.ProfitPercent).ToString(_currencyFormat);
            }
            else if (win == false)
            {
                textblockCurrentPrice.Foreground = Brushes.Red;
                textblockPayout.Foreground = Brushes.Red;

                textblockPayout.Text = (_position.Volume * _position.LossPercent - _position.Volume).ToString(_currencyFormat);
            }
        }

        /// <summary>
        /// Judges the position against `_currentPrice`: true wins, false loses. Null covers a tie
        /// for `BinaryBuy`/`BinarySell` and any command not listed.
        /// </summary>
        private bool? GetPositionWinState()
        {
            switch (_position.Command)
            {
                case TradeCommand.BinaryBuy:
                    if (_currentPrice > _position.OpenPrice)
                    {
                        return true;
                    }
                    else if (_currentPrice < _position.OpenPrice)
                    {
                        return false;
                    }

                    break;
                case TradeCommand.BinarySell:
                    if (_currentPrice < _position.OpenPrice)
                    {
                        return true;
                    }
                    else if (_currentPrice > _position.OpenPrice)
                    {
                        return false;
                    }

                    break;
                case TradeCommand.BinaryBigOpen:
                    // Big/Small looks at the last quoted digit. With Precision 5 and price
                    // 1.23457, scaling by 10^4 gives 12345.7; the fraction times 10 is 7, so the
                    // digit is 7, which is Big (5 or more).
                    decimal multBig = (decimal)Math.Pow(10.0, _symbol.Precision - 1);
                    decimal valueBig = _currentPrice * multBig;
                    int numBig = (int)((valueBig - decimal.Truncate(valueBig)) * 10);
                    if (numBig >= 5)
                    {
                        return true;
                    }

                    return false;
                case TradeCommand.BinarySmallOpen:
                    // Same digit as for `BinaryBigOpen`; Small wins on 0 to 4, so 1.23457 loses.
                    decimal multSmall = (decimal)Math.Pow(10.0, _symbol.Precision - 1);
                    decimal valueSmall = _currentPrice * multSmall;
                    int numSmall = (int)((valueSmall - decimal.Truncate(valueSmall)) * 10);
                    if (numSmall < 5)
                    {
                        return true;
                    }

                    return false;
                case TradeCommand.BinaryEvenOpen:
                    // Even/Odd tests the last quoted digit. With Precision 5 and price 1.23456 the
                    // scaled value is 123456, which is even. Truncate cuts a price carrying more
                    // decimals than Precision, not rounds it, before the test.
                    decimal multEven = (decimal)Math.Pow(10.0, _symbol.Precision);
                    if (decimal.Truncate(_currentPrice * multEven) % 2 == 0)
                    {
                        return true;
                    }

                    return false;
                case TradeCommand.BinaryOddOpen:
                    // Same scaled value as for `BinaryEvenOpen`, winning on the opposite parity,
                    // so 1.23457 at Precision 5 wins.
                    decimal multOdd = (decimal)Math.Pow(10.0, _symbol.Precision);
                    if (decimal.Truncate(_currentPrice * multOdd) % 2 != 0)
                    {
                        return true;
                    }

                    return false;
                case TradeCommand.BinaryRangeOpen:
                    // Both bounds are inclusive, so a price exactly on the min or max line counts
                    // as a win.
                    return _currentPrice >= _position.RangePriceMin && _currentPrice <= _position.RangePriceMax;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Set by `Show`/`ShowDialog` before any request or chart setup that reads it.
        /// </summary>
        private SymbolBase _symbol;
        /// <summary>
        /// Null while opening; `TradeManager_Tick` and `RefreshUI_Tick` branch on it. Set by the
        /// view overloads or by a successful open request.
        /// </summary>
        private BinaryPosition _position;
        /// <summary>
        /// 0 until the first tick of the symbol arrives; the bid for `BinaryBuy` positions and the
        /// ask otherwise.
        /// </summary>
        private decimal _currentPrice;
        /// <summary>
        /// Read from the account once at construction and used for every money text.
        /// </summary>
        private string _currencyFormat;

        /// <summary>
        /// Holds every expiration received; the combo shows them only through
        /// `_binaryExpirationsView`, which applies `FilterExpirations`.
        /// </summary>
        private ObservableCollection<BinaryExpirationInfo> _binaryExpirations;
        private ListCollectionView _binaryExpirationsView;

        /// <summary>
        /// Runs only in view mode and stops itself once the position has settled, or when the
        /// window closes.
        /// </summary>
        private DispatcherTimer _refreshTimerUI;
    }
}
