/*
 * Drives one trading dialog that either opens a new market or pending order on a chosen symbol, or
 * modifies, closes or removes an existing position or pending order. Show(Symbol) starts the
 * new-order mode and Show(TradeItem) starts the edit mode, which hides the order-type and buy/sell
 * rows and shows the modify rows instead. The fields _symbol and _tradeItem are shared state:
 * every value-changed, tick and Bid-change event feeds UpdateOperationsButtons, which validates
 * the inputs against the current quotes and enables only the buttons whose request would pass
 * those checks. Each button handler freezes the controls, sends one request to TradeManager, and
 * in its callback reports the result in a message box and closes the window.
 */
using DradaRex.Terminal.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DradaRex.Core;
using DradaRex.Terminal.Localization;

namespace DradaRex.Terminal.Windows
{
	/// <summary>
	/// Interaction logic for OrderWindow.xaml
	/// </summary>
	public partial class OrderWindow : Window
    {
        /// <summary>
        /// The symbol whose quotes and price format drive validation. It is null until an
        /// instrument is selected or found, and every handler that reads quotes returns early while
        /// it is null.
        /// </summary>
        private Symbol _symbol;
        /// <summary>
        /// The existing position or pending order being edited. It stays null in new-order mode,
        /// which is how UpdateOperationsButtons tells the two modes apart.
        /// </summary>
        private TradeItem _tradeItem;
        private bool IsPendingOrder
        {
            // Index 1 of the order-type combo means a pending order and index 0 means a market
            // order, so the combo items must keep that order.
            get { return this.comboBoxOrderType.SelectedIndex == 1; }
        }

        public OrderWindow()
        {
            InitializeComponent();
            // Starts the window at its compact height with the trailing-stop and modify rows
            // collapsed to zero; Show(TradeItem) reopens the rows that the edit mode needs.
            this.Height = 330;

            this.rowTrailingStop.Height = new GridLength(0);
            this.rowModifyClosePosition.Height = new GridLength(0);
            this.rowModifyDeletePendingOrder.Height = new GridLength(0);

            // The expiry picker is usable only when the account allows pending orders to expire;
            // when it is disabled its value stays unset and no expiration is sent.
            this.dateTimePickerExpiry.IsEnabled = TradeManager.Instance.Account.EnableExpirationPendingOrders;

            // Subscribes to the singleton's tick stream for the chart. OnClosed must remove this
            // handler, or the manager keeps a reference to the closed window and goes on calling
            // into it.
            TradeManager.Instance.Tick += TradeManager_Tick;
        }

        private void OrderWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }
        
        public void Show(Symbol symbol)
        {
            // Supplies a snapshot list of the symbols. _symbol is not set here: it is filled and
            // subscribed to by comboBoxInstrument_SelectionChanged when an item becomes selected.
            this.comboBoxInstrument.ItemsSource = TradeManager.Instance.Symbols.ToList();

            this.LayoutRoot.DataContext = symbol;

            this.Show();
        }

