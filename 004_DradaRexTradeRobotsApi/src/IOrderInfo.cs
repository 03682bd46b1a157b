/*
 * Read-only view of one order: ticket, symbol, OrderType, lots, open price and time, stop-loss and
 * take-profit levels, profit, swap, commission and comment.
 */
using System;

namespace DradaRex.TradeRobots.Api
{
    public interface IOrderInfo
    {
        string Comment { get; }

        double Commission { get; }

        double Lots { get; }

        double OpenPrice { get; }

        DateTime OpenTime { get; }

        double Profit { get; }

        double StopLoss { get; }

        double Swap { get; }

        string Symbol { get; }

        double TakeProfit { get; }

        int Ticket { get; }

        OrderType Type { get; }
    }
}
