/*
 * Holds the state that every robot context reads: one account object and an array of order
 * wrappers. The static constructor subscribes to the trade manager's add and remove events and
 * then builds the array. Each event rebuilds it from TradeManager.Instance.TradeItems. A rebuild
 * assigns a new array instead of changing the old one, so a caller holding an earlier array keeps
 * a consistent, if stale, set.
 */
using System;
using System.Linq;
using System.Windows;
using DradaRex.TradeRobots.Api;
using DradaRex.Terminal.Model;
using DradaRex.Core;

namespace DradaRex.Terminal.TradeRobots
{
    internal static class TerminalState
    {
        private static IAccountInfo _accountInfo;
        private static IOrderInfo[] _orders;

        static TerminalState()
        {
            _accountInfo = new AccountInfo();

            TradeManager.Instance.TradeItemAdded += new EventHandler<TradeItemEventArgs>(TradeManager_TradeItemAdded);
            TradeManager.Instance.TradeItemRemoved += new EventHandler<TradeItemEventArgs>(TradeManager_TradeItemRemoved);

            // Built after subscribing, so an item added after the subscription still triggers a
            // rebuild.
            UpdateOrders();
        }

        private static void TradeManager_TradeItemAdded(object sender, TradeItemEventArgs e)
        {
            UpdateOrders();
        }

        private static void TradeManager_TradeItemRemoved(object sender, TradeItemEventArgs e)
        {
            UpdateOrders();
        }

        private static void UpdateOrders()
        {
            // OrderInfo knows no binary commands; the binary positions are no orders of a robot.
            _orders = (from ti in TradeManager.Instance.TradeItems
                       where !(ti is BinaryPosition)
                       select (new OrderInfo(ti))).ToArray();
        }

        public static IAccountInfo Account
        {
            get { return _accountInfo; }
        }

        public static IOrderInfo[] Orders
        {
            get { return _orders; }
        }

        public static DateTime MarketTime
        {
            get { return TradeManager.Instance.TicksCache.MarketTime; }
        }
    }
}
