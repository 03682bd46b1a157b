using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using DradaRex.Core;
using DradaRex.Net.Tcp;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Localization;
using DradaRex.Terminal.Model;
using WPFLocalizeExtension.Engine;

namespace DradaRex.Terminal
{
    /// <summary>
    /// The terminal's connection to the trade server: the session, the account with its trade
    /// items and sub-accounts, the instruments, and every request with the callback that ends it.
    /// Callbacks and events run on the interface thread that created the instance.
    /// </summary>
    internal class TradeManager
    {
        /// <summary>
        /// Milliseconds a request waits for its answer before it fails with a timeout.
        /// </summary>
        private const long RequestTimeout = 30000;

        /// <summary>
        /// How many entries of the operations log are loaded.
        /// </summary>
        private const long OperationsLogCount = 100;

        private static TradeManager _instance;

        private readonly TradeBase _client;
        private readonly Dispatcher _dispatcher;
        private readonly RequestController _requestController;
        private readonly Dictionary<Position, PositionInfo[]> _subPositions;

        internal TradeManager(TradeBase client)
        {
            _client = client;
            _dispatcher = Dispatcher.CurrentDispatcher;
            _requestController = new RequestController();
            _subPositions = new Dictionary<Position, PositionInfo[]>();

            ConnectionState = ConnectionState.Disconnected;
            Symbols = new ObservableCollection<Symbol>();
            BinarySymbols = new ObservableCollection<BinarySymbol>();
            TradeItems = new ObservableCollection<TradeItem>();
            SubAccounts = new ObservableCollection<SubAccount>();
            HistoryOperations = new ObservableCollection<OperationInfo>();
            TicksCache = new TicksCache();

            _client.Connected += Client_Connected;
            _client.Disconnected += Client_Disconnected;
            _client.Tick += Client_Tick;
            _client.GotResponse += Client_GotResponse;
            _client.DemoUserCreated += Client_DemoUserCreated;
        }

        /// <summary>
        /// Made on first use, which must be on the interface thread.
        /// </summary>
        public static TradeManager Instance
        {
            get
            {
                if (_instance == null)
                    Create(new TcpTradeClient());
                return _instance;
            }
        }

        /// <summary>
        /// Makes the instance over the given client. The ticks cache subscribes through Instance,
        /// so it is started once the instance is set.
        /// </summary>
        internal static void Create(TradeBase client)
        {
            _instance = new TradeManager(client);
            _instance.TicksCache.Start();
        }

        #region State

        /// <summary>
        /// Null while no one is logged in; a MasterAccount for the master of a MAT group.
        /// </summary>
        public Account Account { get; private set; }
        public ConnectionState ConnectionState { get; private set; }
        public ServerItem CurrentServer { get; private set; }
        public ObservableCollection<Symbol> Symbols { get; private set; }
        public ObservableCollection<BinarySymbol> BinarySymbols { get; private set; }
        /// <summary>
        /// The open positions, sub-positions, pending orders and binary positions.
        /// </summary>
        public ObservableCollection<TradeItem> TradeItems { get; private set; }
        public ObservableCollection<SubAccount> SubAccounts { get; private set; }
        public ObservableCollection<OperationInfo> HistoryOperations { get; private set; }
        public TicksCache TicksCache { get; private set; }

        /// <summary>
        /// Looks in the forex instruments first, then in the binary ones; null when neither has it.
        /// </summary>
        public SymbolBase FindSymbol(string symbol)
        {
            return (SymbolBase)Symbols.FirstOrDefault(s => s.Symbol == symbol) ?? BinarySymbols.FirstOrDefault(s => s.Symbol == symbol);
        }

        #endregion

        #region Events

        public event EventHandler<TickEventArgs> Tick;
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        /// <summary>
        /// Raised when Account is replaced or set to null.
        /// </summary>
        public event EventHandler<EventArgs> AccountChanged;
        public event EventHandler<EventArgs> SymbolsLoaded;
        public event EventHandler<EventArgs> UICultureChanged;
        public event EventHandler<ResultEventArgs> DemoAccountCreated;
        public event EventHandler<TradeItemEventArgs> TradeItemAdded;
        public event EventHandler<TradeItemEventArgs> TradeItemUpdated;
        public event EventHandler<TradeItemEventArgs> TradeItemRemoved;

