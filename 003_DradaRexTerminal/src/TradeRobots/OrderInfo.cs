/*
 * Presents one trade item from the terminal model to robot code as a read-only order record. Each
 * property reads the wrapped item when it is called and picks its answer by the item's concrete
 * type (Position, PendingOrder or BinaryPosition). Where that type lacks the data, it gives zero,
 * an empty string or DateTime.MinValue. Decimal amounts are cast to double and the id to int. As a
 * MarshalByRefObject, it is handed out through TerminalState.Orders and used by reference through
 * a proxy rather than copied.
 */
using DradaRex.Terminal.Model;
using DradaRex.TradeRobots.Api;
using System;

namespace DradaRex.Terminal.TradeRobots
{
	internal class OrderInfo : MarshalByRefObject, IOrderInfo
	{
		/// <summary>
		/// Nothing is copied at construction; every property goes back to this item.
		/// </summary>
		private TradeItem _tradeItem;

		internal OrderInfo(TradeItem tradeItem)
		{
			_tradeItem = tradeItem;
		}
		
		/// <summary>
		/// A null lease means the remoting proxy held by robot code does not expire after the
		/// default lease time.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
		
		public string Comment
		{
			// Only positions carry a comment; pending orders give an empty string.
			get { return _tradeItem is Position ? (_tradeItem as Position).Comment : String.Empty; }
		}
		
		public double Commission
		{
			get { return _tradeItem is Position ? (double)(_tradeItem as Position).Commission : 0; }
		}
		
		public double Lots
		{
			get { return (double)_tradeItem.Volume; }
		}
		
		public double OpenPrice
		{
			get { return (double)_tradeItem.OpenPrice; }
		}
		
		public DateTime OpenTime
		{
			get 
			{ 
				if (_tradeItem is Position)
					return (_tradeItem as Position).OpenTime;
				else if (_tradeItem is BinaryPosition)
					return (_tradeItem as BinaryPosition).OpenTime;
				else
					return DateTime.MinValue;
			}
		}
		
		public double Profit
		{
			get 
            {
                if (_tradeItem is BinaryPosition)
                {
                    BinaryPosition binaryPosition = _tradeItem as BinaryPosition;

                    // A settled binary position reports payout minus stake, e.g. payout 180 on
                    // volume 100 gives 80; a live one goes on to the checks below.
                    if (binaryPosition.Status != Core.BinaryPositionStatus.LIVE)
                        return (double)(binaryPosition.Payout - binaryPosition.Volume);
                }
                
                if (_tradeItem is Position)
                    return (double)(_tradeItem as Position).Profit;
                else
                    return 0;
			}
		}
		
		public double StopLoss
		{
            get
            {
                // Stops exist on positions and pending orders; any other item reports 0.
                if (_tradeItem is Position)
                    return (double)(_tradeItem as Position).StopLoss;
                else if (_tradeItem is PendingOrder)
                    return (double)(_tradeItem as PendingOrder).StopLoss;
                else
                    return 0;
            }
		}
		
		public double Swap
		{
			get { return _tradeItem is Position ? (double)(_tradeItem as Position).Swap : 0; }
		}
		
		public string Symbol
		{
			get { return _tradeItem.Symbol; }
		}
		
		public double TakeProfit
		{
            get
            {
                if (_tradeItem is Position)
                    return (double)(_tradeItem as Position).TakeProfit;
                else if (_tradeItem is PendingOrder)
                    return (double)(_tradeItem as PendingOrder).TakeProfit;
                else
                    return 0;
            }
		}
		
		public int Ticket
		{
			// OrderModify in the context finds orders by comparing this value with the ticket it
			// is given.
			get { return (int)_tradeItem.Id; }
		}

        public OrderType Type
        {
            get 
            {
                // The mapping is one to one for the eight commands listed, and any other command
                // throws, so whatever reads Type must only hold items with one of these commands.
                switch (_tradeItem.Command)
                {
                    case Core.TradeCommand.Buy:
                        return OrderType.Buy;
                    case Core.TradeCommand.Sell:
                        return OrderType.Sell;
                    case Core.TradeCommand.BuyLimit:
                        return OrderType.BuyLimit;
                    case Core.TradeCommand.SellLimit:
                        return OrderType.SellLimit;
                    case Core.TradeCommand.BuyStop:
                        return OrderType.BuyStop;
                    case Core.TradeCommand.SellStop:
                        return OrderType.SellStop;
                    case Core.TradeCommand.BuyStopLimit:
                        return OrderType.BuyStopLimit;
                    case Core.TradeCommand.SellStopLimit:
                        return OrderType.SellStopLimit;
                    default:
                        throw new Exception("Unknown type");
                }
            }
        }
    }
}
