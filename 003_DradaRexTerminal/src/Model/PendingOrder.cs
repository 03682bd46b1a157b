/*
 * Wraps a server PendingOrderInfo and its SymbolBase for the trade lists, answering TradeItem's
 * properties from the wrapped info. Two calls keep it current. UpdatePendingOrderInfo swaps in a
 * new snapshot and refreshes every binding. UpdatePrice sets, from each tick, the market price the
 * order is compared with.
 */
using System;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// Pending order, kept current by new server data and by the ticks of its symbol.
    /// </summary>
    public class PendingOrder : TradeItem
    {
        /// <summary>
        /// Replaced whole by UpdatePendingOrderInfo, so each property reads the latest snapshot.
        /// </summary>
        private PendingOrderInfo _pendingOrderInfo;
        /// <summary>
        /// May be null; PriceFormat then falls back to five decimals.
        /// </summary>
        private SymbolBase _symbol;

        public PendingOrder(PendingOrderInfo pendingOrderInfo, SymbolBase symbol)
        {
            _pendingOrderInfo = pendingOrderInfo;
            _symbol = symbol;
        }

        public override string Type
        {
            get { return Localization.Strings.GEN_PendingOrder; }
        }
        public override long Id
        {
            get { return _pendingOrderInfo.Id; }
        }
        public override TradeCommand Command
        {
            get { return _pendingOrderInfo.Command; }
        }
        public override string Symbol
        {
            get { return _pendingOrderInfo.Symbol; }
        }
        public override string PriceFormat
        {
            get { return _symbol == null ? "N5" : _symbol.PriceFormat; }
        }
        public override decimal Volume
        {
            get { return _pendingOrderInfo.Volume; }
        }
        public override decimal OpenPrice
        {
            get { return _pendingOrderInfo.OpenPrice; }
        }
        public decimal StopLoss
        {
            get { return _pendingOrderInfo.StopLoss; }
        }
        public decimal TakeProfit
        {
            get { return _pendingOrderInfo.TakeProfit; }
        }
        public decimal TrailingStop
        {
            get { return _pendingOrderInfo.TrailingStop; }
        }
        public DateTime? Expiration
        {
            get { return _pendingOrderInfo.Expiration; }
        }

        public override void UpdatePrice(decimal bid, decimal ask)
        {
            // Buy orders are filled at the ask, sell orders at the bid.
            bool buy = Command == TradeCommand.BuyLimit || Command == TradeCommand.BuyStop || Command == TradeCommand.BuyStopLimit;
            CurrentPrice = buy ? ask : bid;
            // Raised on every call, even when the price did not change.
            OnPropertyChanged("CurrentPrice");
        }

        public void UpdatePendingOrderInfo(PendingOrderInfo pendingOrderInfo)
        {
            _pendingOrderInfo = pendingOrderInfo;
            // An empty name tells the bindings that every property may have changed.
            OnPropertyChanged(string.Empty);
        }
    }
}
