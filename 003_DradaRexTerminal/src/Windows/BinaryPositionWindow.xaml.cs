/*
 * Opens a binary option trade on one symbol, or follows a position that is already open, in one
 * window with two modes. With a symbol, the tick chart is filled from the cache, and once the
 * window has loaded, expirations and instrument info are requested from TradeManager; their
 * callbacks fill the combo boxes and gate the Up/Down buttons. A button click maps game type and
 * direction to a TradeCommand, and a successful open switches the window to the viewing mode. In
 * that mode a 250 ms timer redraws the countdown, win state and manual-close offer from _position
 * and the latest bid. It stops once the status leaves LIVE.
 */
using DradaRex.Core;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Settings;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DradaRex.Terminal.Windows
{
    public partial class BinaryPositionWindow : Window
    {
        /// <summary>
        /// Set by every Show/ShowDialog overload before anything reads it; the position overloads
        /// look it up with FindSymbol. TradeManager_Tick filters on its Symbol and
        /// GetPositionWinState uses its Precision.
        /// </summary>
        private SymbolBase _symbol;
        /// <summary>
        /// Null while the window is in opening mode. It becomes non-null through a position
        /// overload or a successful open callback, and from then on ticks stop feeding the chart
        /// and the timer drives the viewing UI.
        /// </summary>
        private BinaryPosition _position;
        /// <summary>
        /// Latest bid for _symbol, written by TradeManager_Tick in both modes; it stays at the
        /// decimal default 0 until the first matching tick arrives.
        /// </summary>
        private decimal _currentPrice;
        /// <summary>
        /// Started only by SwitchToViewPosition, and stopped when the position leaves LIVE or the
        /// window closes.
        /// </summary>
        private DispatcherTimer _refreshTimerUI;

        public BinaryPositionWindow()
        {
            InitializeComponent();
            _refreshTimerUI = new DispatcherTimer();
            _refreshTimerUI.Tick += RefreshUI_Tick;
            _refreshTimerUI.Interval = new TimeSpan(0, 0, 0, 0, 250);  // every 250 ms

            // Stays collapsed unless InitializeInstrument finds more than one enabled game type,
            // and SwitchToViewPosition collapses it again.
            comboboxBinaryGameType.Visibility = Visibility.Collapsed;

            // Инициализация возможных сумм
            comboboxInvestment.Items.Add("5");
            comboboxInvestment.Items.Add("25");
            comboboxInvestment.Items.Add("50");
            comboboxInvestment.Items.Add("100");
            comboboxInvestment.Items.Add("500");
            comboboxInvestment.Items.Add("1000");

            // Both trade buttons start disabled; comboboxInvestment_TextChanged enables them only
            // when expirations have arrived and the amount is positive.
            EnableTradeButton(buttonUp, false);
            EnableTradeButton(buttonDown, false);

            // Subscribed for the window's lifetime and removed in OnClosed; without that, the
            // singleton's event would keep a closed window reachable and still receiving ticks.
            TradeManager.Instance.Tick += TradeManager_Tick;
        }

        /// <summary>
        /// Modal opening mode for a symbol.
        /// </summary>
        public bool? ShowDialog(BinarySymbol symbol)
        {
            _symbol = symbol;

            textblockAsset.Text = symbol.Symbol;
            gridOpenBinaryPosition.DataContext = symbol;
            // Added before ShowDialog runs, so the handler fires on the first load.
            Loaded += (sender, e) => { InitializeExpirations(); InitializeInstrument(); };
            // Chart gets cached history now; later ticks are appended by TradeManager_Tick only
            // while _position is null.
            InitializeTickChart();

            // Only the investment is restored here. The expiration and the game type are restored
            // in their own callbacks, after their lists have been filled. If setting the text
            // raises comboboxInvestment_TextChanged, the buttons stay disabled because
            // comboboxExpiration is still empty.
            var lastSettings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
            if (lastSettings != null)
            {
                comboboxInvestment.Text = lastSettings.Investment.ToString();
            }

            return ShowDialog();
        }

        /// <summary>
        /// Modal viewing mode for an existing position. The expiration and instrument requests and
        /// the tick chart are skipped; _symbol is still needed for tick filtering and digit-based
        /// win states.
        /// </summary>
        public bool? ShowDialog(BinaryPosition position)
        {
            _symbol = TradeManager.Instance.FindSymbol(position.Symbol);
            _position = position;

            textblockAsset.Text = position.Symbol;
            // Starts the refresh timer before the window is shown.
            SwitchToViewPosition();

            return ShowDialog();
        }

        /// <summary>
        /// Non-modal counterpart of ShowDialog(BinarySymbol) with the same setup, ending in
        /// base.Show instead of a modal loop.
        /// </summary>
        public new void Show(BinarySymbol symbol)
        {
            _symbol = symbol;

            textblockAsset.Text = symbol.Symbol;
            gridOpenBinaryPosition.DataContext = symbol;
            Loaded += (sender, e) => { InitializeExpirations(); InitializeInstrument(); };
            InitializeTickChart();

            var lastSettings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
            if (lastSettings != null)
            {
                comboboxInvestment.Text = lastSettings.Investment.ToString();
            }

            base.Show();
        }

        /// <summary>
        /// Non-modal counterpart of ShowDialog(BinaryPosition).
        /// </summary>
        public new void Show(BinaryPosition position)
        {
            _symbol = TradeManager.Instance.FindSymbol(position.Symbol);
            _position = position;

            textblockAsset.Text = position.Symbol;
            SwitchToViewPosition();

            base.Show();
        }

        /// <summary>
        /// Pairs with the constructor: stops the timer and removes the tick subscription. Request
        /// callbacks still pending after this are discarded by their IsLoaded checks.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _refreshTimerUI.Stop();
            TradeManager.Instance.Tick -= TradeManager_Tick;
        }

        /// <summary>
        /// Requests the expiration periods for _symbol. On success the callback fills the
        /// expiration list, unlocks the investment box and recomputes the button state; on error it
        /// only shows the message.
        /// </summary>
        private void InitializeExpirations()
        {
            TradeManager.Instance.RequestBinaryExpirationInfo(_symbol.Symbol, (expirations, error) =>
            {
                // Callbacks can arrive after the window has closed. IsLoaded is false then, so
                // the result is dropped and does not touch controls that are gone. The requests
                // are sent once the window has loaded, so no answer comes before that.
                if (!IsLoaded)
                    return;

                if (error == null)
                {
                    foreach (var item in expirations)
                    {
                        comboboxExpiration.Items.Add(item);
                    }
                    // Selecting the first entry raises comboboxExpiration_SelectionChanged, which
                    // fills in the payout percent and payout before any saved expiration replaces
                    // it.
                    comboboxExpiration.SelectedIndex = 0;

                    // Trading is enabled only after the expirations arrive, because OpenPosition
                    // needs a selected expiration, and only for a positive amount, as when it is
                    // typed.
                    comboboxInvestment.IsEnabled = true;
                    comboboxInvestment_TextChanged(null, null);

					var lastSettings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
					if (lastSettings != null)
					{
						// Matched by PeriodSeconds rather than by reference, because the saved
						// settings hold only the period while the list holds freshly received
						// objects.
						var lastExpiration = expirations.FirstOrDefault(exp => exp.PeriodSeconds == lastSettings.PeriodSeconds);
						if (lastExpiration != null)
						{
							comboboxExpiration.SelectedItem = lastExpiration;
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
        /// Builds the game type list from the instrument's enabled commands. Each type is offered
        /// when its BinaryBuy, BinaryBigOpen or BinaryEvenOpen command is present; the paired
        /// command used by buttonDown is not checked here.
        /// </summary>
        private void InitializeInstrument()
        {
            TradeManager.Instance.RequestBinaryInstrumentInfo(_symbol.Symbol, (instrument, error) =>
            {
                if (!IsLoaded)
                    return;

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

                    if (comboboxBinaryGameType.Items.Count > 0)
                    {
                        // This selection raises comboboxBinaryGameType_SelectionChanged, so the
                        // button captions follow it. If no type is enabled, nothing is selected
                        // and GetCurrentBinaryGameType falls back to UpDown.
                        comboboxBinaryGameType.SelectedIndex = 0;
						var lastSettings = SettingsController.Instance.BinaryPositionWindowSettings.GetLastPositionSettings(_symbol.Symbol);
						if (lastSettings != null)
						{
							comboboxBinaryGameType.SelectedItem = lastSettings.GameType;
						}

						// A single game type stays selected but hidden, since there is nothing to
						// choose.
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

        private void InitializeTickChart()
        {
            // Precision is set before any value is added, so that cached values are shown with the
            // symbol's number of digits.
            tickChart.ValuesPrecision = (int)_symbol.Precision;

            var ticks = TradeManager.Instance.TicksCache.GetTicks(_symbol.Symbol);
            if (ticks != null)
            {
                foreach (var tick in ticks)
                {
                    tickChart.AddValue((double)tick.Bid, (double)tick.Ask);
                }
                // AdjustAxis is called only when the cache holds more ticks than the chart keeps.
                if (ticks.Count > tickChart.MaxValuesCount)
                {
                    tickChart.AdjustAxis();
                }
            }
        }

        /// <summary>
        /// No selection occurs before instrument info arrives, after it fails, or when no type is
        /// enabled. In each of these cases UpDown is used, so the buttons map to BinaryBuy and
        /// BinarySell.
        /// </summary>
        private BinaryGameType GetCurrentBinaryGameType()
        {
            if (comboboxBinaryGameType.SelectedItem == null)
                return BinaryGameType.UpDown;
            return (BinaryGameType)comboboxBinaryGameType.SelectedItem;
        }

        /// <summary>
        /// Ticks for other symbols are ignored. The bid is stored in both modes, because the win
        /// state in viewing mode compares it with the open price.
        /// </summary>
        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (e.Symbol == _symbol.Symbol)
            {
                _currentPrice = e.Bid;

                if (_position == null)
                {
                    tickChart.AddValue((double)e.Bid, (double)e.Ask);
                }
            }
        }

        /// <summary>
        /// Runs every 250 ms in viewing mode only. While LIVE it advances the countdown and the
        /// close and profit displays; once the status changes it draws the final result once and
        /// stops itself.
        /// </summary>
        private void RefreshUI_Tick(object sender, EventArgs e)
        {
            if (_position != null)
            {
                if (_position.Status == BinaryPositionStatus.LIVE)
                {
					// Server time is estimated as the local clock plus the position's
					// ServerTimeDiff; UpdateCloseNowButtonContent uses the same estimate.
					var serverNow = DateTime.Now + _position.ServerTimeDiff;
                    double secondsRest = (_position.ExpiryTime - serverNow).TotalSeconds;

                    if (secondsRest >= 0)
                    {
                        // Example: a 60 s position with 15 s left shows CurrentSeconds 45. Once
                        // secondsRest turns negative while the status is still LIVE, nothing is
                        // redrawn until the status changes.
                        roundProgress.CurrentSeconds = roundProgress.TotalSeconds - secondsRest;
                        UpdateCloseNowButtonContent();
                        UpdateProfitContent();
                    }
                }
                else
                {
                    // Закончить обновлять UI и обновить только итоги
                    _refreshTimerUI.Stop();

                    // WIN is green, LOSS is red and any other final status is black; the price
                    // text and the progress caption reuse the same brush.
                    Brush color = (_position.Status == BinaryPositionStatus.WIN ? Brushes.Green
                        : _position.Status == BinaryPositionStatus.LOSS ? Brushes.Red
                        : Brushes.Black);

                    textblockPayout.Foreground = color;
                    // Net result, for example Payout 180 on Volume 100 shows 80.00, and Payout 0
                    // shows -100.00.
                    textblockPayout.Text = (_position.Payout - _position.Volume).ToString("N2");
                    textblockCurrentPrice.Foreground = textblockPayout.Foreground;

                    roundProgress.Text = _position.Status.ToString();
                    roundProgress.TextForeground = textblockPayout.Foreground;

                    // A final position can no longer be closed manually, so the close offer is
                    // removed.
                    buttonClosePosition.Visibility = Visibility.Collapsed;
                    textblockWinLoss.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Only changes the button captions; the command sent for each button is chosen again on
        /// click. Game types outside the three cases leave the captions as they were.
        /// </summary>
        private void comboboxBinaryGameType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown:
                    buttonUp.Content = Strings.GEN_Up;
                    buttonDown.Content = Strings.GEN_Down;
                    break;
                case BinaryGameType.EvenOdd:
                    buttonUp.Content = Strings.GEN_Even;
                    buttonDown.Content = Strings.GEN_Odd;
                    break;
                case BinaryGameType.BigSmall:
                    buttonUp.Content = Strings.GEN_Big;
                    buttonDown.Content = Strings.GEN_Small;
                    break;
            }
        }

        /// <summary>
        /// Also called directly with null arguments, from InitializeExpirations and from the
        /// OpenPosition error path, to recompute the button state. Example: "0" or a non-number
        /// disables both buttons; "25" enables them only once comboboxExpiration has items. The
        /// text is parsed with the current culture.
        /// </summary>
        private void comboboxInvestment_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal outValue;

            if (decimal.TryParse(comboboxInvestment.Text, out outValue)
                && outValue > 0)
            {
                EnableTradeButton(buttonUp, comboboxExpiration.Items.Count > 0);
                EnableTradeButton(buttonDown, comboboxExpiration.Items.Count > 0);
            }
            else
            {
                EnableTradeButton(buttonUp, false);
                EnableTradeButton(buttonDown, false);
            }

            UpdatePayout();
        }

        private void comboboxExpiration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration != null)
            {
                // ProfitPercent is a fraction, so 0.8 is shown as "80". A null selection leaves
                // the previous percent and payout on screen.
                textblockPayoutPercent.Text = (expiration.ProfitPercent * 100).ToString("N0");
                UpdatePayout();
            }
        }

        /// <summary>
        /// Up side of each game type: BinaryBuy, BinaryEvenOpen or BinaryBigOpen. buttonDown_Click
        /// sends the opposite command of the same type.
        /// </summary>
        private void buttonUp_Click(object sender, RoutedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown: OpenPosition(TradeCommand.BinaryBuy); break;
                case BinaryGameType.EvenOdd: OpenPosition(TradeCommand.BinaryEvenOpen); break;
                case BinaryGameType.BigSmall: OpenPosition(TradeCommand.BinaryBigOpen); break;
            }
        }

        private void buttonDown_Click(object sender, RoutedEventArgs e)
        {
            switch (GetCurrentBinaryGameType())
            {
                case BinaryGameType.UpDown: OpenPosition(TradeCommand.BinarySell); break;
                case BinaryGameType.EvenOdd: OpenPosition(TradeCommand.BinaryOddOpen); break;
                case BinaryGameType.BigSmall: OpenPosition(TradeCommand.BinarySmallOpen); break;
            }
        }

        private void buttonClosePosition_Click(object sender, RoutedEventArgs e)
        {
            // Disabled to block a second request. On error the message is shown, and the button is
            // enabled again only when a later UpdateCloseNowButtonContent call reaches a branch
            // that sets IsEnabled. On success this callback does nothing; the final view appears
            // when _position.Status leaves LIVE.
            buttonClosePosition.IsEnabled = false;

            TradeManager.Instance.RequestBinaryClosePosition(_position.Id, error =>
            {
                if (!IsLoaded)
                    return;

                if (error != null)
                {
                    SetStatus(error.Message);
                }
            });
        }

        /// <summary>
        /// The amount is not checked for being positive here, because the buttons that call this
        /// method are enabled only for a positive amount.
        /// </summary>
        private void OpenPosition(TradeCommand command)
        {
            decimal investment;
            if (!decimal.TryParse(comboboxInvestment.Text, out investment))
            {
                MessageBox.Show("Investment must be a number.", Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            var expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
            if (expiration == null)
            {
                MessageBox.Show("Wrong value of expiration.", Strings.GEN_Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // All inputs lock while the request is pending. On error they unlock again beside the
            // status message.
            EnableTradeButton(buttonUp, false);
            EnableTradeButton(buttonDown, false);
            comboboxBinaryGameType.IsEnabled = false;
            comboboxExpiration.IsEnabled = false;
            comboboxInvestment.IsEnabled = false;

            // The request is sent with the period of the selected expiration, not the expiration
            // object itself.
            TradeManager.Instance.RequestBinaryOpenPosition(command, _symbol.Symbol, investment, expiration.PeriodSeconds, 0, 0, (position, error) =>
            {
                if (!IsLoaded)
                    return;

                if (error == null)
                {
                    _position = position;

                    // The game type is read in the callback, but its combo box has been locked
                    // since the request was sent, so it still matches the command that was opened.
                    SettingsController.Instance.BinaryPositionWindowSettings.SetLastPositionSettings(_symbol.Symbol, this.GetCurrentBinaryGameType(), investment, expiration.PeriodSeconds);

                    SwitchToViewPosition();
                }
                else
                {
                    SetStatus(error.Message);
                    comboboxBinaryGameType.IsEnabled = true;
                    comboboxExpiration.IsEnabled = true;
                    comboboxInvestment.IsEnabled = true;
                    // Recomputes the button state from the current text instead of simply enabling
                    // the buttons.
                    comboboxInvestment_TextChanged(null, null);
                }
            });
        }

        /// <summary>
        /// The foreground changes along with IsEnabled, so a disabled trade button also looks grey.
        /// </summary>
        private void EnableTradeButton(Button button, bool enabled)
        {
            button.IsEnabled = enabled;
            button.Foreground = enabled ? Brushes.White : Brushes.Gray;
        }

        private void UpdatePayout()
        {
            decimal outInvestment;

            if (decimal.TryParse(comboboxInvestment.Text, out outInvestment)
                && outInvestment > 0)
            {
                var expiration = comboboxExpiration.SelectedItem as BinaryExpirationInfo;
                decimal profitPercent = (expiration != null ? expiration.ProfitPercent : 0);
                // Example: an investment of 100 with ProfitPercent 0.8 shows 180.00. With no
                // expiration selected the percent counts as 0, and the investment itself is shown.
                textblockPayoutValue.Text = (outInvestment * (1 + profitPercent)).ToString("N2");
            }
            else
            {
                textblockPayoutValue.Text = "-";
            }
        }

        /// <summary>
        /// The message stays visible until the text is replaced; the shown code clears it nowhere.
        /// </summary>
        private void SetStatus(string message)
        {
            textblockStatus.Text = message;
            textblockStatus.Visibility = Visibility.Visible;
        }

        private void ClearStatus()
        {
            textblockStatus.Text = string.Empty;
            textblockStatus.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Switches the layout to viewing mode, binds the view grid to _position and starts the
        /// refresh timer. _position must be set before this is called.
        /// </summary>
        private void SwitchToViewPosition()
        {
            // Hide openning UI and show viewing UI
            rowOpenBinaryPosition.Height = new GridLength(0);
            rowViewBinaryPosition.Height = new GridLength(1, GridUnitType.Star);
            comboboxBinaryGameType.Visibility = Visibility.Collapsed;
            textblockInvestment.Visibility = Visibility.Collapsed;
            comboboxInvestment.Visibility = Visibility.Collapsed;
            textblockExpiry.Visibility = Visibility.Collapsed;
            comboboxExpiration.Visibility = Visibility.Collapsed;
            textblockStatus.Margin = new Thickness(340, 0, 0, 0);
            textblockStatus.TextAlignment = TextAlignment.Right;

            // Full span from open to expiry, truncated to whole seconds; for example, an expiry 60
            // s after open gives 60. The timer then sets CurrentSeconds from the time left.
            roundProgress.TotalSeconds = (int)(_position.ExpiryTime - _position.OpenTime).TotalSeconds;
            roundProgress.CurrentSeconds = roundProgress.TotalSeconds;

            gridViewBinaryPosition.DataContext = _position;

            _refreshTimerUI.Start();
        }

        /// <summary>
        /// Chooses how the manual-close offer looks. Inside a freeze window it is hidden; a Static
        /// mode shows a fixed commission loss; a Dynamic mode prices the close from the elapsed
        /// share Lt. In Disabled mode nothing outside the freeze window is changed here.
        /// </summary>
        private void UpdateCloseNowButtonContent()
        {
			DateTime serverNow = DateTime.Now + _position.ServerTimeDiff;

            // Example: FreezeTimeSeconds 10 on a 60 s position hides the offer during its first 10
            // s and its last 10 s.
            if (_position.ManualCloseMode != BinaryPositionManualCloseMode.Disabled 
                && _position.FreezeTimeSeconds > 0
                && ((serverNow - _position.OpenTime).TotalSeconds < _position.FreezeTimeSeconds
                        || (_position.ExpiryTime - serverNow).TotalSeconds < _position.FreezeTimeSeconds))
            {
                buttonClosePosition.Visibility = Visibility.Collapsed;
                textblockWinLoss.Visibility = Visibility.Collapsed;
            }
            else if (_position.ManualCloseMode == BinaryPositionManualCloseMode.Static)
            {
                buttonClosePosition.Visibility = Visibility.Visible;
                textblockWinLoss.Visibility = Visibility.Visible;

                // Example: Volume 100 with ManualCloseCommissionPercent 0.05 shows a loss of 5.00.
                decimal lossAmount = _position.Volume * _position.ManualCloseCommissionPercent;

                buttonClosePosition.IsEnabled = true;
                textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusLoss, lossAmount);
                textblockWinLoss.Foreground = Brushes.Red;
            }
            else if (_position.ManualCloseMode == BinaryPositionManualCloseMode.Dynamic)
            {
                // Lt - elapsed part of the position time

                buttonClosePosition.Visibility = Visibility.Visible;
                textblockWinLoss.Visibility = Visibility.Visible;

                // Example: 30 s elapsed of a 60 s position gives Lt = 0.5.
                decimal Lt = (decimal)((serverNow - _position.OpenTime).TotalMilliseconds / (_position.ExpiryTime - _position.OpenTime).TotalMilliseconds);

                // The position wins as GetPositionWinState judges it for its command; a price
                // equal to the open price of an Up/Down position counts as a loss.
                bool isWin = GetPositionWinState() == true;

                if (isWin)
                {
                    // формула для выигрыша:
                    // profit = Int * Pr * Lt - Int * Cmp

                    decimal winAmount = _position.Volume * _position.ProfitPercent * Lt;

                    winAmount -= (_position.Volume * _position.ManualCloseCommissionPercent);  // полный вывод плюс комисии

                    // Example with Volume 100, ProfitPercent 0.8 and commission 0.05: at Lt 0.5
                    // the offer is 40 − 5 = 35.00, and at Lt 0.05 it is 4 − 5 = −1, which is
                    // negative, so closing is disabled.
                    if (winAmount < 0)
                    {
                        buttonClosePosition.IsEnabled = false;
                        textblockWinLoss.Text = string.Empty;
                    }
                    else
                    {
                        buttonClosePosition.IsEnabled = true;
                        textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusWin, winAmount);
                        textblockWinLoss.Foreground = Brushes.Green;
                    }
                }
                else
                {
                    // формула для проигрыша:
                    // loss = (Int - Int*LossPercent)*Lt + Int*Cmp
                    decimal losePayout = _position.Volume - _position.Volume * _position.LossPercent;
                    decimal lossAmount = (losePayout * Lt) + _position.Volume * _position.ManualCloseCommissionPercent;

                    // Example with LossPercent 0.1 and commission 0.05: losePayout is 90. At Lt
                    // 0.5 the loss is 45 + 5 = 50, so closing is allowed; at Lt 0.99 it is 89.1 +
                    // 5 = 94.1, which exceeds 90, so closing is disabled.
                    if (lossAmount > losePayout)
                    {
                        buttonClosePosition.IsEnabled = false;
                        textblockWinLoss.Text = string.Empty;
                    }
                    else
                    {
                        buttonClosePosition.IsEnabled = true;
                        textblockWinLoss.Text = string.Format("{0}: {1:N2}", Strings.POS_StatusLoss, lossAmount);
                        textblockWinLoss.Foreground = Brushes.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the running result shown while the position is LIVE. If the win state is null,
        /// black text and 0.00 are kept.
        /// </summary>
        private void UpdateProfitContent()
        {
            textblockCurrentPrice.Foreground = Brushes.Black;
            textblockPayout.Foreground = Brushes.Black;
            textblockPayout.Text = "0.00";

            bool? isWinning = GetPositionWinState();
            if (isWinning == true)
            {
                textblockCurrentPrice.Foreground = Brushes.Green;
                textblockPayout.Foreground = Brushes.Green;
                // Example: Volume 100 with ProfitPercent 0.8 shows 80.00.
                textblockPayout.Text = (_position.Volume * _position.ProfitPercent).ToString("N2");
            }
            else if (isWinning == false)
            {
                textblockCurrentPrice.Foreground = Brushes.Red;
                textblockPayout.Foreground = Brushes.Red;
                // Example: Volume 100 with LossPercent 0.1 shows 10 − 100 = −90.00.
                textblockPayout.Text = (_position.Volume * _position.LossPercent - _position.Volume).ToString("N2");
            }
        }

        /// <summary>
        /// Returns positive/negative/none (null) state of current position by comparing current and open price.
        /// </summary>
        private bool? GetPositionWinState()
        {
            switch (_position.Command)
            {
                case TradeCommand.BinaryBuy:  // Up
                    if (_currentPrice > _position.OpenPrice) return true;  // current price is higher
                    else if (_currentPrice < _position.OpenPrice) return false; // current price is lower
                    else return null;
                case TradeCommand.BinarySell:  // Down
                    if (_currentPrice < _position.OpenPrice) return true;  // current price is lower
                    else if (_currentPrice > _position.OpenPrice) return false; // current price is higher
                    else return null;
                case TradeCommand.BinaryBigOpen: // Big
                    var digitBigOpen = (decimal)Math.Pow(10, _symbol.Precision - 1);
                    var valueAndDigitBig = _currentPrice * digitBigOpen;
                    // Worked example: with Precision 5 the multiplier is 10^4, so a price of
                    // 1.23457 becomes 12345.7. The fraction .7 times 10 gives 7, which counts as
                    // Big because it is at least 5. Only the last quoted digit decides the result.
                    var lastDigitBig = (valueAndDigitBig - decimal.Truncate(valueAndDigitBig)) * 10;
                    return (lastDigitBig >= 5);
                // Exact complement of the Big case, so for Big, Small, Even and Odd the method
                // never returns null.
                case TradeCommand.BinarySmallOpen:  // Small
                    var digitSmallOpen = (decimal)Math.Pow(10, _symbol.Precision - 1);
                    var valueAndDigitSmall = _currentPrice * digitSmallOpen;
                    var lastDigitSmall = (valueAndDigitSmall - decimal.Truncate(valueAndDigitSmall)) * 10;
                    return (lastDigitSmall < 5);
                // Example: with Precision 5, a price of 1.23457 becomes 123457, which is odd, so
                // Even returns false and Odd returns true.
                case TradeCommand.BinaryEvenOpen:  // Even
                    var digitEvenOpen = (decimal)Math.Pow(10, _symbol.Precision);
                    var even = (decimal.Truncate(_currentPrice * digitEvenOpen) % 2);
                    return even == 0;
                case TradeCommand.BinaryOddOpen:  // Odd
                    var digitOddOpen = (decimal)Math.Pow(10, _symbol.Precision);
                    var odd = (decimal.Truncate(_currentPrice * digitOddOpen) % 2);
                    return odd != 0;
                // Commands not listed above give null, which UpdateProfitContent shows as a
                // neutral 0.00.
                default:
                    return null;
            }
        }
    }
}
