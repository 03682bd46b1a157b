/*
 * Unit tests of the TradeManager singleton, driven by calling its Client_... handlers directly
 * with hand-built event arguments. FakeClient records which request method was called last and the
 * id it returned, so a test answers a request by passing a response with that id to
 * Client_GotResponse. The LogIn helper answers the requests that Client_Connected makes, leaving a
 * manager with an account, symbols, one position, one pending order, one binary position and two
 * history operations. Every test recreates the singleton through Create, and the shared collection
 * name keeps xUnit from running these tests in parallel with each other, because they all use
 * TradeManager.Instance. One test uses the TradeClientTests client against the in-process Server
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;
using DradaRex.Core;
using DradaRex.Terminal;
using DradaRex.Terminal.Model;
using TradeServer;
using Xunit;

namespace DradaRex.Tests
{
    /// <summary>
    /// Drives TradeManager through its handlers of the client's events, as the client raises them
    /// on the interface thread.
    /// </summary>
    [Collection("TradeManager")]
    public class TradeManagerTests
    {
        /// <summary>
        /// Numbers the requests from 1, as the client does, and keeps the last id of each.
        /// </summary>
        internal class FakeClient : TradeBase
        {
            /// <summary>
            /// Incremented before use, so the first request gets 1 and no request gets 0, the id
            /// the tests use for messages the server pushes unasked.
            /// </summary>
            long _lastId;
            /// <summary>
            /// Keyed by the request method's name; sending the same request again overwrites the
            /// entry, so it always holds the latest id.
            /// </summary>
            public readonly Dictionary<string, long> Sent = new Dictionary<string, long>();
            /// <summary>
            /// The thread of the latest request, used to check that requests made on another thread
            /// reach the client on the interface thread.
            /// </summary>
            public Thread SentOn;
            /// <summary>
            /// Capture the arguments of the confirmation and sub-account update requests for the
            /// tests to check.
            /// </summary>
            public bool Confirmed, EnabledSubAccountClosePositions;

            /// <summary>
            /// CallerMemberName fills in the calling override's name, such as "RequestOpenOrder",
            /// so each override needs only Send().
            /// </summary>
            long Send([CallerMemberName] string request = null)
            {
                SentOn = Thread.CurrentThread;
                return Sent[request] = ++_lastId;
            }

            public override string ServerName => null;
            public override ServerInfo ServerInfo => null;
            public override long TotalBytesSent => 0;
            public override long TotalBytesRecieved => 0;
            public override void CreateDemoUser(string server, string login, string password, string email, string groupMain, string groupSubs, bool isMat) { }
            /// <summary>
            /// Connect does nothing here, so tests call Client_Connected themselves to start the
            /// login.
            /// </summary>
            public override void Connect(string server, string login, string password) { }
            public override void Disconnect() { }
            public override long RequestServerInfo() => Send();
            public override long RequestAccountInfo() => Send();
            public override long RequestInstrumentsInfo() => Send();
            public override long RequestPositionsInfo() => Send();
            public override long RequestQuotationHistory(string symbol, HistoryPeriod period, long count) => Send();
            public override long RequestOrderBook(string symbol) => Send();
            public override long RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment) => Send();
            public override long RequestCloseOrder(long orderId, decimal volume, decimal price) => Send();
            public override long RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price) => Send();
            public override long RequestUpdatePositionOrder(long positionId, decimal stopLoss, decimal takeProfit, decimal trailingStop) => Send();
            public override long RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment, DateTime? expiration) => Send();
            public override long RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration) => Send();
            public override long RequestRemovePendingOrder(long orderId) => Send();
            public override long RequestListPendingOrders() => Send();
            public override long RequestListClobs() => Send();
            public override long RequestLoadClob(string key) => Send();
            public override long RequestSaveClob(string key, string data) => Send();
            public override long RequestDeleteClob(string key) => Send();
            public override long RequestOperationsLog(long count) => Send();
            public override long RequestChangePassword(string oldPassword, string newPassword) => Send();
            public override long RequestClientDealerConfirmation(long dealerRequestId, bool confirm)
            {
                Confirmed = confirm;
                return Send();
            }
            public override long RequestBinaryInstrumentsInfo() => Send();
            public override long RequestBinaryExpirationsInfo(string symbol) => Send();
            public override long RequestBinaryPositionsInfo() => Send();
            public override long RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long seconds, decimal priceMin, decimal priceMax) => Send();
            public override long RequestBinaryClosePosition(long positionId) => Send();
            public override long RequestBinaryClosedPosition(DateTime from, DateTime to) => Send();
            public override long RequestMatSubAccounts() => Send();
            public override long RequestUpdateMatSubAccounts(MatSubAccountUpdateInfo[] subAccountsUpdates, MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation, bool enableSubAccountClosePositions)
            {
                EnabledSubAccountClosePositions = enableSubAccountClosePositions;
                return Send();
            }
            public override long RequestMatSubPositions(long masterPositionId) => Send();
            public override long RequestMatActivityLog(DateTime from, DateTime to, long count) => Send();
            public override long RequestBalanceOperation(decimal amount, string addressTo) => Send();
        }

        /// <summary>
        /// A fixed UTC time, so tick times, history times and market time compare exactly.
        /// </summary>
        static readonly DateTime Now = new DateTime(2024, 1, 2, 10, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The account id decides whose position it is: the logged-in account's 7, or sub-account
        /// 8's.
        /// </summary>
        static PositionInfo Buy(long id, long accountId, decimal volume = 1m) =>
            new PositionInfo(id, accountId, TradeCommand.Buy, "EURUSD", Now, 1.1m, 0, 0, 0, volume, 0, 0, 0, null);

        /// <summary>
        /// Always id 3, so the position given at login and later pushed lists with another status
        /// refer to the same item.
        /// </summary>
        static BinaryPositionInfo Binary(BinaryPositionStatus status) =>
            new BinaryPositionInfo(3, TradeCommand.BinaryBuy, "EURUSD", Now, 1.1m, DateTime.MinValue, 0, 10m, 0, Now.AddMinutes(1), 0.8m, 1m,
                status, BinaryPositionManualCloseMode.Disabled, 0, 0, 0, 0, TimeSpan.Zero);

        static AccountInfo Plain(long id) =>
            new AccountInfo(id, true, true, false, true, true, 2, "USD", "demo", null, 100m, 1000m, 0m, 1000m, 0m, 1000m, 0m, 0m);

        static MatMasterAccountInfo Master(long id) =>
            new MatMasterAccountInfo(id, false, true, false, true, true, 2, "USD", "master", null, 100m, 1000m, 0m, 1000m, 0m, 1000m, 0m,
                new[] { MatAllocationType.EqualLots }, MatAllocationType.EqualLots, false, true, false);

        /// <summary>
        /// TradeManager.Create builds a new singleton bound to this client, and Instance returns
        /// it.
        /// </summary>
        static TradeManager Create(TradeBase client)
        {
            TradeManager.Create(client);
            return TradeManager.Instance;
        }

        /// <summary>
        /// Logs in and answers every request that the login sends, in the order it sends them.
        /// </summary>
        static void LogIn(TradeManager manager, FakeClient client, AccountInfo account)
        {
            // This is what makes the manager send its login requests, filling client.Sent with the
            // ids answered below.
            manager.Client_Connected(client, new LoginEventArgs("7", "7"));
            Action<ResponseEventArgs> answer = e => manager.Client_GotResponse(client, e);
            var sent = client.Sent;

            answer(new ServerInfoEventArgs(sent["RequestServerInfo"], new ServerInfo("stand-in", "1", Now, 0)));
            answer(new AccountInfoEventArgs(sent["RequestAccountInfo"], new[] { account }));
            // Only a master account makes the manager ask for sub-accounts, answered with
            // sub-account 8.
            if (account is MatMasterAccountInfo)
                answer(new AccountInfoEventArgs(sent["RequestMatSubAccounts"], new[] { Plain(8) }));
            answer(new InstrumentInfoEventArgs(sent["RequestInstrumentsInfo"], new[] {
                new InstrumentInfo("EURUSD", "Euro", false, 5, 0.00001m, 1m, 0, 0, 0, 0, 0, ExecutionType.Market, InstrumentTradeMode.FullAccess) }));
            answer(new PositionInfoEventArgs(sent["RequestPositionsInfo"], new[] { Buy(1, account.Id) }));
            answer(new PendingOrdersListEventArgs(sent["RequestListPendingOrders"], new[] {
                new PendingOrderInfo(2, TradeCommand.BuyLimit, "EURUSD", 1m, 1.3m, 0, 0, 0, null) }));
            answer(new BinaryInstrumentInfoEventArgs(sent["RequestBinaryInstrumentsInfo"], new[] {
                new BinaryInstrumentInfo("EURUSD", 5, 1m, 100m, 1m, new[] { TradeCommand.BinaryBuy }) }));
            answer(new BinaryPositionInfoEventArgs(sent["RequestBinaryPositionsInfo"], new[] { Binary(BinaryPositionStatus.LIVE) }));
            // Deposit 5 comes before deposit 4, which is a day older; the manager is expected to
            // list them as 4, 5.
            answer(new OperationHistoryEventArgs(sent["RequestOperationsLog"], new OperationInfo[] {
                new OperationDepositInfo(5, Now, 1000m, null), new OperationDepositInfo(4, Now.AddDays(-1), 10m, null) }));
        }

        [Fact]
        public void LoginFillsTheAccountTheSymbolsAndTheTradeItems()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            var events = new List<string>();
            manager.ConnectionStateChanged += (sender, e) => events.Add(e.State.ToString());
            manager.AccountChanged += (sender, e) => events.Add("Account");
            manager.SymbolsLoaded += (sender, e) => events.Add("Symbols");

            LogIn(manager, client, Master(7));

            // One connection change, one account change, and SymbolsLoaded raised twice during the
            // login sequence.
            Assert.Equal(new[] { "Connected", "Account", "Symbols", "Symbols" }, events);
            Assert.Equal(ConnectionState.Connected, manager.ConnectionState);
            Assert.Equal(7, Assert.IsType<MasterAccount>(manager.Account).Id);
            // The plain account returned for the sub-account request becomes the manager's only
            // sub-account.
            Assert.Equal(8, manager.SubAccounts.Single().Id);
            Assert.Equal("EURUSD", manager.Symbols.Single().Symbol);
            Assert.IsType<BinarySymbol>(manager.BinarySymbols.Single());
            Assert.Same(manager.Symbols[0], manager.FindSymbol("EURUSD"));
            // Trade items keep this order: the position, the pending order, then the binary
            // position.
            Assert.Equal(new[] { typeof(Position), typeof(PendingOrder), typeof(BinaryPosition) }, manager.TradeItems.Select(i => i.GetType()));
            Assert.Equal(new long[] { 4, 5 }, manager.HistoryOperations.Select(o => o.Id));

            // The window's "prohibit" is the client's "enable" negated.
            ErrorEventArgs result = new ErrorEventArgs(0, "not answered");
            // The final true asks to prohibit sub-account closes, which must reach the client as
            // enableSubAccountClosePositions false.
            manager.RequestUpdateMatMasterAccount(new MatSubAccountUpdateInfo[0], MatAllocationType.EqualLots, false, false, true, e => result = e);
            Assert.False(client.EnabledSubAccountClosePositions);
            manager.Client_GotResponse(client, new SuccessEventArgs(client.Sent["RequestUpdateMatSubAccounts"]));
            Assert.Null(result);
        }

        [Fact]
        public void TickUpdatesSymbolsTradeItemsAndTheTicksCache()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Plain(7));
            var ticks = new List<TickEventArgs>();
            manager.Tick += (sender, e) => ticks.Add(e);

            manager.Client_Tick(client, new TickEventArgs("EURUSD", 1.2m, 1.3m, Now));
            manager.Client_Tick(client, new TickEventArgs("EURUSD", 1.2m, 1.31m, Now.AddSeconds(1)));
            // The third tick repeats the second's prices with a later time.
            manager.Client_Tick(client, new TickEventArgs("EURUSD", 1.2m, 1.31m, Now.AddSeconds(2)));

            // Every tick is passed on, including the repeat.
            Assert.Equal(3, ticks.Count);
            Assert.Equal(1.31m, manager.Symbols[0].Ask);
            Assert.Equal(1.2m, manager.BinarySymbols[0].Bid);
            // The buy position takes the bid, 1.2, while the buy limit order takes the ask, 1.31.
            Assert.Equal(1.2m, manager.TradeItems.OfType<Position>().Single().CurrentPrice);
            Assert.Equal(1.31m, manager.TradeItems.OfType<PendingOrder>().Single().CurrentPrice);
            // A tick that moves only one side is kept; a repeated one is not.
            Assert.Equal(new[] { 1.3m, 1.31m }, manager.TicksCache.GetTicks("EURUSD").Select(t => t.Ask));
            // The repeated tick is not cached, yet the market time still advances to its time.
            Assert.Equal(Now.AddSeconds(2), manager.TicksCache.MarketTime);
        }

        [Fact]
        public void OrderFromARobotThreadIsSentAndAnsweredOnTheInterfaceThread()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Plain(7));
            var added = new List<TradeItem>();
            manager.TradeItemAdded += (sender, e) => added.Add(e.TradeItem);
            Thread ui = Thread.CurrentThread, answeredOn = null;
            PositionInfo opened = null;

            var frame = new DispatcherFrame();
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            var robot = new Thread(() =>
            {
                // Called from a thread that is not the interface thread; the manager is expected
                // to hand the request to the interface dispatcher.
                manager.RequestOpenOrder(TradeCommand.Buy, "EURUSD", 1m, 1.3m, 0, 0, 0, "robot", null, (position, dealerRequestId, failReason) =>
                {
                    opened = position;
                    answeredOn = Thread.CurrentThread;
                });
                // Queued at Background priority, which the dispatcher runs only after
                // higher-priority items already queued, and then ends the pumped frame.
                dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            });
            robot.Start();
            // Pumps this thread's dispatcher, where the manager's work from the robot thread runs,
            // until the robot's Background item stops the frame.
            Dispatcher.PushFrame(frame);
            robot.Join();

            // The client was called on the interface thread, not the robot thread.
            Assert.Same(ui, client.SentOn);
            manager.Client_GotResponse(client, new OpenOrderEventArgs(client.Sent["RequestOpenOrder"], Buy(10, 7)));
            Assert.Equal(10, opened.Id);
            // The callback also runs on the interface thread, because the answer is given on it.
            Assert.Same(ui, answeredOn);
            Assert.Equal(10, added.Single().Id);

            // A close that the server hands to a dealer ends with the answer to the confirmation.
            var removed = new List<TradeItem>();
            manager.TradeItemRemoved += (sender, e) => removed.Add(e.TradeItem);
            var closed = new List<long>();
            // The predicate accepts a dealer proposal only if its bid is 1.19.
            manager.RequestCloseOrder(10, 1m, 1.2m, proposal => proposal.Bid == 1.19m, (position, dealerRequestId, failReason) => closed.Add(dealerRequestId));
            // The answer to the close carries dealer request id 55 instead of a position.
            manager.Client_GotResponse(client, new CloseOrderEventArgs(client.Sent["RequestCloseOrder"], 55));
            // A pushed proposal for dealer request 55 with bid 1.19 satisfies the predicate, so
            // the manager confirms it.
            manager.Client_GotResponse(client, new DealerProposalEventArgs(0, 55, 1.19m, 1.21m));
            Assert.True(client.Confirmed);
            // Confirming does not yet finish the close, so the callback has not run.
            Assert.Empty(closed);
            manager.Client_GotResponse(client, new CloseOrderEventArgs(client.Sent["RequestClientDealerConfirmation"], Buy(10, 7), CloseOrderResult.PositionClosed));
            // Only the answer to the confirmation request runs the callback, with the dealer id
            // 55, and removes position 10.
            Assert.Equal(new long[] { 55 }, closed);
            Assert.Equal(10, removed.Single().Id);
        }

        [Fact]
        public void PushedListsBringServerSideClosesAndFills()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Plain(7));

            // The pending order 2 filled as position 11, and position 1 reached its stop loss.
            manager.Client_GotResponse(client, new PendingOrdersListEventArgs(0, new PendingOrderInfo[0]));
            // Both lists carry request id 0. Pending order 2 is missing from the first, so it
            // goes; the second holds only 11, so position 1 goes and 11 is added.
            manager.Client_GotResponse(client, new PositionInfoEventArgs(0, new[] { Buy(11, 7) }));

            // Binary position 3 is untouched by either list; ids are sorted because only which
            // items remain is checked, not their order.
            Assert.Equal(new long[] { 3, 11 }, manager.TradeItems.Select(i => i.Id).OrderBy(id => id));
        }

        [Fact]
        public void SubPositionRowsFollowPartialClosesAndTheirMaster()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Master(7));
            // Expanding the master's position makes the manager request its sub-positions,
            // answered on the next line with position 20 of sub-account 8.
            manager.TradeItems.OfType<Position>().Single().IsExpanded = true;
            manager.Client_GotResponse(client, new PositionInfoEventArgs(client.Sent["RequestMatSubPositions"], new[] { Buy(20, 8) }));

            // A sub-position's partial close loads its master's sub-positions again.
            manager.RequestCloseSubOrder(8, 20, 0.5m, 1.2m, null, (position, dealerRequestId, failReason) => { });
            manager.Client_GotResponse(client, new CloseOrderEventArgs(client.Sent["RequestCloseSubOrder"], Buy(20, 8, 0.5m), CloseOrderResult.PartialClose));
            // Answers the new sub-positions request; Sent now holds its later id, so an answer
            // with the earlier id would not match.
            manager.Client_GotResponse(client, new PositionInfoEventArgs(client.Sent["RequestMatSubPositions"], new[] { Buy(20, 8, 0.5m) }));
            // The sub-position's row shows the reduced volume 0.5.
            Assert.Equal(0.5m, manager.TradeItems.OfType<SubPosition>().Single().Volume);

            // The server closes the sub-positions with their master.
            manager.Client_GotResponse(client, new CloseOrderEventArgs(0, Buy(1, 7), CloseOrderResult.PositionClosed));
            // A pushed close of master position 1 leaves no Position-typed item in the trade
            // items.
            Assert.Empty(manager.TradeItems.OfType<Position>());
        }

        [Fact]
        public void HistoryIsLoadedAgainAfterClosesBalanceOperationsAndSettlements()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Plain(7));
            // Answers the latest operations-log request with a single deposit; if the manager had
            // not sent a new request, Sent would still hold the old id. The returned ids show that
            // each answer replaces the list rather than adding to it.
            Func<long, IEnumerable<long>> answerHistory = id =>
            {
                manager.Client_GotResponse(client, new OperationHistoryEventArgs(client.Sent["RequestOperationsLog"], new OperationInfo[] { new OperationDepositInfo(id, Now, 1m, null) }));
                return manager.HistoryOperations.Select(o => o.Id);
            };

            // A close pushed by the server, not requested by the client, still leads to a new
            // history request.
            manager.Client_GotResponse(client, new CloseOrderEventArgs(0, Buy(1, 7), CloseOrderResult.PositionClosed));
            Assert.Equal(new long[] { 6 }, answerHistory(6));
            // A withdrawal of 5; its success answer leads to another history request.
            manager.RequestBalanceOperation(-5m, "wallet", error => { });
            manager.Client_GotResponse(client, new SuccessEventArgs(client.Sent["RequestBalanceOperation"]));
            Assert.Equal(new long[] { 7 }, answerHistory(7));
            // A pushed list showing binary position 3 settled as WIN leads to the third history
            // request.
            manager.Client_GotResponse(client, new BinaryPositionInfoEventArgs(0, new[] { Binary(BinaryPositionStatus.WIN) }));
            Assert.Equal(new long[] { 8 }, answerHistory(8));
        }

        /// <summary>
        /// Against the trade server stand-in, over the client that the terminal uses.
        /// </summary>
        [Fact]
        public void DemoAccountWhileLoggedInEndsTheSessionFirst()
        {
            using (var server = new Server())
            {
                // The real client, whose On... hooks only queue events, so the manager's handlers
                // are called by hand with the events it raises.
                var client = new TradeClientTests.Client();
                TradeManager manager = Create(client);
                string address = "localhost:" + server.Start(0);
                manager.Connect(address, "demo", "demo");
                // Hands the login event to the manager, which then counts as connected.
                manager.Client_Connected(client, client.Next<LoginEventArgs>());

                // Creating a demo account while connected is expected to end the current session
                // before creating the account.
                manager.CreateDemoAccount(address, "neo", "matrix", "neo@example.com", "demo", "", false);
                Assert.Null(client.Next<ResultEventArgs>().Error);
                Assert.Equal(ConnectionState.Disconnected, manager.ConnectionState);
                // The new user's credentials work for a new login through the same manager.
                manager.Connect(address, "neo", "matrix");
                Assert.True(client.Next<LoginEventArgs>().Authenticated);
            }
        }

        [Fact]
        public void DisconnectFailsWaitingRequestsAndLetsTheAccountGo()
        {
            var client = new FakeClient();
            TradeManager manager = Create(client);
            LogIn(manager, client, Plain(7));
            int removed = 0;
            var events = new List<string>();
            manager.TradeItemRemoved += (sender, e) => removed++;
            manager.AccountChanged += (sender, e) => events.Add("Account");
            manager.ConnectionStateChanged += (sender, e) => events.Add(e.State.ToString());
            var failures = new List<string>();
            // A request still waiting for its answer when the connection drops.
            manager.RequestPendingOrder(TradeCommand.BuyLimit, "EURUSD", 1m, 1.0m, 0, 0, 0, null, null, null, (order, dealerRequestId, failReason) => failures.Add(failReason));

            manager.Client_Disconnected(client, EventArgs.Empty);

            // The waiting request is answered with a non-null fail reason.
            Assert.NotNull(failures.Single());
            Assert.Equal(new[] { "Account", "Disconnected" }, events);
            Assert.Null(manager.Account);
            // Each of the three items from the login, the position, the pending order and the
            // binary position, raises TradeItemRemoved once.
            Assert.Equal(3, removed);
            Assert.Empty(manager.TradeItems);
            Assert.Empty(manager.HistoryOperations);
            Assert.Null(manager.FindSymbol("EURUSD"));

            // While disconnected a request fails at once, without reaching the client.
            manager.RequestRemovePendingOrder(2, null, (order, dealerRequestId, failReason) => failures.Add(failReason));
            // Two non-null fail reasons: the one from the disconnect and this request's immediate
            // failure.
            Assert.Equal(2, failures.Count(f => f != null));
            Assert.False(client.Sent.ContainsKey("RequestRemovePendingOrder"));
        }
    }
}
