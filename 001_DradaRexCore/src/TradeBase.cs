using System;
using System.Windows.Threading;

namespace DradaRex.Core
{
    /// <summary>
    /// Common base for trading connections. Subclasses implement the abstract connect, request,
    /// binary and MAT operations, while this class supplies unit conversions and raises the events.
    /// Times travel as milliseconds since the Unix epoch. Money and prices travel as longs scaled
    /// by one million, and money is also divided by a per-connection currency multiplier. Every
    /// event is posted through the Dispatcher captured at construction, so handlers run later, on
    /// that dispatcher's thread, rather than on the thread that raised them.
    /// </summary>
    public abstract class TradeBase : ITrade
    {
        #region Properties

        public abstract string ServerName { get; }
        public abstract ServerInfo ServerInfo { get; }
        public abstract long TotalBytesSent { get; }
        public abstract long TotalBytesRecieved { get; }

        #endregion

        #region Protected

        /// <summary>
        /// All On* methods post through this dispatcher, so a subclass that replaces it changes
        /// which thread later events run on.
        /// </summary>
        protected Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// Divides money coming from the server and multiplies money going to it. It starts at one,
        /// so both conversions are plain million-scaling until a subclass sets a positive value.
        /// </summary>
        private decimal _currencyMultiplier = decimal.One;

        /// <summary>
        /// Dispatcher.CurrentDispatcher returns, or creates, the dispatcher of the calling thread.
        /// Construct the object on the thread that should receive events. Handlers posted to a
        /// thread with no running dispatcher loop are never run.
        /// </summary>
        protected TradeBase()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Zero and negative values are ignored and the previous multiplier stays, which keeps
        /// ServerMoneyToClient from dividing by zero.
        /// </summary>
        protected void SetCurrencyMultiplier(decimal currencyMultiplier)
        {
            if (currencyMultiplier > decimal.Zero)
            {
                _currencyMultiplier = currencyMultiplier;
            }
        }

        /// <summary>
        /// Treats the value as milliseconds since the Unix epoch and returns a UTC-kind DateTime;
        /// for example, 1500 gives 1.5 seconds past the epoch.
        /// </summary>
        protected DateTime DateTimeFromUnixTime(long timestamp)
        {
            return DateTime.SpecifyKind(new DateTime(1970, 1, 1).AddMilliseconds(timestamp), DateTimeKind.Utc);
        }

