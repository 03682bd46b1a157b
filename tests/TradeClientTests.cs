/*
 * Integration tests that run TcpTradeClient against an in-process Server over loopback, one server
 * per test, disposed at the end of each using block. The nested Client queues every event the
 * connection raises in a locked list and pulses waiters; Next blocks the test thread until a
 * matching event arrives or ten seconds pass, and removes what it returns so each event is
 * consumed once. Each Request method returns an id, and Answer takes the response carrying that id
 * and asserts its exact type. Server.Start(0) lets the system pick a free port and returns it, and
 * a test connects to "localhost:" plus that port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DradaRex.Core;
using ErrorEventArgs = DradaRex.Core.ErrorEventArgs;
using DradaRex.Net.Tcp;
using DradaRex.Net.Tcp.Localization;
using TradeServer;
using Xunit;

namespace DradaRex.Tests
{
    /// <summary>
    /// The client against the trade server stand-in over loopback, one server per test.
    /// </summary>
    public class TradeClientTests
    {
        /// <summary>
        /// Collects what the client raises; the base On... methods post to a Dispatcher, which Mono can't.
        /// </summary>
        internal class Client : TcpTradeClient
        {
            /// <summary>
            /// Written by the connection's threads through Add and read by the test thread through
            /// Next; every access takes the lock on this list, which also serves as the monitor for
            /// Wait and PulseAll.
            /// </summary>
            readonly List<EventArgs> _events = new List<EventArgs>();

            protected override void OnConnected(LoginEventArgs e) => Add(e);
            protected override void OnDemoUserCreated(ResultEventArgs e) => Add(e);
            protected override void OnTick(TickEventArgs e) => Add(e);
            protected override void OnGotResponse(ResponseEventArgs e) => Add(e);
            /// <summary>
            /// A disconnect has no arguments, so the shared EventArgs.Empty instance is queued as
            /// its marker; ChangesThePassword waits for it by reference.
            /// </summary>
            protected override void OnDisconnected() => Add(EventArgs.Empty);

            void Add(EventArgs e)
            {
                lock (_events)
                {
                    _events.Add(e);
                    // Wakes every waiting Next, and each rescans the list for its own match.
                    Monitor.PulseAll(_events);
                }
            }

            public T Next<T>(Func<T, bool> match = null, int seconds = 10) where T : EventArgs
            {
                // The deadline is fixed once, so wake-ups for events that do not match do not
                // extend the total wait beyond the given seconds.
                DateTime end = DateTime.UtcNow.AddSeconds(seconds);
                lock (_events)
                {
                    while (true)
                    {
                        // Takes the earliest queued event of type T that matches; events that do
                        // not match stay queued for later calls, such as ticks while a response is
                        // awaited.
                        T found = _events.OfType<T>().FirstOrDefault(e => match == null || match(e));
                        if (found != null)
                        {
                            _events.Remove(found);
                            return found;
                        }
                        int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                        // Monitor.Wait releases the lock so Add can run, and returns false if no
                        // pulse came within the remaining time. If left is already zero or less,
                        // Wait is skipped and the assertion fails naming the expected type; for
                        // example, if ticks keep arriving for ten seconds but no response does,
                        // each pulse leads to a rescan, left shrinks to zero, and the test fails.
                        Assert.True(left > 0 && Monitor.Wait(_events, left), "Nothing raised of " + typeof(T).Name);
                    }
                }
            }

            public T Answer<T>(long requestId) where T : ResponseEventArgs
            {
                // Any response type may carry the id; Assert.IsType then requires exactly T, so an
                // ErrorEventArgs answer where a success was expected fails here with the wrong
                // type shown.
                return Assert.IsType<T>(Next<ResponseEventArgs>(e => e.RequestId == requestId));
            }
        }

        /// <summary>
        /// Returns a client only after its first login event reports success; LogIn creates a new
        /// Client each time.
        /// </summary>
        static Client LogIn(int port, string login, string password)
        {
            var client = new Client();
            client.Connect("localhost:" + port, login, password);
            Assert.True(client.Next<LoginEventArgs>().Authenticated);
            return client;
        }

        [Fact]
        public void LogsInAndRefusesAWrongPasswordOrPort()
        {
            using (var server = new Server())
            {
                int port = server.Start(0);
                var client = new Client();
                // The same client is reused after each failed attempt: first a wrong password,
                // then a port part that is not a number.
                client.Connect("localhost:" + port, "demo", "wrong");
                Assert.Equal(Strings.MSG_InvalidLoginOrPassword, client.Next<LoginEventArgs>().Error.Message);
                client.Connect("localhost:http", "demo", "demo");
                Assert.Equal(Strings.MSG_WrongPortNumber, client.Next<LoginEventArgs>().Error.Message);

                client.Connect("localhost:" + port, "demo", "demo");
                LoginEventArgs login = client.Next<LoginEventArgs>();
                // The account's LoginMT ("1001") differs from the login name it connected with.
                Assert.Equal(new object[] { true, "demo", "1001" }, new object[] { login.Authenticated, login.Login, login.LoginMT });
                Assert.Equal("SELVINIA-Demo", client.Answer<ServerInfoEventArgs>(client.RequestServerInfo()).ServerInfo.Name);
            }
        }

        /// <summary>
        /// Logs in as the new user right from OnDemoUserCreated, on the connection's own thread, while
        /// the demo connection's receive still unwinds.
        /// </summary>
        class DemoThenLogIn : Client
        {
            /// <summary>
            /// Kept so the override can connect again to the same address with the new user's
            /// credentials.
            /// </summary>
            public string Server;

            protected override void OnDemoUserCreated(ResultEventArgs e)
            {
                // The result is queued before the login starts, so the test sees the creation
                // result before the login event; only a successful creation leads to a login.
                base.OnDemoUserCreated(e);
                if (e.Error == null)
                    Connect(Server, "neo", "matrix");
            }
        }

        [Fact]
        public void CreatesADemoUserOnceAndLogsInAsIt()
        {
            using (var server = new Server())
            {
                var client = new DemoThenLogIn { Server = "localhost:" + server.Start(0) };
                // The login "demo" already exists on the server, so creation fails and the
                // override does not connect.
                client.CreateDemoUser(client.Server, "demo", "other", "demo@example.com", "demo", "", false);
                Assert.Equal(Strings.MSG_AccountAlreadyExists, client.Next<ResultEventArgs>().Error.Message);

                client.CreateDemoUser(client.Server, "neo", "matrix", "neo@example.com", "demo", "", false);
                Assert.Null(client.Next<ResultEventArgs>().Error);
                // This login event comes from the Connect made inside the override.
                Assert.True(client.Next<LoginEventArgs>().Authenticated);
                // A new demo user starts with a balance of 10000.
                Assert.Equal(10000m, client.Answer<AccountInfoEventArgs>(client.RequestAccountInfo()).Accounts.Single().Balance);
            }
        }

        [Fact]
        public void ReceivesAccountInstrumentsOrderBookAndTicks()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                AccountInfo account = client.Answer<AccountInfoEventArgs>(client.RequestAccountInfo()).Accounts.Single();
                Assert.Equal(new object[] { 1001L, 10000m, 10000m, 100m, "USD" },
                    new object[] { account.Id, account.Balance, account.FreeMargin, account.Leverage, account.Currency });

                InstrumentInfo eurusd = client.Answer<InstrumentInfoEventArgs>(client.RequestInstrumentsInfo()).Instruments.Single(i => i.Symbol == "EURUSD");
                Assert.Equal(new object[] { 5L, 0.00001m, 0.01m, 100m, ExecutionType.Market },
                    new object[] { eurusd.Precision, eurusd.TickSize, eurusd.MinVolume, eurusd.MaxVolume, eurusd.ExecutionType });

                OrderBookItem[] book = client.Answer<OrderBookEventArgs>(client.RequestOrderBook("EURUSD")).Items;
                // Ten buy levels in the book, each with a volume from 1 to 499 inclusive.
                Assert.Equal(10, book.Count(b => b.ItemType == BookItemType.Buy));
                Assert.All(book, b => Assert.InRange(b.Volume, 1, 499));

                // Waits for a EURUSD tick in particular; ticks for other symbols stay queued.
                TickEventArgs tick = client.Next<TickEventArgs>(t => t.Symbol == "EURUSD");
                // The spread is two ticks of the 0.00001 tick size checked above.
                Assert.Equal(0.00002m, tick.Ask - tick.Bid);
                // The tick time must lie between ten seconds before and one second after now,
                // allowing for clock and delivery differences.
                Assert.InRange(tick.Time, DateTime.UtcNow.AddSeconds(-10), DateTime.UtcNow.AddSeconds(1));
            }
        }

        [Fact]
        public void ReceivesQuotationHistory()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                QuotationInfo[] bars = client.Answer<QuotationHistoryEventArgs>(client.RequestQuotationHistory("EURUSD", HistoryPeriod.H1, 24)).Quotations;
                Assert.Equal(24, bars.Length);
                // Zip pairs each bar with the one before it, giving 23 steps that must all be
                // exactly one hour.
                Assert.All(bars.Skip(1).Zip(bars, (bar, previous) => bar.Time - previous.Time), step => Assert.Equal(TimeSpan.FromHours(1), step));
                Assert.All(bars, bar => Assert.True(bar.Low <= bar.Open && bar.Open <= bar.High && bar.Volume >= 10 && bar.Volume < 1000));

                // A request for an unknown symbol is answered under its own id with an
                // ErrorEventArgs of code Error.
                var error = client.Answer<ErrorEventArgs>(client.RequestQuotationHistory("NOSUCH", HistoryPeriod.H1, 24));
                Assert.Equal(TradeError.Error, error.ErrorCode);
            }
        }

        [Fact]
        public void OpensAndClosesAPosition()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                // Zero prices and stops with volume 0.1; the comment "test" comes back on the
                // position.
                PositionInfo opened = client.Answer<OpenOrderEventArgs>(client.RequestOpenOrder(TradeCommand.Sell, "EURUSD", 0.1m, 0, 0, 0, 0, "test")).Position;
                Assert.Equal(new object[] { TradeCommand.Sell, "EURUSD", 0.1m, 1001L, "test" },
                    new object[] { opened.Command, opened.Symbol, opened.Volume, opened.AccountId, opened.Comment });
                Assert.Equal(opened.Id, client.Answer<PositionInfoEventArgs>(client.RequestPositionsInfo()).Positions.Single().Id);

                // Closing the whole 0.1 lots gives PositionClosed, and the positions list is then
                // empty.
                var close = client.Answer<CloseOrderEventArgs>(client.RequestCloseOrder(opened.Id, 0.1m, 0));
                Assert.Equal(new object[] { CloseOrderResult.PositionClosed, opened.Id }, new object[] { close.CloseOrderResult, close.Position.Id });
                Assert.Empty(client.Answer<PositionInfoEventArgs>(client.RequestPositionsInfo()).Positions);

                // 0.005 is below the 0.01 minimum volume returned for EURUSD, so the order is
                // rejected.
                var rejected = client.Answer<ErrorEventArgs>(client.RequestOpenOrder(TradeCommand.Buy, "EURUSD", 0.005m, 0, 0, 0, 0, ""));
                Assert.Equal(new object[] { TradeError.Rejected, "Invalid volume" }, new object[] { rejected.ErrorCode, rejected.Message });
                // 100 lots on the 10000 balance is refused for lack of free margin.
                var noMargin = client.Answer<ErrorEventArgs>(client.RequestOpenOrder(TradeCommand.Buy, "EURUSD", 100m, 0, 0, 0, 0, ""));
                Assert.Equal(TradeError.NotEnoughFreeMargin, noMargin.ErrorCode);
            }
        }

        [Fact]
        public void OpensThroughTheDealerAndUpdatesStops()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                // For XAUUSD the answer to the open request carries a dealer request id instead of
                // a position.
                long dealerId = client.Answer<OpenOrderEventArgs>(client.RequestOpenOrder(TradeCommand.Buy, "XAUUSD", 0.01m, 0, 0, 0, 0, "")).DealerRequestId;
                DealerProposalEventArgs proposal = client.Next<DealerProposalEventArgs>();
                // The dealer's proposal is pushed with request id 0, since it answers no request
                // of the client, and carries the same dealer id.
                Assert.Equal(new object[] { 0L, dealerId }, new object[] { proposal.RequestId, proposal.DealerRequestId });

                // Confirming the proposal yields the position, opened at the proposal's ask
                // because it is a buy.
                PositionInfo position = client.Answer<OpenOrderEventArgs>(client.RequestClientDealerConfirmation(dealerId, true)).Position;
                Assert.Equal(proposal.Ask, position.OpenPrice);
                PositionInfo updated = client.Answer<OpenOrderEventArgs>(client.RequestUpdatePositionOrder(position.Id, 1000m, 3000m, 0)).Position;
                Assert.Equal(new object[] { position.Id, 1000m, 3000m }, new object[] { updated.Id, updated.StopLoss, updated.TakeProfit });
            }
        }

        [Fact]
        public void PlacesModifiesAndRemovesAPendingOrder()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                DateTime expiration = DateTime.UtcNow.AddHours(1);
                PendingOrderInfo placed = client.Answer<PendingOrderEventArgs>(
                    client.RequestPendingOrder(TradeCommand.BuyLimit, "EURUSD", 0.2m, 1.0m, 0.99m, 0, 0, "dip", expiration)).PendingOrder;
                Assert.Equal(new object[] { TradeCommand.BuyLimit, 0.2m, 1.0m, 0.99m }, new object[] { placed.Command, placed.Volume, placed.OpenPrice, placed.StopLoss });
                // The expiration is compared with a tolerance of one millisecond, so finer
                // precision need not survive the trip.
                Assert.Equal(expiration, placed.Expiration.Value, TimeSpan.FromMilliseconds(1));

                PendingOrderInfo modified = client.Answer<PendingOrderEventArgs>(
                    client.RequestUpdatePendingOrder(placed.Id, TradeCommand.BuyLimit, "EURUSD", 0.3m, 1.01m, 0, 0, 0, null)).PendingOrder;
                // A null expiration in the update clears the expiration, while the id stays the
                // same.
                Assert.Equal(new object[] { placed.Id, 0.3m, 1.01m, null }, new object[] { modified.Id, modified.Volume, modified.OpenPrice, modified.Expiration });
                Assert.Equal(placed.Id, client.Answer<PendingOrdersListEventArgs>(client.RequestListPendingOrders()).PendingOrders.Single().Id);

                Assert.Equal(placed.Id, client.Answer<PendingOrderEventArgs>(client.RequestRemovePendingOrder(placed.Id)).PendingOrder.Id);
                Assert.Empty(client.Answer<PendingOrdersListEventArgs>(client.RequestListPendingOrders()).PendingOrders);
                // Removing the same order again is answered with an error of code Error.
                Assert.Equal(TradeError.Error, client.Answer<ErrorEventArgs>(client.RequestRemovePendingOrder(placed.Id)).ErrorCode);
            }
        }

        [Fact]
        public void OpensABinaryPositionThatSettlesAtExpiry()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                BinaryInstrumentInfo gbpusd = client.Answer<BinaryInstrumentInfoEventArgs>(client.RequestBinaryInstrumentsInfo()).Instruments.Single(i => i.Symbol == "GBPUSD");
                // GBPUSD enables exactly these two commands, in this order.
                Assert.Equal(new[] { TradeCommand.BinaryBuy, TradeCommand.BinarySell }, gbpusd.EnabledCommands);
                Assert.Contains(0.8m, client.Answer<BinaryExpirationInfoEventArgs>(client.RequestBinaryExpirationsInfo("EURUSD")).Expirations.Select(x => x.ProfitPercent));

                // A BinarySell of 10 on EURUSD with a 5 second duration, which fits within the ten
                // seconds that Next waits for the settlement below.
                BinaryPositionInfo opened = client.Answer<BinaryOpenPositionEventArgs>(client.RequestBinaryOpenPosition(TradeCommand.BinarySell, "EURUSD", 10m, 5, 0, 0)).Position;
                Assert.Equal(new object[] { TradeCommand.BinarySell, 10m, BinaryPositionStatus.LIVE }, new object[] { opened.Command, opened.Volume, opened.Status });
                // DateTime.Now plus ServerTimeDiff converts the local clock to server time, which
                // must lie between the open and expiry times.
                Assert.InRange(DateTime.Now + opened.ServerTimeDiff, opened.OpenTime, opened.ExpiryTime);
                // BinaryOddOpen is not among GBPUSD's enabled commands, so the server answers
                // Forbidden.
                Assert.Equal(TradeError.Forbidden, client.Answer<ErrorEventArgs>(client.RequestBinaryOpenPosition(TradeCommand.BinaryOddOpen, "GBPUSD", 10m, 30, 0, 0)).ErrorCode);

                // The settlement is pushed at expiry with request id 0, not as an answer to any
                // request.
                BinaryPositionInfo settled = client.Next<BinaryPositionInfoEventArgs>(e => e.RequestId == 0).Positions.Single();
                Assert.Equal(opened.Id, settled.Id);
                Assert.NotEqual(BinaryPositionStatus.LIVE, settled.Status);
                // After settlement a manual close is refused as already expired.
                Assert.Equal(TradeError.PositionAlreadyExpired, client.Answer<ErrorEventArgs>(client.RequestBinaryClosePosition(opened.Id)).ErrorCode);
                // The closed-positions query over the hour on either side of now returns just this
                // position.
                Assert.Equal(opened.Id, client.Answer<BinaryPositionInfoEventArgs>(
                    client.RequestBinaryClosedPosition(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1))).Positions.Single().Id);
            }
        }

        [Fact]
        public void ChangesThePassword()
        {
            using (var server = new Server())
            {
                // The port is kept so that a new client can log in again after the change.
                int port = server.Start(0);
                var client = LogIn(port, "trader", "trader");
                Assert.Equal("Wrong password", client.Answer<ErrorEventArgs>(client.RequestChangePassword("guess", "secret")).Message);
                client.Answer<SuccessEventArgs>(client.RequestChangePassword("trader", "secret"));
                client.Disconnect();
                // Waits for the disconnect marker, so the old session has ended before the new
                // login below.
                client.Next<EventArgs>(e => e == EventArgs.Empty);
                // A successful login with the new password shows that the server stored the
                // change.
                LogIn(port, "trader", "secret");
            }
        }

        [Fact]
        public void SavesAndLoadsAClob()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "demo", "demo");
                client.Answer<SuccessEventArgs>(client.RequestSaveClob("layout", "<Layout/>"));
                ClobDataEventArgs clob = client.Answer<ClobDataEventArgs>(client.RequestLoadClob("layout"));
                Assert.Equal(new[] { "layout", "<Layout/>" }, new[] { clob.Key, clob.Data });
                Assert.Equal(new[] { "layout" }, client.Answer<ClobsListEventArgs>(client.RequestListClobs()).Keys);
                // Loading a key that was never saved is answered with the key-not-found message.
                Assert.Equal(Strings.MSG_KeyNotFound, client.Answer<ErrorEventArgs>(client.RequestLoadClob("missing")).Message);
            }
        }

        [Fact]
        public void UpdatesTheMasterAccountAllocation()
        {
            using (var server = new Server())
            {
                var client = LogIn(server.Start(0), "master", "master");
                Assert.Equal(new[] { 2002L, 2003L }, client.Answer<AccountInfoEventArgs>(client.RequestMatSubAccounts()).Accounts.Select(a => a.Id));
                // Disables sub-account 2002 with a value of 25, switches to PercentageManual, and
                // passes true, false, false for precise mode, full allocation and enabling
                // sub-account closes.
                client.Answer<SuccessEventArgs>(client.RequestUpdateMatSubAccounts(
                    new[] { new MatSubAccountUpdateInfo(2002, false, 25m) }, MatAllocationType.PercentageManual, true, false, false));

                // After the change the account info must be a MatMasterAccountInfo exactly.
                var master = Assert.IsType<MatMasterAccountInfo>(client.Answer<AccountInfoEventArgs>(client.RequestAccountInfo()).Accounts.Single());
                // enableSubAccountClosePositions was sent as false, so
                // ProhibitSubAccountClosePositions reads true.
                Assert.Equal(new object[] { MatAllocationType.PercentageManual, true, false, true },
                    new object[] { master.CurrentAllocation, master.PreciseMode, master.EnforceFullAllocation, master.ProhibitSubAccountClosePositions });
                // First is 2002, as in the order of the sub-account list above.
                AccountInfo sub = client.Answer<AccountInfoEventArgs>(client.RequestMatSubAccounts()).Accounts.First();
                Assert.Equal(new object[] { false, 25m }, new object[] { sub.Enabled, sub.SubAccountPercentOrLots });
            }
        }
    }
}
