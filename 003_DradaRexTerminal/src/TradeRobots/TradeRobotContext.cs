/*
 * Serves as everything a robot sees of the terminal and its chart: account, orders and market
 * time, logging, order requests, and the chart's symbol, period, bars and indicator buffers. Each
 * order method sends a request to TradeManager with a callback and blocks in WaitAnswer until the
 * callback sets an event. It then returns what the callback stored and keeps the fail reason in
 * LastErrorDescription. Indicator buffers the robot writes are copied into view buffers for
 * drawing on the UI dispatcher. The context object itself is the lock shared by robot runs, that
 * copy and the bar handlers.
 */
using System;
using System.Linq;
using System.Text;
using DradaRex.Terminal.Model;
using DradaRex.TradeRobots.Api;
using DradaRex.Core;
using System.Threading;
using System.Windows;
using Xceed.Wpf.AvalonDock.Layout;
using System.Windows.Controls;

namespace DradaRex.Terminal.TradeRobots
{
    internal class TradeRobotContext : MarshalByRefObject, ITradeRobotContext, ITerminal, IChart
    {
        /// <summary>
        /// Set by each order method: null on success, otherwise the fail reason or a local message.
        /// </summary>
        private string _lastErrorDescription;
        private TradeRobotDescription _robotDescription;
        private ChartViewModel _chartViewModel;
        private ChartBars _chartBars;

        /// <summary>
        /// Both start empty, so the bar handlers and the refresh work before any buffers exist.
        /// </summary>
        private ViewBuffer[] _viewBuffers = new ViewBuffer[0];
        private IndicatorBuffer[] _buffers = new IndicatorBuffer[0];

        /// <summary>
        /// Raised, while the lock on this context is held, after view buffers get new values or are
        /// cleared.
        /// </summary>
        public event EventHandler ViewBuffersChanged;

        internal TradeRobotContext(TradeRobotDescription robotDescription, ChartViewModel chartViewModel, ChartBars chartBars)
        {
            _robotDescription = robotDescription;
            _chartViewModel = chartViewModel;
            _chartBars = chartBars;

            // Keeps indicator buffers in step with the chart: a clear empties them and added bars
            // shift them.
            _chartBars.BarsCleared += ChartBars_BarsCleared;
            _chartBars.BarsAdded += ChartBars_BarsAdded;
        }

        /// <summary>
        /// Null lease: the proxy held by robot code in its own app domain does not expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public IAccountInfo Account
        {
            get { return TerminalState.Account; }
        }

        public IOrderInfo[] Orders
        {
            get { return TerminalState.Orders; }
        }

        public DateTime MarketTime
        {
            get { return TerminalState.MarketTime; }
        }

        /// <summary>
        /// The text is built on the calling thread and written to the log later on the UI thread.
        /// Items are joined with no separator and nulls print as "null", so Print("a", null, 3)
        /// logs "anull3".
        /// </summary>
        public void Print(params object[] list)
        {
            StringBuilder sb = new StringBuilder();

            Utils.ForEach(list, delegate(object obj)
            {
                sb.Append(obj == null ? "null" : obj);
            });

            Application.Current.Dispatcher.BeginInvoke(new Action(delegate()
            {
                Logger.Write(LogItemType.TradeRobot, _robotDescription.Name, sb.ToString());
            }));
        }