        #endregion

        #region Session

        /// <summary>
        /// The server is a brand server's name or the address itself (host:port). The outcome
        /// comes as ConnectionStateChanged.
        /// </summary>
        public void Connect(string server, string login, string password)
        {
            // A session that is still open ends first, with its account and items.
            Disconnect();
            CurrentServer = new ServerItem { Name = server, Address = GetServerAddress(server) };
            _client.Connect(CurrentServer.Address, login, password);
        }

        public void Disconnect()
        {
            _client.Disconnect();
            Client_Disconnected(_client, EventArgs.Empty);
        }

        /// <summary>
        /// The outcome comes as DemoAccountCreated.
        /// </summary>
        public void CreateDemoAccount(string server, string login, string password, string email, string groupMain, string groupSubs, bool isMat)
        {
            // The client has one connection: a session that is still open ends first, as in Connect.
            Disconnect();
            _client.CreateDemoUser(GetServerAddress(server), login, password, email, groupMain, groupSubs, isMat);
        }

        public void SetUICulture(string cultureName)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            LocalizeDictionary.Instance.Culture = culture;

            UICultureChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// An address (host:port) is taken as it is; a name is looked up among the brand's servers.
        /// </summary>
        private static string GetServerAddress(string server)
        {
            return server.Contains(":") ? server : BrandingController.GetServerAddress(server) ?? server;
        }

        internal void Client_Connected(object sender, LoginEventArgs e)
        {
            if (!e.Authenticated)
            {
                ConnectionState = ConnectionState.Failed;
                ConnectionStateChanged?.Invoke(this, new ConnectionStateEventArgs(e.Error));
                return;
            }

            ConnectionState = ConnectionState.Connected;
            _requestController.Start();

            // The client keeps the server's info, with its clock.
            Load<ServerInfoEventArgs>(_client.RequestServerInfo, info => { });
            LoadAccount();
            Load<InstrumentInfoEventArgs>(_client.RequestInstrumentsInfo, instruments =>
            {
                Sync(Symbols, s => s.Symbol, instruments.Instruments, i => i.Symbol, i => new Symbol(i), (s, i) => s.UpdateInstrumentInfo(i));
                SymbolsLoaded?.Invoke(this, EventArgs.Empty);

                // Trade items take their symbol when they are made, so they are loaded after it.
                Load<PositionInfoEventArgs>(_client.RequestPositionsInfo, positions => SyncPositions(positions.Positions));
                Load<PendingOrdersListEventArgs>(_client.RequestListPendingOrders, orders => SyncPendingOrders(orders.PendingOrders));
            });
            Load<BinaryInstrumentInfoEventArgs>(_client.RequestBinaryInstrumentsInfo, instruments =>
            {
                Sync(BinarySymbols, s => s.Symbol, instruments.Instruments, i => i.Symbol, i => new BinarySymbol(i), (s, i) => s.UpdateInstrumentInfo(i));
                SymbolsLoaded?.Invoke(this, EventArgs.Empty);

                Load<BinaryPositionInfoEventArgs>(_client.RequestBinaryPositionsInfo, positions =>
                {
                    RemoveTradeItems<BinaryPosition>(positions.Positions.Select(p => p.Id));
                    foreach (var position in positions.Positions)
                        UpdateBinaryPosition(position);
                });
            });
            LoadHistory();

            ConnectionStateChanged?.Invoke(this, new ConnectionStateEventArgs(ConnectionState.Connected));
        }

        /// <summary>
        /// Waiting requests fail, and the account with its items and the instruments are let go, so
        /// that no window opens for a symbol without an account. A second call, as when the client
        /// reports the disconnect that Disconnect asked for, does nothing.
        /// </summary>
        internal void Client_Disconnected(object sender, EventArgs e)
        {
            if (ConnectionState == ConnectionState.Disconnected)
                return;

            ConnectionState = ConnectionState.Disconnected;
            _requestController.Stop();

            foreach (var item in TradeItems.ToList())
                RemoveTradeItem(item);
            _subPositions.Clear();
            SubAccounts.Clear();
            HistoryOperations.Clear();
            Symbols.Clear();
            BinarySymbols.Clear();
            Account = null;
            AccountChanged?.Invoke(this, EventArgs.Empty);

            ConnectionStateChanged?.Invoke(this, new ConnectionStateEventArgs(ConnectionState.Disconnected));
        }