        public void Show(TradeItem tradeItem)
        {
            // The title reads as kind, "#" plus id, the command's description, the volume with two
            // decimals and the symbol, for example "Position #42 Buy 1.50 EURUSD".
            this.Title = string.Format("{0} #{1} {2} {3:N2} {4}",
                    (tradeItem is Position) ? Strings.GEN_Position : Strings.GEN_PendingOrder,
                    tradeItem.Id, CustomEnumTypeConverter<TradeCommand>.GetDescription(tradeItem.Command), tradeItem.Volume, tradeItem.Symbol);

            this.comboBoxInstrument.ItemsSource = TradeManager.Instance.Symbols;

            // An existing trade cannot move to another instrument, so the picker is locked.
            this.comboBoxInstrument.IsEnabled = false;
            
            // When the trade's symbol is not in the manager's list, every control is frozen, the
            // window opens read-only, and all later update paths return early because _symbol is
            // null.
            _symbol = TradeManager.Instance.FindSymbol(tradeItem.Symbol) as Symbol;
            if (_symbol == null)
            {
                FreezeControls();
            }
            else
            {
                this.LayoutRoot.DataContext = _symbol;
            }

            _tradeItem = tradeItem;

            // The kind of trade is already fixed in edit mode, so the order-type and buy/sell rows
            // are hidden.
            this.rowOrderType.Height = new GridLength(0);
            this.rowSellBuy.Height = new GridLength(0);

            this.numericLots.Value = tradeItem.Volume;
            // Capping the lots at the current volume means a partial close can never ask for more
            // than is open.
            this.numericLots.Maximum = tradeItem.Volume;

            if (tradeItem is Position)
            {
                var position = tradeItem as Position;
                this.numericStopLoss.Value = position.StopLoss;
                this.numericTakeProfit.Value = position.TakeProfit;
                this.numericTrailingStop.Value = position.TrailingStop;

                // A position shows only the modify/close row; the pending-details row stays hidden
                // because IsPendingOrder is false.
                this.rowModifyClosePosition.Height = new GridLength(30);
            }

            if (tradeItem is PendingOrder)
            {
                // Selects the pending type so that IsPendingOrder is true for this trade. If the
                // order-type handler runs on this change it writes the Bid into the open price,
                // and the order's own price assigned a few lines below replaces that value.
                this.comboBoxOrderType.SelectedIndex = 1;

                var pendingOrder = tradeItem as PendingOrder;
                this.numericStopLoss.Value = pendingOrder.StopLoss;
                this.numericTakeProfit.Value = pendingOrder.TakeProfit;
                this.numericTrailingStop.Value = pendingOrder.TrailingStop;
                this.numericOpenPrice.Value = pendingOrder.OpenPrice;

                this.dateTimePickerExpiry.Value = pendingOrder.Expiration;

                // The volume of a pending order is not editable here, while a position keeps the
                // lots field so that a partial close is possible.
                this.numericLots.IsEnabled = false;

                this.rowPendingOrderDetails.Height = new GridLength(30);

                this.rowModifyDeletePendingOrder.Height = new GridLength(30);
            }

            this.Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Detaches from the quote and tick sources so that neither keeps the closed window
            // alive or updates it.
            if (_symbol != null)
                _symbol.PropertyChanged -= _symbol_PropertyChanged;

            TradeManager.Instance.Tick -= TradeManager_Tick;

            // Releasing the symbols list keeps the closed window from holding on to the manager's
            // collection.
            this.comboBoxInstrument.ItemsSource = null;

            this.Owner.Activate();
        }

        private void TradeManager_Tick(object sender, TickEventArgs e)
        {
            if (_symbol == null)
                return;

            // Ticks arrive for every symbol, so only those whose name matches the selected symbol
            // are drawn.
            if (e.Symbol == this._symbol.Symbol)
            {
                this.tickChart.AddValue((double)e.Bid, (double)e.Ask);
            }
        }
        
        private void comboBoxInstrument_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The old symbol is detached before anything else, so switching instruments never
            // leaves two symbols raising Bid updates into this window.
            if (_symbol != null)
                _symbol.PropertyChanged -= _symbol_PropertyChanged;
            
            if (this.comboBoxInstrument.SelectedItem == null)
                return;
            
            _symbol = (Symbol)this.comboBoxInstrument.SelectedItem;
            this.LayoutRoot.DataContext = _symbol;
            _symbol.PropertyChanged += _symbol_PropertyChanged;
            
            if (IsPendingOrder)
            {
                // In pending mode the open price restarts at the new symbol's rounded Bid, which
                // falls between the limit/stop bands until the user moves it.
                this.numericOpenPrice.Value = _symbol.RoundPrice(_symbol.Bid);
            }

            // Shows the symbol's minimum stop distance in points, the same LimitStopLevel that the
            // button validation scales by Point.
            this.textBlockPriceMessage.Text = string.Format(Strings.MSG_PricesDiff, _symbol.InstrumentInfo.LimitStopLevel);