        /// <summary>
        /// Returns the new position or pending order id, or 0 when the type is refused or the
        /// request fails.
        /// </summary>
        public int SendOrder(string symbol, OrderType cmd, double volume, double price, int slippage, double stoploss, double takeprofit, string comment, int magic, DateTime? expiration)
        {
            int orderId = 0;

            // Stop-limit and binary (UP, DOWN) types are refused up front, as in OrderModify,
            // because ConvertOrderType would throw for them.
            if (cmd == OrderType.BuyStopLimit || cmd == OrderType.SellStopLimit || cmd == OrderType.UP || cmd == OrderType.DOWN)
            {
                _lastErrorDescription = "Invalid data";
                return 0;
            }

            // The event is manual-reset, so a callback that runs before WaitAnswer starts leaves
            // it set and the wait returns at once.
            ManualResetEvent wait = new ManualResetEvent(false);
            TradeCommand type = ConvertOrderType(cmd);

            // Market commands open a position; limit and stop commands place a pending order with
            // the given expiration.
            if (type == TradeCommand.Buy || type == TradeCommand.Sell)
            {
                TradeManager.Instance.RequestOpenOrder(type, symbol, (decimal)volume, (decimal)price, (decimal)stoploss, (decimal)takeprofit, decimal.Zero, comment, null, delegate(PositionInfo positionInfo, long dealerRequestId, string failReason)
                {
                    // The callback runs on another thread; orderId and the error text it writes
                    // are read only after WaitAnswer returns.
                    if (failReason == null)
                    {
                        _lastErrorDescription = null;
                        orderId = (int)positionInfo.Id;
                    }
                    else
                    {
                        _lastErrorDescription = failReason;
                        orderId = 0;
                    }
                    wait.Set();
                });
            }
            else
            {
                TradeManager.Instance.RequestPendingOrder(type, symbol, (decimal)volume, (decimal)price, (decimal)stoploss, (decimal)takeprofit, decimal.Zero, comment, expiration, null, delegate(PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason)
                {
                    if (failReason == null)
                    {
                        _lastErrorDescription = null;
                        orderId = (int)pendingOrderInfo.Id;
                    }
                    else
                    {
                        _lastErrorDescription = failReason;
                        orderId = 0;
                    }

                    wait.Set();
                });
            }

            WaitAnswer(wait);

            return orderId;
        }

        public bool OrderClose(int ticket, double lots, double price, int slippage)
        {
            // Lots and price go to the close request as decimals, and the outcome arrives in the
            // callback as with SendOrder.
            bool result = false;
            ManualResetEvent wait = new ManualResetEvent(false);

            TradeManager.Instance.RequestCloseOrder(ticket, (decimal)lots, (decimal)price, null, (positionInfo, dealerRequestId, failReason) =>
            {
                if (failReason == null)
                {
                    result = true;
                    _lastErrorDescription = null;
                }
                else
                {
                    result = false;
                    _lastErrorDescription = failReason;
                }

                wait.Set();
            });
            
            WaitAnswer(wait);
            return result;
        }

        public bool OrderModify(int ticket, double price, double stoploss, double takeprofit, DateTime? expiration)
        {
            bool result = false;
            // The ticket is looked up in the current TerminalState array, so an order not yet
            // added there is reported as not found and no request is sent.
            var order = Orders.FirstOrDefault(o => o.Ticket == ticket);

            if (order != null)
            {
                ManualResetEvent wait = new ManualResetEvent(false);

                if (order.Type == OrderType.BuyStopLimit || order.Type == OrderType.SellStopLimit)
                {
                    // WaitAnswer, which would close the handle, is not reached on this path.
                    wait.Close();
                    _lastErrorDescription = "Invalid data";
                    return false;
                }
                else if (order.Type == OrderType.Buy || order.Type == OrderType.Sell)
                {
                    TradeManager.Instance.RequestUpdatePosition(ticket, (decimal)stoploss, (decimal)takeprofit, decimal.Zero, null, delegate(PositionInfo position, long dealerRequestId, string failReason)
                    {
                        if (failReason == null)
                        {
                            _lastErrorDescription = null;
                            result = true;
                        }
                        else
                        {
                            _lastErrorDescription = failReason;
                            result = false;
                        }

                        wait.Set();
                    });

                    WaitAnswer(wait);
                }
                else
                {
                    // Pending orders are resent with their current type, symbol and lots plus the
                    // new price, stops and expiration.
                    TradeManager.Instance.RequestUpdatePendingOrder(ticket, ConvertOrderType(order.Type), order.Symbol, (decimal)order.Lots, (decimal)price, (decimal)stoploss, (decimal)takeprofit, decimal.Zero, expiration, null, delegate(PendingOrderInfo pendingOrderInfo, long dealerRequestId, string failReason)
                    {
                        if (failReason == null)
                        {
                            _lastErrorDescription = null;
                            result = true;
                        }
                        else
                        {
                            _lastErrorDescription = failReason;
                            result = false;
                        }

                        wait.Set();
                    });

                    WaitAnswer(wait);
                }
            }
            else
            {
                _lastErrorDescription = String.Format("Order #{0} not found", ticket);
            }

            return result;
        }