        /// <summary>
        /// Inverse of DateTimeFromUnixTime. A null argument yields 0, the same number the epoch
        /// itself produces.
        /// </summary>
        protected long UnixTimeFromDateTime(DateTime? datetime)
        {
            if (datetime == null)
            {
                return 0;
            }

            // ToUniversalTime treats both Local and Unspecified kinds as local time and leaves Utc
            // values as they are. Pass UTC-kind values to avoid a time-zone shift.
            var dateTime = datetime.Value.ToUniversalTime();

            // The cast truncates toward zero, dropping sub-millisecond ticks.
            return (long)dateTime.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>
        /// Server money is in millionths. With a multiplier of 1, 2,500,000 becomes 2.5; with a
        /// multiplier of 100, it becomes 0.025.
        /// </summary>
        protected decimal ServerMoneyToClient(long value)
        {
            return value / 1e6m / _currencyMultiplier;
        }

        /// <summary>
        /// Reverse scaling. The cast drops any fraction, so 1.2345678 with a multiplier of 1 sends
        /// 1234567. A product outside the long range throws OverflowException.
        /// </summary>
        protected long ClientMoneyToServer(decimal value)
        {
            return (long)(value * 1e6m * _currencyMultiplier);
        }

        /// <summary>
        /// Same million-scaling as the money conversions but without the currency multiplier;
        /// 1,234,500 becomes 1.2345.
        /// </summary>
        protected decimal ProtocolLongToDecimal(long value)
        {
            return value / 1e6m;
        }

        /// <summary>
        /// Truncates past six decimal places, so 1.2345678 becomes 1234567; values outside the long
        /// range throw OverflowException.
        /// </summary>
        protected long DecimalToProtocolLong(decimal value)
        {
            return (long)(value * 1e6m);
        }

        #endregion

        #region Events

        /// <summary>
        /// These events are raised only through the protected On* methods below, each of which
        /// posts to Dispatcher.
        /// </summary>
        public event EventHandler<LoginEventArgs> Connected;
        public event EventHandler<EventArgs> Disconnected;
        public event EventHandler<TickEventArgs> Tick;
        public event EventHandler<ResponseEventArgs> GotResponse;
        public event EventHandler<ResultEventArgs> DemoUserCreated;

        /// <summary>
        /// BeginInvoke queues the handler and returns at once, so the caller continues before any
        /// subscriber runs. The same holds for every On* method here.
        /// </summary>
        protected virtual void OnConnected(LoginEventArgs e)
        {
            if (Connected != null)
            {
                Dispatcher.BeginInvoke(Connected, this, e);
            }
        }

        protected virtual void OnDisconnected()
        {
            if (Disconnected != null)
            {
                Dispatcher.BeginInvoke(Disconnected, this, EventArgs.Empty);
            }
        }

        protected virtual void OnTick(TickEventArgs e)
        {
            if (Tick != null)
            {
                Dispatcher.BeginInvoke(Tick, this, e);
            }
        }

        protected virtual void OnGotResponse(ResponseEventArgs e)
        {
            if (GotResponse != null)
            {
                Dispatcher.BeginInvoke(GotResponse, this, e);
            }
        }

        protected virtual void OnDemoUserCreated(ResultEventArgs e)
        {
            if (DemoUserCreated != null)
            {
                Dispatcher.BeginInvoke(DemoUserCreated, this, e);
            }
        }

        #endregion

        public abstract void CreateDemoUser(string server, string login, string password, string email, string groupMain,
                                            string groupSubs, bool isMat);

        public abstract void Connect(string server, string login, string password);

        public abstract void Disconnect();

        public abstract long RequestServerInfo();

        #region Account and Instrument Info

        public abstract long RequestAccountInfo();

        public abstract long RequestInstrumentsInfo();

        public abstract long RequestPositionsInfo();

        public abstract long RequestQuotationHistory(string symbol, HistoryPeriod period, long count);

        public abstract long RequestOrderBook(string symbol);

        #endregion

        #region Orders

        public abstract long RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price,
                                              decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment);

        public abstract long RequestCloseOrder(long orderId, decimal volume, decimal price);

        public abstract long RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price);

        public abstract long RequestUpdatePositionOrder(long positionId, decimal stopLoss, decimal takeProfit,
                                                        decimal trailingStop);

        public abstract long RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price,
                                                 decimal stopLoss, decimal takeProfit, decimal trailingStop,
                                                 string comment, DateTime? expiration);

        public abstract long RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol,
                                                       decimal volume, decimal price, decimal stopLoss, decimal takeProfit,
                                                       decimal trailingStop, DateTime? expiration);

        public abstract long RequestRemovePendingOrder(long orderId);

        public abstract long RequestListPendingOrders();

        #endregion

        #region Clobs

        public abstract long RequestListClobs();

        public abstract long RequestLoadClob(string key);

        public abstract long RequestSaveClob(string key, string data);

        public abstract long RequestDeleteClob(string key);

        #endregion

        #region Other actions

        public abstract long RequestOperationsLog(long count);

        public abstract long RequestChangePassword(string oldPassword, string newPassword);

        public abstract long RequestClientDealerConfirmation(long dealerRequestId, bool confirm);

        #endregion

        #region Binary trading

        public abstract long RequestBinaryInstrumentsInfo();

        public abstract long RequestBinaryExpirationsInfo(string symbol);

        public abstract long RequestBinaryPositionsInfo();

        public abstract long RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long seconds, decimal priceMin, decimal priceMax);

        public abstract long RequestBinaryClosePosition(long positionId);

        public abstract long RequestBinaryClosedPosition(DateTime from, DateTime to);

        #endregion

        #region MAM / MAT

        public abstract long RequestMatSubAccounts();

        public abstract long RequestUpdateMatSubAccounts(MatSubAccountUpdateInfo[] subAccountsUpdates,
                                                         MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation,
                                                         bool enableSubAccountClosePositions);

        public abstract long RequestMatSubPositions(long masterPositionId);

        public abstract long RequestMatActivityLog(DateTime from, DateTime to, long count);

        #endregion

        #region Balance manipulation

        public abstract long RequestBalanceOperation(decimal amount, string addressTo);

        #endregion
    }
}
