/*
 * Declares the terminal a robot trades through: account data, open orders, market time, printing,
 * sending, closing, modifying and deleting orders, and a check for a named global variable.
 * OrderClose, OrderModify and OrderDelete address an order by its integer ticket.
 */
using System;

namespace DradaRex.TradeRobots.Api
{
    public interface ITerminal
    {
        IAccountInfo Account { get; }

        IOrderInfo[] Orders { get; }

        DateTime MarketTime { get; }
        
        void Print(params object[] list);

        /// <summary>
        /// expiration is nullable, so callers may pass null to omit it.
        /// </summary>
        int SendOrder(string symbol,
            OrderType cmd,
            double volume,
            double price,
            int slippage,
            double stoploss,
            double takeprofit,
            string comment,
            int magic,
            DateTime? expiration);

        bool OrderClose(int ticket, double lots, double price, int slippage);

        bool OrderModify(int ticket, double price, double stoploss, double takeprofit, DateTime? expiration);

        bool OrderDelete(int ticket);

        bool GlobalVariableCheck(string name);
    }
}