        public bool OrderDelete(int ticket)
        {
            bool result = false;
            ManualResetEvent wait = new ManualResetEvent(false);

            // Deletion goes through the pending-order removal request, with the same callback
            // pattern as the other order methods.
            TradeManager.Instance.RequestRemovePendingOrder(ticket, null, (pendingOrderInfo, dealerRequestId, failReason) =>
            {
                if (failReason == null)
                {
                    result = true;
                    _lastErrorDescription = null;
                }
                else
                {
                    result = false;
                    _lastErrorDescription = failReason;
                }

                wait.Set();
            });

            WaitAnswer(wait);
            return result;
        }

        /// <summary>
        /// The answer comes on the interface thread, whose bar and view-buffer updates wait for this
        /// context's lock, which the robot's run holds (TradeRobotExecutor): the lock is let go
        /// while waiting. The handle, set once by the answer, is closed after it.
        /// </summary>
        private void WaitAnswer(WaitHandle wait)
        {
            // Monitor.IsEntered tells whether this thread holds the lock, as it does when called
            // from a robot run under lock (_context).
            bool locked = Monitor.IsEntered(this);
            if (locked)
                Monitor.Exit(this);
            wait.WaitOne();
            wait.Close();
            // Taking the lock back before returning lets the caller's lock block end by releasing
            // a lock it still holds.
            if (locked)
                Monitor.Enter(this);
        }

        public bool GlobalVariableCheck(string name)
        {
            return false;
        }

        // chart properties

        public string Symbol
        {
            get { return _chartViewModel.Symbol; }
        }

        /// <summary>
        /// Converts the chart period to minutes, e.g. H4 is 4 × 60 = 240 and W1 is 7 × 1440 =
        /// 10080. MN counts as 30 days, and a period not listed gives 0.
        /// </summary>
        public int Period
        {
            get
            {
                switch (_chartViewModel.Period)
                {
                    case HistoryPeriod.M1:
                        return 1;
                    case HistoryPeriod.M5:
                        return 5;
                    case HistoryPeriod.M10:
                        return 10;
                    case HistoryPeriod.M15:
                        return 15;
                    case HistoryPeriod.M30:
                        return 30;
                    case HistoryPeriod.H1:
                        return 60;
                    case HistoryPeriod.H2:
                        return 120;
                    case HistoryPeriod.H4:
                        return 240;
                    case HistoryPeriod.D1:
                        return 1440;
                    case HistoryPeriod.W1:
                        return 10080;
                    case HistoryPeriod.MN:
                        return 43200;
                }

                return 0;
            }
        }

        public IBarInfo[] Bars
        {
            get { return _chartBars.Bars; }
        }

        /// <summary>
        /// A positive count replaces any earlier buffers with fresh ones; zero or a negative count
        /// leaves them and returns false. View buffers follow only at the next InitViewBuffers.
        /// </summary>
        public bool CreateIndicatorBuffers(int count)
        {
            if (count > 0)
            {
                _buffers = new IndicatorBuffer[count];

                for (int i = 0; i < count; i++)
                {
                    _buffers[i] = new IndicatorBuffer();
                }
                return true;
            }

            return false;
        }

        public string LastErrorDescription
        {
            get { return _lastErrorDescription; }
        }

        public IndicatorBuffer[] Buffers
        {
            get { return _buffers; }
        }

        /// <summary>
        /// The executor sets this to Bars.Length after each run; Reinit and a bars clear reset it
        /// to 0.
        /// </summary>
        public int BarsCounted { get; set; }

        /// <summary>
        /// Buffers with no style get no view buffer, so view buffer i matches the i-th styled
        /// indicator buffer. Existing view buffers are reused only when the count is unchanged, and
        /// their points are always cleared.
        /// </summary>
        public void InitViewBuffers()
        {
            var actualBuffers = _buffers.Where(b => b.Style != BufferStyle.None).ToList();
            
            // An unchanged count keeps the existing ViewBuffer objects; any other count replaces
            // the array, so ViewBuffers then returns a new one.
            if (_viewBuffers.Length != actualBuffers.Count)
            {
                _viewBuffers = new ViewBuffer[actualBuffers.Count];

                for (int i = 0; i < actualBuffers.Count; i++)
                {
                    _viewBuffers[i] = new ViewBuffer();
                }
            }

            for (int i = 0; i < actualBuffers.Count; i++)
            {
                _viewBuffers[i].Name = actualBuffers[i].Name;
                _viewBuffers[i].BufferStyle = actualBuffers[i].Style;
                _viewBuffers[i].SetBrushColor(actualBuffers[i].Color);
                _viewBuffers[i].Points.Clear();
            }
        }