        internal void Client_Tick(object sender, TickEventArgs e)
        {
            foreach (var symbol in Symbols.Where(s => s.Symbol == e.Symbol))
                symbol.UpdatePrices(e.Bid, e.Ask, e.Time);
            foreach (var symbol in BinarySymbols.Where(s => s.Symbol == e.Symbol))
                symbol.UpdatePrices(e.Bid, e.Ask, e.Time);
            foreach (var item in TradeItems.Where(i => i.Symbol == e.Symbol))
                item.UpdatePrice(e.Bid, e.Ask);

            Tick?.Invoke(this, e);
        }

        private void Client_DemoUserCreated(object sender, ResultEventArgs e)
        {
            DemoAccountCreated?.Invoke(this, e);
        }

        /// <summary>
        /// An answer goes to the request that waits for it, and a dealer's proposal to the order
        /// that waits for its dealer, under the negated dealer request id. What the server sends
        /// unasked comes with request id 0.
        /// </summary>
        internal void Client_GotResponse(object sender, ResponseEventArgs e)
        {
            var proposal = e as DealerProposalEventArgs;
            if (proposal != null)
            {
                _requestController.ProcessResponse(new DealerProposalEventArgs(-proposal.DealerRequestId, proposal.DealerRequestId, proposal.Bid, proposal.Ask));
                return;
            }
            if (e.RequestId != 0)
            {
                _requestController.ProcessResponse(e);
                return;
            }

            switch (e)
            {
                case CloseOrderEventArgs close:
                    ClosePosition(close);
                    break;
                // Trade items take their symbol when they are made, so pushes wait for the symbols.
                case PositionInfoEventArgs positions when Symbols.Count > 0:
                    SyncPositions(positions.Positions);
                    break;
                case PendingOrdersListEventArgs orders when Symbols.Count > 0:
                    SyncPendingOrders(orders.PendingOrders);
                    break;
                case BinaryPositionInfoEventArgs positions:
                    foreach (var position in positions.Positions)
                        UpdateBinaryPosition(position);
                    break;
                case AccountInfoEventArgs accounts:
                    foreach (var info in accounts.Accounts)
                    {
                        var subAccount = SubAccounts.FirstOrDefault(s => s.Id == info.Id);
                        if (subAccount != null)
                            subAccount.Update(info);
                        else if (Account == null || Account.Id == info.Id)
                            SetAccount(info);
                    }
                    break;
                case DradaRex.Core.ErrorEventArgs error:
                    Logger.WriteError(error.Message);
                    break;
            }
        }

        #endregion

        #region Orders

