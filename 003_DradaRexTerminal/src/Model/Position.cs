using System;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// Open market position, kept current by new server data and by the ticks of its symbol.
    /// </summary>
    public class Position : TradeItem
    {
        private PositionInfo _positionInfo;
        private SymbolBase _symbol;
        private bool _isExpanded;

        public Position(PositionInfo positionInfo, SymbolBase symbol)
        {
            _positionInfo = positionInfo;
            _symbol = symbol;
        }

        protected PositionInfo PositionInfo
        {
            get { return _positionInfo; }
        }

        public override string Type
        {
            get { return Localization.Strings.GEN_Position; }
        }
        public override long Id
        {
            get { return _positionInfo.Id; }
        }
        public override TradeCommand Command
        {
            get { return _positionInfo.Command; }
        }
        public override string Symbol
        {
            get { return _positionInfo.Symbol; }
        }
        public override string PriceFormat
        {
            get { return _symbol == null ? "N5" : _symbol.PriceFormat; }
        }
        public override decimal Volume
        {
            get { return _positionInfo.Volume; }
        }
        public override decimal OpenPrice
        {
            get { return _positionInfo.OpenPrice; }
        }
        public DateTime OpenTime
        {
            get { return _positionInfo.OpenTime; }
        }
        public decimal StopLoss
        {
            get { return _positionInfo.StopLoss; }
        }
        public decimal TakeProfit
        {
            get { return _positionInfo.TakeProfit; }
        }
        public decimal TrailingStop
        {
            get { return _positionInfo.TrailingStop; }
        }
        public decimal Profit
        {
            get { return _positionInfo.Profit; }
        }
        public decimal Swap
        {
            get { return _positionInfo.Swap; }
        }
        public decimal Commission
        {
            get { return _positionInfo.Commission; }
        }
        public string Comment
        {
            get { return _positionInfo.Comment; }
        }

        /// <summary>
        /// Whether the sub-positions of this master position are shown.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetValue(ref _isExpanded, value); }
        }

        public override void UpdatePrice(decimal bid, decimal ask)
        {
            // A buy position would close at the bid, a sell position at the ask.
            CurrentPrice = Command == TradeCommand.Buy ? bid : ask;
            OnPropertyChanged("CurrentPrice");
        }

        public void UpdatePositionInfo(PositionInfo positionInfo)
        {
            _positionInfo = positionInfo;
            // An empty name tells the bindings that every property may have changed.
            OnPropertyChanged(string.Empty);
        }
    }

    /// <summary>
    /// Position of a sub-account, listed under the master account's positions.
    /// </summary>
    public class SubPosition : Position
    {
        public SubPosition(PositionInfo positionInfo, SymbolBase symbol)
            : base(positionInfo, symbol)
        {
        }

        public long AccountId
        {
            get { return PositionInfo.AccountId; }
        }
    }
}
