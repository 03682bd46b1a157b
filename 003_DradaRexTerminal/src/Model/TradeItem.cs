/*
 * An abstract base for a tradable item with identity, symbol, volume and prices, whose current
 * price derived types set through UpdatePrice, plus event arguments that carry one such item.
 */
using System;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    public abstract class TradeItem : ModelBase
    {
        public abstract string Type {get;}
        public abstract long Id {get;}
        public abstract TradeCommand Command {get;}
        public abstract string Symbol {get;}
        public abstract string PriceFormat {get;}
        public abstract decimal Volume {get;}
        public abstract decimal OpenPrice {get;}
        public decimal CurrentPrice { get; protected set; }

        /// <summary>
        /// Does nothing by default. Derived types override it to turn the incoming bid and ask into
        /// CurrentPrice.
        /// </summary>
        public virtual void UpdatePrice(decimal bid, decimal ask)
        {
        }
    }

    public class TradeItemEventArgs : EventArgs
    {
        TradeItem _tradeItem;

        public TradeItemEventArgs(TradeItem tradeItem)
        {
            _tradeItem = tradeItem;
        }

        public TradeItem TradeItem
        {
            get { return _tradeItem; }
        }
    }
}