        public void RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment, DealerProposalHandler dealer, OpenOrderHandler callback)
        {
            SendOrder<OpenOrderEventArgs>(() => _client.RequestOpenOrder(command, symbol, volume, price, stopLoss, takeProfit, trailingStop, comment), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : UpdatePosition(e.Position), dealerRequestId, failReason));
        }

        public void RequestUpdatePosition(long positionId, decimal stopLoss, decimal takeProfit, decimal trailingStop, DealerProposalHandler dealer, UpdatePositionHandler callback)
        {
            SendOrder<OpenOrderEventArgs>(() => _client.RequestUpdatePositionOrder(positionId, stopLoss, takeProfit, trailingStop), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : UpdatePosition(e.Position), dealerRequestId, failReason));
        }

        public void RequestCloseOrder(long orderId, decimal volume, decimal price, DealerProposalHandler dealer, CloseOrderHandler callback)
        {
            SendOrder<CloseOrderEventArgs>(() => _client.RequestCloseOrder(orderId, volume, price), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : ClosePosition(e), dealerRequestId, failReason));
        }

        public void RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price, DealerProposalHandler dealer, CloseOrderHandler callback)
        {
            SendOrder<CloseOrderEventArgs>(() => _client.RequestCloseSubOrder(subAccountId, orderId, volume, price), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : ClosePosition(e), dealerRequestId, failReason));
        }

        public void RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment, DateTime? expiration, DealerProposalHandler dealer, PendingOrderHandler callback)
        {
            SendOrder<PendingOrderEventArgs>(() => _client.RequestPendingOrder(command, symbol, volume, price, stopLoss, takeProfit, trailingStop, comment, expiration), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : UpdatePendingOrder(e.PendingOrder), dealerRequestId, failReason));
        }

        public void RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration, DealerProposalHandler dealer, PendingOrderHandler callback)
        {
            SendOrder<PendingOrderEventArgs>(() => _client.RequestUpdatePendingOrder(orderId, command, symbol, volume, price, stopLoss, takeProfit, trailingStop, expiration), dealer,
                (e, dealerRequestId, failReason) => callback(e == null ? null : UpdatePendingOrder(e.PendingOrder), dealerRequestId, failReason));
        }

        public void RequestRemovePendingOrder(long orderId, DealerProposalHandler dealer, PendingOrderHandler callback)
        {
            SendOrder<PendingOrderEventArgs>(() => _client.RequestRemovePendingOrder(orderId), dealer, (e, dealerRequestId, failReason) =>
            {
                if (e != null)
                    RemoveTradeItem(TradeItems.OfType<PendingOrder>().FirstOrDefault(o => o.Id == orderId));
                callback(e?.PendingOrder, dealerRequestId, failReason);
            });
        }

        public void RequestOrderBook(string symbol, ResponseOrderBookHandler callback)
        {
            Send<OrderBookEventArgs>(() => _client.RequestOrderBook(symbol), (e, error) => callback(e?.Items, error));
        }

        /// <summary>
        /// For the charts. The callback has no error argument: a failure is logged and answered
        /// with null.
        /// </summary>
        public void RequestQuotationHistory(string symbol, HistoryPeriod period, long count, QuotationHistoryHandler callback)
        {
            Send<QuotationHistoryEventArgs>(() => _client.RequestQuotationHistory(symbol, period, count), (e, error) =>
            {
                if (error != null)
                    Logger.WriteError(string.Format(Strings.MSG_RequestQuotationHistoryFailed, symbol) + " " + error.Message);
                callback(e?.Quotations);
            });
        }

        #endregion

        #region Binary options

        /// <summary>
        /// The server answers with all binary instruments; the callback gets the one asked for.
        /// </summary>
        public void RequestBinaryInstrumentInfo(string symbol, ResponseBinaryInstrumentHandler callback)
        {
            Send<BinaryInstrumentInfoEventArgs>(_client.RequestBinaryInstrumentsInfo, (e, error) =>
            {
                BinaryInstrumentInfo instrument = e?.Instruments.FirstOrDefault(i => i.Symbol == symbol);
                if (e != null && instrument == null)
                    error = new DradaRex.Core.ErrorEventArgs(e.RequestId, string.Format(Strings.MSG_InstrumentNotFound, symbol));
                callback(instrument, error);
            });
        }

        public void RequestBinaryExpirationInfo(string symbol, ResponseBinaryExpirationInfoHandler callback)
        {
            Send<BinaryExpirationInfoEventArgs>(() => _client.RequestBinaryExpirationsInfo(symbol), (e, error) => callback(e?.Expirations, error));
        }

        /// <summary>
        /// The callback gets the position that TradeItems holds, which later pushes keep current.
        /// </summary>
        public void RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long periodSeconds, decimal priceMin, decimal priceMax, ResponseBinaryOpenPositionHandler callback)
        {
            Send<BinaryOpenPositionEventArgs>(() => _client.RequestBinaryOpenPosition(command, symbol, volume, periodSeconds, priceMin, priceMax),
                (e, error) => callback(e == null ? null : UpdateBinaryPosition(e.Position), error));
        }

        /// <summary>
        /// Its settlement comes later as a push of the position.
        /// </summary>
        public void RequestBinaryClosePosition(long positionId, SuccessOrFailHandler callback)
        {
            Send<SuccessEventArgs>(() => _client.RequestBinaryClosePosition(positionId), (e, error) => callback(error));
        }

        #endregion

        #region Account

        /// <summary>
        /// On success the account and its sub-accounts are loaded again.
        /// </summary>
        public void RequestUpdateMatMasterAccount(MatSubAccountUpdateInfo[] updates, MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation, bool prohibitSubAccountClosePositions, SuccessOrFailHandler callback)
        {
            Send<SuccessEventArgs>(() => _client.RequestUpdateMatSubAccounts(updates, allocationType, preciseMode, enforceFullAllocation, !prohibitSubAccountClosePositions), (e, error) =>
            {
                if (error == null)
                    LoadAccount();
                callback(error);
            });
        }

        public void RequestMatLog(DateTime from, DateTime to, long count, ResponseMatLogHandler callback)
        {
            Send<MatLogEventArgs>(() => _client.RequestMatActivityLog(from, to, count), (e, error) => callback(e?.LogItems, error));
        }

        public void RequestChangePassword(string oldPassword, string newPassword, SuccessOrFailHandler callback)
        {
            Send<SuccessEventArgs>(() => _client.RequestChangePassword(oldPassword, newPassword), (e, error) => callback(error));
        }

        public void RequestBalanceOperation(decimal amount, string addressTo, SuccessOrFailHandler callback)
        {
            Send<SuccessEventArgs>(() => _client.RequestBalanceOperation(amount, addressTo), (e, error) =>
            {
                if (error == null)
                    LoadHistory();
                callback(error);
            });
        }

        #endregion

        #region Requests

        /// <summary>
        /// Sends the request and waits for its answer on the interface thread, where answers
        /// arrive, so that a robot's request can't be answered before its wait is set. The handler
        /// runs exactly once: with the answer, a timeout, the disconnect, or at once when the
        /// request can't be sent.
        /// </summary>
        private void Send(Func<long> request, ResponseHandler handler)
        {
            if (!_dispatcher.CheckAccess())
            {
                _dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => Send(request, handler)));
                return;
            }

            if (ConnectionState != ConnectionState.Connected)
            {
                handler(new DradaRex.Core.ErrorEventArgs(0, Strings.MSG_TradeServerDisconnected));
                return;
            }

            long requestId;
            try
            {
                requestId = request();
            }
            catch (Exception ex)
            {
                handler(new DradaRex.Core.ErrorEventArgs(0, ex.Message));
                return;
            }
            _requestController.WaitResponse(requestId, RequestTimeout, handler);
        }

        /// <summary>
        /// The callback gets either the answer of type T, or null and the error.
        /// </summary>
        private void Send<T>(Func<long> request, Action<T, DradaRex.Core.ErrorEventArgs> callback) where T : ResponseEventArgs
        {
            Send(request, e => callback(e as T, e is T ? null : AsError(e)));
        }

        /// <summary>
        /// For what the terminal loads by itself: a failure only goes to the log.
        /// </summary>
        private void Load<T>(Func<long> request, Action<T> answer) where T : ResponseEventArgs
        {
            Send<T>(request, (e, error) =>
            {
                if (error != null)
                    Logger.WriteError(error.Message);
                else
                    answer(e);
            });
        }

        /// <summary>
        /// An order that the server hands to a dealer waits for the dealer's proposal of new
        /// prices. The dealer handler, or without one the user, accepts or rejects it, and the
        /// answer to that confirmation ends the request as the first answer would have.
        /// </summary>
        private void SendOrder<T>(Func<long> request, DealerProposalHandler dealer, Action<T, long, string> callback) where T : ResponseEventArgs
        {
            long dealerRequestId = 0;
            ResponseHandler handler = null;
            handler = e =>
            {
                var proposal = e as DealerProposalEventArgs;
                if (proposal != null)
                {
                    bool accept = dealer != null ? dealer(proposal) : AskDealerProposal(proposal);
                    Send(() => _client.RequestClientDealerConfirmation(proposal.DealerRequestId, accept), handler);
                    return;
                }

                if (SentToDealer(e) != 0)
                {
                    dealerRequestId = SentToDealer(e);
                    _requestController.WaitResponse(-dealerRequestId, RequestTimeout, handler);
                    return;
                }

                callback(e as T, dealerRequestId, e is T ? null : AsError(e).Message);
            };
            Send(request, handler);
        }

        /// <summary>
        /// The dealer request id of an answer that hands the order to a dealer, else 0.
        /// </summary>
        private static long SentToDealer(ResponseEventArgs e)
        {
            switch (e)
            {
                case OpenOrderEventArgs open when open.Position == null:
                    return open.DealerRequestId;
                case CloseOrderEventArgs close when close.Position == null:
                    return close.DealerRequestId;
                case PendingOrderEventArgs pending when pending.PendingOrder == null:
                    return pending.DealerRequestId;
                default:
                    return 0;
            }
        }

        private static bool AskDealerProposal(DealerProposalEventArgs proposal)
        {
            string prices = proposal.Bid + " / " + proposal.Ask;
            return MessageBox.Show(string.Format(Strings.MSG_PricesDiff, prices), Strings.GEN_Confirmation, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        private static DradaRex.Core.ErrorEventArgs AsError(ResponseEventArgs e)
        {
            return e as DradaRex.Core.ErrorEventArgs ?? new DradaRex.Core.ErrorEventArgs(e.RequestId, Strings.GEN_Error);
        }

        #endregion

        #region Keeping the state

        private void LoadAccount()
        {
            Load<AccountInfoEventArgs>(_client.RequestAccountInfo, accounts =>
            {
                SetAccount(accounts.Accounts[0]);
                if (Account is MasterAccount)
                {
                    Load<AccountInfoEventArgs>(_client.RequestMatSubAccounts, subAccounts =>
                        Sync(SubAccounts, s => s.Id, subAccounts.Accounts, i => i.Id, i => new SubAccount(i), (s, i) => s.Update(i)));
                }
            });
        }

        /// <summary>
        /// The last entries of the operations log, after login and after each close, balance
        /// operation and binary settlement.
        /// </summary>
        private void LoadHistory()
        {
            Load<OperationHistoryEventArgs>(() => _client.RequestOperationsLog(OperationsLogCount), operations =>
            {
                HistoryOperations.Clear();
                HistoryOperations.AddRange(operations.Operations.OrderBy(o => o.Time));
            });
        }

        /// <summary>
        /// A new account, or a change between a master and a plain one, replaces Account.
        /// </summary>
        private void SetAccount(AccountInfo info)
        {
            var masterInfo = info as MatMasterAccountInfo;
            if (Account == null || Account.Id != info.Id || (Account is MasterAccount) != (masterInfo != null))
            {
                Account = masterInfo != null ? new MasterAccount(masterInfo) : new Account(info);
                AccountChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                Account.Update(info);
            }
        }

        /// <summary>
        /// Brings a list in line with the server's: known items are updated, new ones added and the
        /// others removed.
        /// </summary>
        private static void Sync<TItem, TInfo, TKey>(ObservableCollection<TItem> items, Func<TItem, TKey> itemKey, TInfo[] infos, Func<TInfo, TKey> infoKey,
            Func<TInfo, TItem> create, Action<TItem, TInfo> update) where TItem : class
        {
            var keys = infos.Select(infoKey).ToList();
            foreach (var item in items.Where(i => !keys.Contains(itemKey(i))).ToList())
                items.Remove(item);

            foreach (var info in infos)
            {
                var item = items.FirstOrDefault(i => itemKey(i).Equals(infoKey(info)));
                if (item == null)
                    items.Add(create(info));
                else
                    update(item, info);
            }
        }

        private void SyncPositions(PositionInfo[] positions)
        {
            RemoveTradeItems<Position>(positions.Select(p => p.Id));
            foreach (var position in positions)
                UpdatePosition(position);
        }

        private void SyncPendingOrders(PendingOrderInfo[] orders)
        {
            RemoveTradeItems<PendingOrder>(orders.Select(o => o.Id));
            foreach (var order in orders)
                UpdatePendingOrder(order);
        }

        /// <summary>
        /// A position of another account than a master's own is one of its sub-positions.
        /// </summary>
        private bool IsSubPosition(PositionInfo info)
        {
            return Account is MasterAccount && info.AccountId != Account.Id;
        }

        private Position FindPosition(PositionInfo info)
        {
            return TradeItems.OfType<Position>().FirstOrDefault(p => p.Id == info.Id && p is SubPosition == IsSubPosition(info));
        }

        private PositionInfo UpdatePosition(PositionInfo info)
        {
            var position = FindPosition(info);
            if (position == null)
            {
                position = IsSubPosition(info) ? new SubPosition(info, FindSymbol(info.Symbol)) : new Position(info, FindSymbol(info.Symbol));
                position.PropertyChanged += Position_PropertyChanged;
                AddTradeItem(position);
            }
            else
            {
                position.UpdatePositionInfo(info);
                TradeItemUpdated?.Invoke(this, new TradeItemEventArgs(position));
            }
            return info;
        }

        /// <summary>
        /// A partial close leaves the position open with less volume, so the positions, or for a
        /// sub-position its master's sub-positions, are loaded again; otherwise the position goes.
        /// </summary>
        private PositionInfo ClosePosition(CloseOrderEventArgs e)
        {
            if (e.CloseOrderResult == CloseOrderResult.PartialClose)
            {
                Position master = IsSubPosition(e.Position) ? _subPositions.FirstOrDefault(p => p.Value.Any(i => i.Id == e.Position.Id)).Key : null;
                if (master != null)
                    LoadSubPositions(master);
                else
                    Load<PositionInfoEventArgs>(_client.RequestPositionsInfo, positions => SyncPositions(positions.Positions));
            }
            else
            {
                RemoveTradeItem(FindPosition(e.Position));
            }
            LoadHistory();
            return e.Position;
        }

        /// <summary>
        /// Expanding a master account's position shows its sub-positions; collapsing it takes
        /// them away.
        /// </summary>
        private void Position_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var position = (Position)sender;
            if (e.PropertyName != "IsExpanded" || !(Account is MasterAccount))
                return;

            RemoveSubPositions(position);
            if (position.IsExpanded)
                LoadSubPositions(position);
        }

        private void LoadSubPositions(Position position)
        {
            Load<PositionInfoEventArgs>(() => _client.RequestMatSubPositions(position.Id), positions =>
                _subPositions[position] = positions.Positions.Select(UpdatePosition).ToArray());
        }

        private void RemoveSubPositions(Position position)
        {
            PositionInfo[] subPositions;
            if (_subPositions.TryGetValue(position, out subPositions))
            {
                _subPositions.Remove(position);
                foreach (var info in subPositions)
                    RemoveTradeItem(FindPosition(info));
            }
        }

        private PendingOrderInfo UpdatePendingOrder(PendingOrderInfo info)
        {
            var order = TradeItems.OfType<PendingOrder>().FirstOrDefault(o => o.Id == info.Id);
            if (order == null)
            {
                AddTradeItem(new PendingOrder(info, FindSymbol(info.Symbol)));
            }
            else
            {
                order.UpdatePendingOrderInfo(info);
                TradeItemUpdated?.Invoke(this, new TradeItemEventArgs(order));
            }
            return info;
        }

        /// <summary>
        /// A binary position is listed while it is live; a settled one is updated and taken out.
        /// </summary>
        private BinaryPosition UpdateBinaryPosition(BinaryPositionInfo info)
        {
            var position = TradeItems.OfType<BinaryPosition>().FirstOrDefault(p => p.Id == info.Id);
            if (position == null)
            {
                position = new BinaryPosition(info, BinarySymbols.FirstOrDefault(s => s.Symbol == info.Symbol));
                if (info.Status == BinaryPositionStatus.LIVE)
                    AddTradeItem(position);
            }
            else
            {
                position.UpdatePositionInfo(info);
                if (info.Status == BinaryPositionStatus.LIVE)
                {
                    TradeItemUpdated?.Invoke(this, new TradeItemEventArgs(position));
                }
                else
                {
                    RemoveTradeItem(position);
                    LoadHistory();
                }
            }
            return position;
        }

        /// <summary>
        /// Removes the items of exactly type T whose ids are not kept.
        /// </summary>
        private void RemoveTradeItems<T>(IEnumerable<long> keep) where T : TradeItem
        {
            foreach (var item in TradeItems.Where(i => i.GetType() == typeof(T) && !keep.Contains(i.Id)).ToList())
                RemoveTradeItem(item);
        }

        private void AddTradeItem(TradeItem item)
        {
            TradeItems.Add(item);
            TradeItemAdded?.Invoke(this, new TradeItemEventArgs(item));
        }

        /// <summary>
        /// A master position's sub-positions go with it.
        /// </summary>
        private void RemoveTradeItem(TradeItem item)
        {
            if (item != null && TradeItems.Remove(item))
                TradeItemRemoved?.Invoke(this, new TradeItemEventArgs(item));
            if (item is Position position)
                RemoveSubPositions(position);
        }

        #endregion
    }
}