        public void RefreshViewBuffers()
        {
            // Copying is queued on the UI dispatcher, so the method returns at once, and the copy
            // takes the lock on its own when the dispatcher runs it.
            Application.Current.Dispatcher.BeginInvoke(new Action(delegate()
            {
                lock (this)
                {
                    int offset = 0;
                    bool refreshed = false;

                    for (int b = 0; b < _viewBuffers.Length; b++)
                    {
                        IndicatorBuffer buffer = null;

                        // Walks the indicator buffers in the same order as InitViewBuffers,
                        // skipping unstyled buffers, so each view buffer gets its matching source.
                        for (int i = offset; i < _buffers.Length; i++)
                        {
                            if (_buffers[i].Style != BufferStyle.None)
                            {
                                offset = i + 1;
                       
                                buffer = _buffers[i];
                                break;
                            }
                        }

                        // Fewer styled buffers than view buffers ends the copy early.
                        if (buffer == null)
                            break;

                        // Only indexes marked changed since the last copy are read. Each value
                        // goes to the point at its bar's time, e.g. index 3 with value 1.25
                        // becomes the point (Bars[3].Time, 1.25).
                        int[] indexes = buffer.GetChangedIndexes();

                        if (indexes.Length > 0)
                        {
                            foreach(int index in indexes)
                            {
                                // An index outside the current bars is skipped, yet its mark is
                                // cleared with the rest below.
                                if (index >= 0 && index < _chartBars.Bars.Length)
                                    _viewBuffers[b].SetValue(_chartBars.Bars[index].Time, buffer[index]);
                            }

                            buffer.ClearChangedIndexes();
                            refreshed = true;
                        }
                    }

                    // The event is raised only when some buffer had changes.
                    if (refreshed && ViewBuffersChanged != null)
                        ViewBuffersChanged(this, EventArgs.Empty);
                }
            }));
        }

        public ViewBuffer[] ViewBuffers
        {
            get { return _viewBuffers; }
        }

        void ChartBars_BarsCleared(object sender, EventArgs e)
        {
            // Indicator values and drawn points are emptied together under the lock, and
            // BarsCounted goes to 0, so the next run starts with no values and no bars counted.
            lock (this)
            {
                Utils.ForEach(_buffers, delegate(IndicatorBuffer b)
                {
                    b.Clear();
                });

                Utils.ForEach(_viewBuffers, delegate(ViewBuffer b)
                {
                    b.Clear();
                });

                BarsCounted = 0;
                if (ViewBuffersChanged != null)
                    ViewBuffersChanged(this, EventArgs.Empty);
                }
        }

        void ChartBars_BarsAdded(object sender, BarInfoEventArgs e)
        {
            // Runs under the lock so the shift cannot interleave with a robot run. View buffers
            // are not shifted, since their points are keyed by bar time, not index.
            lock (this)
            {
                Utils.ForEach(_buffers, delegate(IndicatorBuffer b)
                {
                    b.Shift(e.Bars.Length);
                });
            }
        }

        private TradeCommand ConvertOrderType(OrderType command)
        {
            // Only the six plain and pending types convert, and every other value throws.
            // SendOrder turns stop-limit and binary types away, and OrderModify turns stop-limit
            // types away, before calling this.
            switch (command)
            {
                case OrderType.Buy:
                    return TradeCommand.Buy;
                case OrderType.Sell:
                    return TradeCommand.Sell;
                case OrderType.BuyLimit:
                    return TradeCommand.BuyLimit;
                case OrderType.SellLimit:
                    return TradeCommand.SellLimit;
                case OrderType.BuyStop:
                    return TradeCommand.BuyStop;
                case OrderType.SellStop:
                    return TradeCommand.SellStop;
            }

            throw new Exception("");
        }
    }
}