            UpdateContentSlTpButtons();

            // Rebuilds the chart for the new symbol, because the old symbol's ticks and precision
            // no longer apply.
            InitializeTickChart();
        }

        private void comboBoxOrderType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Opens the open-price/expiry row only for pending orders: index 0 gives height 0 and
            // any other index gives 30.
            this.rowPendingOrderDetails.Height = new GridLength(this.comboBoxOrderType.SelectedIndex == 0 ? 0 : 30);

            if (IsPendingOrder && _symbol != null)
            {
                this.numericOpenPrice.Value = _symbol.RoundPrice(_symbol.Bid);
            }

            UpdateOperationsButtons();
        }

        private void _symbol_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Bid changes trigger a refresh; each Bid change re-runs all the quote-relative
            // checks and refreshes the mid-price captions on the SL/TP shortcut buttons.
            if (e.PropertyName == "Bid")
            {
                UpdateContentSlTpButtons();
                UpdateOperationsButtons();
            }
        }

        private void numericLots_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UpdateOperationsButtons();
        }

        private void numericStopLoss_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UpdateOperationsButtons();
        }

        private void numericTakeProfit_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UpdateOperationsButtons();
        }

        private void numericOpenPrice_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UpdateOperationsButtons();
        }

        private void dateTimePickerExpiry_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            UpdateOperationsButtons();
        }

        private void buttonSetStopLossPrice_Click(object sender, RoutedEventArgs e)
        {
            // Copies the current mid price into the field as a starting point that the user
            // adjusts away from the market; at the mid price itself the stop-distance checks fail
            // whenever the stop level is above zero.
            this.numericStopLoss.Value = GetAveragePrice();
        }

        private void buttonSetTakeProfitPrice_Click(object sender, RoutedEventArgs e)
        {
            this.numericTakeProfit.Value = GetAveragePrice(); 
        }

        private void InitializeTickChart()
        {
            this.tickChart.ClearValues();
            // The chart shows as many decimals as the symbol's price precision.
            this.tickChart.ValuesPrecision = (int)_symbol.Precision;

            var ticks = TradeManager.Instance.TicksCache.GetTicks(_symbol.Symbol);
            if (ticks != null)
            {
                foreach (var tick in ticks)
                {
                    this.tickChart.AddValue((double)tick.Bid, (double)tick.Ask);
                }

                // When the cache holds more ticks than the chart keeps, the axis is rescaled to
                // fit the values that remain.
                if (ticks.Count > this.tickChart.MaxValuesCount)
                {
                    this.tickChart.AdjustAxis();
                }
            }           
        }

        private decimal GetAveragePrice()
        {
            if (_symbol != null)
            {
                // Mid price rounded to the symbol's precision and then to its price grid. Example:
                // Bid 1.10000 and Ask 1.10020 at precision 5 give (2.20020 / 2) = 1.10010.
                return _symbol.RoundPrice(Math.Round((_symbol.Bid + _symbol.Ask) / 2M, (int)_symbol.Precision));
            }
            
            return 0M;
        }

        private string GetPriceFormat()
        {
            if (_symbol != null)
                return _symbol.PriceFormat;

            // A five-decimal fallback so that the captions still format when no symbol is
            // selected.
            return "N5";
        }

        private void UpdateContentSlTpButtons()
        {
            // Skips the update once FreezeControls has disabled the fields, so the shortcut
            // captions stop following quotes while a request is pending.
            if (this.numericStopLoss.IsEnabled)
            {
                decimal averagePrice = GetAveragePrice();
                this.buttonSetStopLossPrice.Content = averagePrice.ToString(GetPriceFormat());
                this.buttonSetTakeProfitPrice.Content = averagePrice.ToString(GetPriceFormat());
            }
        }

        private void UpdateOperationsButtons()
        {
            // No symbol means no quotes to check against, so every button keeps its current state.
            if (_symbol == null)
            {
                return;
            }

            // Dispatch by mode: new order, edit of a pending order, or edit of a position.
            if (_tradeItem == null)
            {
                this.UpdateBuySellButtons();
                return;
            }

            if (IsPendingOrder)
            {
                this.UpdateModifyPendingOrderButtons();                
                return;
            }

            this.UpdateModifyClosePositionButtons();
        }

        private void UpdateBuySellButtons()
        {
            // Starts from enabled with the market captions; the pending branch below disables both
            // buttons and re-enables them only when the open price lies outside the stop band.
            buttonBuy.IsEnabled = true;
            buttonSell.IsEnabled = true;

            buttonBuy.Content = Strings.GEN_Buy;
            buttonSell.Content = Strings.GEN_Sell;

            decimal lots = numericLots.Value ?? 0M;
            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;
            // Converts the stop distance from points to price. Example: a LimitStopLevel of 10
            // with Point 0.00001 gives 0.0001.
            decimal limitStopLevel = (decimal)_symbol.InstrumentInfo.LimitStopLevel * _symbol.Point;
            bool isValidStopLoss = _symbol.ValidatePrice(stopLoss);
            bool isValidTakeProfit = _symbol.ValidatePrice(takeProfit);
            bool isValidTrailingStop = _symbol.ValidatePrice(trailingStop);

            bool isValidVolume = true;
            isValidVolume &= lots >= _symbol.InstrumentInfo.MinVolume && lots <= _symbol.InstrumentInfo.MaxVolume;
            // Lots must be a multiple of the step. Example: a step of 0.05 with 0.15 lots gives 15
            // % 5 = 0, which is valid, while 0.17 lots gives 17 % 5 = 2, which is invalid.
            isValidVolume &= (lots * 100) % (_symbol.InstrumentInfo.StepVolume * 100) == 0M;

            if (IsPendingOrder)
            {
                var isValidPrice = _symbol.ValidatePrice(numericOpenPrice.Value ?? 0M);

                bool isValid = isValidVolume && isValidStopLoss && isValidTakeProfit && isValidTrailingStop && isValidPrice;
                
                buttonBuy.IsEnabled = false;
                buttonSell.IsEnabled = false;

                // An open price at least one stop distance above Ask means a Buy Stop or Sell
                // Limit. Example: with Ask 1.10020 and a distance of 0.0001, any price from
                // 1.10030 up qualifies.
                if (numericOpenPrice.Value >= (_symbol.Ask + limitStopLevel))
                {
                    buttonBuy.IsEnabled = isValid;
                    buttonSell.IsEnabled = isValid;

                    buttonBuy.Content = Strings.GEN_BuyStop;
                    buttonSell.Content = Strings.GEN_SellLimit;
                }

                // An open price at least one stop distance below Bid means a Buy Limit or Sell
                // Stop. Prices inside the band between these two limits leave both buttons
                // disabled.
                if (numericOpenPrice.Value <= (_symbol.Bid - limitStopLevel))
                {
                    buttonBuy.IsEnabled = isValid;
                    buttonSell.IsEnabled = isValid;

                    buttonBuy.Content = Strings.GEN_BuyLimit;
                    buttonSell.Content = Strings.GEN_SellStop;
                }

                // An expiry that is set must still lie in the future by local time; an unset
                // expiry puts no limit on the order.
                if (buttonBuy.IsEnabled && dateTimePickerExpiry.Value.HasValue)
                {
                    buttonBuy.IsEnabled = dateTimePickerExpiry.Value.Value > DateTime.Now;
                    buttonSell.IsEnabled = dateTimePickerExpiry.Value.Value > DateTime.Now;
                }
            }
            else
            {
                bool isValidBuy = isValidStopLoss && isValidTakeProfit && isValidTrailingStop;
                // A zero stop loss or take profit means none is set. Otherwise a buy stop loss
                // must sit at least one stop distance below Ask and its take profit at least that
                // far above Ask. Example: with Ask 1.10020 and a distance of 0.0001, the stop loss
                // must be at most 1.10010 and the take profit at least 1.10030.
                isValidBuy &= stopLoss == 0 || stopLoss <= (_symbol.Ask - limitStopLevel);
                isValidBuy &= takeProfit == 0 || takeProfit >= (_symbol.Ask + limitStopLevel);

                bool isValidSell = isValidStopLoss && isValidTakeProfit && isValidTrailingStop;
                // The sell side mirrors the buy side around Bid: the stop loss sits above it and
                // the take profit below it.
                isValidSell &= stopLoss == 0 || stopLoss >= (_symbol.Bid + limitStopLevel);
                isValidSell &= takeProfit == 0 || takeProfit <= (_symbol.Bid - limitStopLevel);

                buttonBuy.IsEnabled = isValidBuy && isValidVolume;
                buttonSell.IsEnabled = isValidSell && isValidVolume;
            }
        }

        private void UpdateModifyClosePositionButtons()
        {
            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;
            decimal limitStopLevel = (decimal)_symbol.InstrumentInfo.LimitStopLevel * _symbol.Point;

            var isValidStopLoss = _symbol.ValidatePrice(stopLoss);
            var isValidTakeProfit = _symbol.ValidatePrice(takeProfit);
            var isValidTrailingStop = _symbol.ValidatePrice(trailingStop);

            // Modifying is allowed only while the lots still equal the full volume; a smaller lot
            // value signals a partial close instead.
            bool isValid = isValidStopLoss && isValidTakeProfit && isValidTrailingStop && (numericLots.Value == _tradeItem.Volume);
            bool isValidVolume = true;

            // The volume limits and step are checked only when the lots differ from the trade's
            // volume, so a full close is never blocked by them.
            if (!(numericLots.Value == _tradeItem.Volume))
            {
                decimal lots = numericLots.Value ?? 0;

                isValidVolume &= lots >= _symbol.InstrumentInfo.MinVolume && lots <= _symbol.InstrumentInfo.MaxVolume;
                isValidVolume &= (lots * 100) % (_symbol.InstrumentInfo.StepVolume * 100) == 0;
            }

            // Any command other than Buy is treated as a sell, and its stops are checked around
            // Bid.
            if (_tradeItem.Command == TradeCommand.Buy)
            {
                decimal ask = _symbol.Ask;

                isValid &= stopLoss == 0 || stopLoss <= (ask - limitStopLevel);
                isValid &= takeProfit == 0 || takeProfit >= (ask + limitStopLevel);
            }
            else
            {
                decimal bid = _symbol.Bid;

                isValid &= stopLoss == 0 || stopLoss >= (bid + limitStopLevel);
                isValid &= takeProfit == 0 || takeProfit <= (bid - limitStopLevel);
            }

            buttonModifyPosition.IsEnabled = isValid && isValidVolume;
            // Closing needs only a valid volume; the stop-loss and take-profit fields do not
            // affect it.
            buttonClosePosition.IsEnabled = isValidVolume;
        }

        private void UpdateModifyPendingOrderButtons()
        {
            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;
            decimal price = numericOpenPrice.Value ?? 0M;
            decimal limitStopLevel = (decimal)_symbol.InstrumentInfo.LimitStopLevel * _symbol.Point;

            bool stopLossOk = _symbol.ValidatePrice(stopLoss);
            bool takeProfitOk = _symbol.ValidatePrice(takeProfit);
            bool trailingStopOk = _symbol.ValidatePrice(trailingStop);
            bool priceOk = _symbol.ValidatePrice(price);

            // For a pending order the stops are measured from its own open price, not from the
            // market. Example: a buy order at 1.20000 with a distance of 0.0001 needs a stop loss
            // of at most 1.19990.
            if (_tradeItem.Command == TradeCommand.BuyStop || _tradeItem.Command == TradeCommand.BuyLimit)
            {
                stopLossOk &= stopLoss == 0 || stopLoss <= price - limitStopLevel;
                takeProfitOk &= takeProfit == 0 || takeProfit >= price + limitStopLevel;
            }
            else
            {
                stopLossOk &= stopLoss == 0 || stopLoss >= price + limitStopLevel;
                takeProfitOk &= takeProfit == 0 || takeProfit <= price - limitStopLevel;
            }

            buttonModifyPendingOrder.IsEnabled = false;
            // As in new-order mode, the new open price must lie outside the band around the
            // market, above Ask plus the distance or below Bid minus it; here both comparisons are
            // strict.
            if (price > _symbol.Ask + limitStopLevel)            
                buttonModifyPendingOrder.IsEnabled = stopLossOk && takeProfitOk && trailingStopOk && priceOk;            
            
            if (price < _symbol.Bid - limitStopLevel)
                buttonModifyPendingOrder.IsEnabled = stopLossOk && takeProfitOk && trailingStopOk && priceOk;
            
            // An expiry that is set and already past blocks the update even when every price check
            // passes.
            if (dateTimePickerExpiry.Value.HasValue && buttonModifyPendingOrder.IsEnabled)
            {
                buttonModifyPendingOrder.IsEnabled = dateTimePickerExpiry.Value.Value > DateTime.Now;
            }
        }

        private void FreezeControls()
        {
            // Unsubscribing stops Bid updates from re-enabling buttons after the freeze.
            if (_symbol != null)
                _symbol.PropertyChanged -= _symbol_PropertyChanged;

            comboBoxInstrument.IsEnabled = false;
            comboBoxOrderType.IsEnabled = false;
            numericLots.IsEnabled = false;
            numericStopLoss.IsEnabled = false;
            numericTakeProfit.IsEnabled = false;
            numericTrailingStop.IsEnabled = false;

            // All action buttons are disabled, so the same request cannot be sent twice while
            // waiting for the callback.
            buttonBuy.IsEnabled = false;
            buttonSell.IsEnabled = false;
            buttonClosePosition.IsEnabled = false;
            buttonModifyPosition.IsEnabled = false;
            buttonRemovePendingOrder.IsEnabled = false;
            buttonModifyPendingOrder.IsEnabled = false;
            buttonSetStopLossPrice.IsEnabled = false;
            buttonSetTakeProfitPrice.IsEnabled = false;

            // Shows the last known quotes as plain text; with no symbol the two text blocks are
            // set to null.
            textBlockBid.Text = _symbol?.Bid.ToString();
            textBlockAsk.Text = _symbol?.Ask.ToString();

            textBlockBid.Foreground = textBlockBid.Foreground;
            textBlockAsk.Foreground = textBlockAsk.Foreground;
        }

        private void buttonSell_Click(object sender, RoutedEventArgs e)
        {
            OpenOrder(TradeCommand.Sell);
        }

        private void buttonBuy_Click(object sender, RoutedEventArgs e)
        {
            OpenOrder(TradeCommand.Buy);
        }

        private void OpenOrder(TradeCommand command)
        {
            if (_symbol == null)
                return;

            FreezeControls();

            string symbol = _symbol.Symbol;
            decimal lots = numericLots.Value ?? 0M; 
            // A market buy opens at Ask and a market sell at Bid.
            decimal price = command == TradeCommand.Sell ? _symbol.Bid : _symbol.Ask;
            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;

            if (this.IsPendingOrder)
            {
                price = numericOpenPrice.Value ?? 0M;
                // The open price picks the pending type that the buttons show: above the market a
                // Buy Stop or a Sell Limit, below it a Buy Limit or a Sell Stop.
                if (command == TradeCommand.Buy)
                    command = price >= _symbol.Ask ? TradeCommand.BuyStop : TradeCommand.BuyLimit;
                else
                    command = price >= _symbol.Ask ? TradeCommand.SellLimit : TradeCommand.SellStop;
                DateTime? expiration = null;
                if (dateTimePickerExpiry.Value.HasValue)
                {
                    expiration = dateTimePickerExpiry.Value;
                    // SpecifyKind only marks the picker's value as UTC; the clock value itself is
                    // not shifted.
                    expiration = DateTime.SpecifyKind(expiration.Value, DateTimeKind.Utc);
                }

                // The pending type chosen above is sent in place of Buy or Sell; the window stays
                // frozen until the callback arrives.
                TradeManager.Instance.RequestPendingOrder(command, symbol, lots, price, 
                    stopLoss, takeProfit, trailingStop, null, 
                    expiration, null, 
                    delegate (PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason)
                    {
                        // The callback may arrive after the user has closed the window, and in
                        // that case no message is shown.
                        if (!this.IsLoaded)
                            return;

                        if (failReason != null)
                        {
                            App.ShowMessageBox(this, string.Format(Strings.MSG_PendingOrderFailed, failReason));
                        }
                        else
                        {
                            string message = string.Format(Strings.MSG_PendingOrderCreated,
                                pendingOrderInfo.Id, CustomEnumTypeConverter<TradeCommand>.GetDescription(pendingOrderInfo.Command),
                                pendingOrderInfo.Volume, pendingOrderInfo.Symbol, 
                                pendingOrderInfo.OpenPrice.ToString(_symbol.PriceFormat));

                            App.ShowMessageBox(this, message);
                        }

                        this.Close();
                    });

                return;
            }

            // A market order is sent at the quote read above; any difference from the executed
            // price is left to the result returned in positionInfo.
            TradeManager.Instance.RequestOpenOrder(command, symbol, lots, price, stopLoss, takeProfit, 
                trailingStop, null, null, 
                delegate(PositionInfo positionInfo, long dealerRequestId, string failReason)
                {
                    if (!this.IsLoaded)
                        return;

                    if (failReason != null)
                    {
                        App.ShowMessageBox(this, string.Format(Strings.MSG_OrderFailed, failReason));
                    }
                    else
                    {
                        string message = string.Format(Strings.MSG_PositionOpened,
                            positionInfo.Id, CustomEnumTypeConverter<TradeCommand>.GetDescription(positionInfo.Command),
                            positionInfo.Volume, positionInfo.Symbol, 
                            positionInfo.OpenPrice.ToString(_symbol.PriceFormat));

                        App.ShowMessageBox(this, message);
                    }
                    // The window closes after either outcome, so a failed order must be retried
                    // from a fresh window.
                    this.Close();
                });
        }

        private void buttonModifyPosition_Click(object sender, RoutedEventArgs e)
        {
            if (_tradeItem == null)
                return;

            FreezeControls();

            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;

            // Only the stop loss, take profit and trailing stop are sent; the volume and open
            // price of the position stay unchanged.
            TradeManager.Instance.RequestUpdatePosition(_tradeItem.Id, stopLoss, takeProfit, trailingStop, null,
                delegate(PositionInfo position, long dealerRequestId, string failReason)
                {
                    if (!this.IsLoaded)
                        return;

                    if (failReason != null)
                    {
                        // The failure message uses the edited item's id because no position info
                        // is reported on failure.
                        App.ShowMessageBox(this, string.Format(Strings.MSG_ModifyPositionFailed, 
                            _tradeItem.Id, failReason));
                    }
                    else
                    {
                        App.ShowMessageBox(this, string.Format(Strings.MSG_PositionModified,
                           position.Id));
                    }

                    this.Close();
                });
        }

        private void buttonClosePosition_Click(object sender, RoutedEventArgs e)
        {
            if (_tradeItem == null)
                return;

            FreezeControls();

            decimal lots = numericLots.Value ?? 0M;
            // A position is closed at the opposite quote to how it was opened: a sell is bought
            // back at Ask, and anything else is sold at Bid.
            decimal price = (_tradeItem.Command == TradeCommand.Sell) ? _symbol.Ask : _symbol.Bid;

            // A single callback serves both close paths below.
            CloseOrderHandler callback = delegate(PositionInfo positionInfo, long dealerRequestId, string failReason)
            {
                if (!this.IsLoaded)
                    return;

                if (failReason != null)
                {
                    App.ShowMessageBox(this, string.Format(Strings.MSG_OrderFailed, failReason));
                }
                else
                {
                    // The message shows the closed position's open price in the symbol's format
                    // and its profit in the account currency format.
                    string message = string.Format(Strings.MSG_PositionClosed,
                                                            positionInfo.Id, CustomEnumTypeConverter<TradeCommand>.GetDescription(positionInfo.Command),
                                                            positionInfo.Volume, positionInfo.Symbol, 
                                                            positionInfo.OpenPrice.ToString(_symbol.PriceFormat),
                                                            positionInfo.Profit.ToString(TradeManager.Instance.Account.CurrencyFormat));


                    App.ShowMessageBox(this, message);
                }

                this.Close();
            };

            // A SubPosition is closed through its own account id; every other position goes
            // through RequestCloseOrder.
            if (_tradeItem is SubPosition)
            {
                TradeManager.Instance.RequestCloseSubOrder((_tradeItem as SubPosition).AccountId, _tradeItem.Id, lots, price, null, callback);
                return;
            }

            TradeManager.Instance.RequestCloseOrder(_tradeItem.Id, lots, price, null, callback);
        }

        private void buttonModifyPendingOrder_Click(object sender, RoutedEventArgs e)
        {
            if (_tradeItem == null)
                return;

            FreezeControls();

            string symbol = _symbol.Symbol;
            decimal lots = numericLots.Value ?? 0M;
            decimal price = numericOpenPrice.Value ?? 0M;
            decimal stopLoss = numericStopLoss.Value ?? 0M;
            decimal takeProfit = numericTakeProfit.Value ?? 0M;
            decimal trailingStop = numericTrailingStop.Value ?? 0M;
            DateTime? expiration = null;

            if (dateTimePickerExpiry.Value.HasValue)
            {
                // Copying through Ticks gives a DateTime of unspecified kind, which the next line
                // marks as UTC without shifting the clock value.
                expiration = new DateTime(dateTimePickerExpiry.Value.Value.Ticks);
                expiration = DateTime.SpecifyKind(expiration.Value, DateTimeKind.Utc);
            }
                

            // The stored command is sent unchanged, so a Buy Limit stays a Buy Limit even when the
            // new price lies on the other side of the market.
            TradeManager.Instance.RequestUpdatePendingOrder(_tradeItem.Id,  _tradeItem.Command, symbol, 
                lots, price, stopLoss, 
                takeProfit, trailingStop, expiration, 
                null,
                delegate(PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason)
                {
                    if (!this.IsLoaded)
                        return;

                    if (failReason != null)
                    {
                        App.ShowMessageBox(this, string.Format(Strings.MSG_OrderFailed, failReason));
                    }
                    else
                    {
                        App.ShowMessageBox(this, string.Format(Strings.MSG_PendingOrderModified,
                            pendingOrderInfo.Id));
                    }

                    this.Close();
                });
        }

        private void buttonRemovePendingOrder_Click(object sender, RoutedEventArgs e)
        {
            if (_tradeItem == null)
                return;

            FreezeControls();

            TradeManager.Instance.RequestRemovePendingOrder(_tradeItem.Id, null,
                delegate(PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason)
                {
                    if (!this.IsLoaded)
                        return;

                    if (failReason != null)
                    {
                        // The messages use the edited item's id rather than pendingOrderInfo, so
                        // they read the same whether or not order info came back.
                        App.ShowMessageBox(this, string.Format(Strings.MSG_RemovePendingOrderFailed,
                            _tradeItem.Id, failReason));
                    }
                    else
                    {
                        App.ShowMessageBox(this, string.Format(Strings.MSG_PendingOrderRemoved,
                            _tradeItem.Id));
                    }

                    this.Close();
                });
        }
    }
}
