/*
 * Wraps a BinaryPositionInfo snapshot together with the SymbolBase it trades on and exposes its
 * fields as a TradeItem. Most properties read straight from the current info, so replacing it
 * through UpdatePositionInfo changes them all at once. CurrentPrice is the one stored value: it
 * follows quotes through UpdatePrice while the status is LIVE and is pinned to the close price
 * once the position is no longer live.
 */
using DradaRex.Core;
using System;

namespace DradaRex.Terminal.Model
{
    public class BinaryPosition : TradeItem
    {
        /// <summary>
        /// Replaced as a whole by UpdatePositionInfo; every getter below reads from whichever info
        /// is current.
        /// </summary>
        private BinaryPositionInfo _positionInfo;
        private SymbolBase _symbol;



        public BinaryPosition(BinaryPositionInfo positionInfo, SymbolBase symbol)
        {
            _positionInfo = positionInfo;
            _symbol = symbol;

            // An active position shows the live symbol price, a call at the bid and a put at the
            // ask as UpdatePrice does; a closed one freezes at its close price. The cast throws if
            // the symbol is not a BinarySymbol.
            if (_positionInfo.Status == BinaryPositionStatus.LIVE)
                CurrentPrice = _positionInfo.Command == TradeCommand.BinaryBuy ? ((BinarySymbol)symbol).Bid : ((BinarySymbol)symbol).Ask;
            else
                CurrentPrice = positionInfo.ClosePrice;
        }



        /// <summary>
        /// Builds a new instance from the same info and symbol, so its CurrentPrice is recomputed
        /// by the constructor from the symbol's present quote instead of taken from this object.
        /// </summary>
        public BinaryPosition Clone()
        {
            return new BinaryPosition(_positionInfo, _symbol);
        }



        public override string Type
        {
            // A leading space is prepended to the localized name.
            get { return " " + Localization.Strings.GEN_BinaryPosition; }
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
            get
            {
                // Without a symbol, prices are shown with five decimals.
                if (_symbol == null)
                    return "N5";

                return _symbol.PriceFormat;
            }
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
        public decimal ClosePrice
        {
            get { return _positionInfo.ClosePrice; }
        }
        public DateTime CloseTime
        {
            get { return _positionInfo.CloseTime; }
        }
        public decimal Payout
        {
            get { return _positionInfo.Payout; }
        }
        public DateTime ExpiryTime
        {
            get { return _positionInfo.ExpiryTime; }
        }
        public decimal ProfitPercent
        {
            get { return _positionInfo.ProfitPercent; }
        }
        public decimal LossPercent
        {
            get { return _positionInfo.LossPercent; }
        }
        public BinaryPositionStatus Status
        {
            get { return _positionInfo.Status; }
        }
        public BinaryPositionManualCloseMode ManualCloseMode
        {
            get { return _positionInfo.ManualCloseMode; }
        }
        public decimal ManualCloseCommissionPercent
        {
            get { return _positionInfo.ManualCloseCommissionPercent; }
        }
        public long FreezeTimeSeconds
        {
            get { return _positionInfo.FreezeTimeSeconds; }
        }
        public decimal RangePriceMin
        {
            get { return _positionInfo.RangePriceMin; }
        }
        public decimal RangePriceMax
        {
            get { return _positionInfo.RangePriceMax; }
        }
        public TimeSpan ServerTimeDiff
        {
            get { return _positionInfo.ServerTimeDiff; }
        }



        /// <summary>
        /// A BinaryBuy position takes the bid, every other command the ask; when not LIVE the call
        /// is ignored, so a closed position keeps its close price.
        /// </summary>
        public override void UpdatePrice(decimal bid, decimal ask)
        {
            if (Status == BinaryPositionStatus.LIVE)
            {
                CurrentPrice = _positionInfo.Command == TradeCommand.BinaryBuy ? bid : ask;
                OnPropertyChanged("CurrentPrice");
            }
        }

        /// <summary>
        /// If the new info is still LIVE, CurrentPrice is left as is until the next UpdatePrice;
        /// otherwise it jumps to the close price.
        /// </summary>
        public void UpdatePositionInfo(BinaryPositionInfo positionInfo)
        {
            _positionInfo = positionInfo;

            if (_positionInfo.Status != BinaryPositionStatus.LIVE)
            {
                CurrentPrice = _positionInfo.ClosePrice;
                OnPropertyChanged("CurrentPrice");
            }
            // Only Payout and Status (and CurrentPrice above) are notified, although every getter
            // now reads from the new info.
            OnPropertyChanged("Payout");
            OnPropertyChanged("Status");
        }
    }
}
