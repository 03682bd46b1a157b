/*
 * Unit tests of the terminal's models, view settings, XML serializers and timer-driven
 * controllers, each run without a server. The Changes helper records PropertyChanged names in the
 * order they are raised, so a test can check both which properties notify and how often. Settings
 * and serializer tests write XML into a StringBuilder or StringWriter and read it back through a
 * fresh instance. The RequestController and trigger tests pump a DispatcherFrame until a callback
 * ends it, with a five-second DispatcherTimer that ends the frame if the callback never comes, so
 * a missing callback fails an assertion instead of hanging the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Threading;
using System.Xml;
using DradaRex.Core;
using DradaRex.Terminal;
using DradaRex.Terminal.Controllers;
using DradaRex.Terminal.Model;
using DradaRex.Terminal.Model.Serialization;
using DradaRex.Terminal.Model.Settings;
using Xunit;

namespace DradaRex.Tests
{
    public class TerminalModelTests
    {
        /// <summary>
        /// Symbols view settings whose server list is fixed.
        /// </summary>
        class FixedSymbolsSettings : SymbolsOrderSettings
        {
            /// <summary>
            /// The order of this list matters for the settings test: starting from EURUSD, USDCAD,
            /// GBPUSD, removing USDCAD leaves EURUSD, GBPUSD, and Move(1, 0) gives GBPUSD, EURUSD,
            /// which is the order expected after the round trip.
            /// </summary>
            protected override IEnumerable<string> SymbolNames => new[] { "EURUSD", "USDCAD", "GBPUSD" };
        }

        /// <summary>
        /// The balance argument fills several of the positional amounts, so one argument moves all
        /// of them together. Both allocation values the tests use, EqualLots and Equity, are in the
        /// list of available allocations passed here.
        /// </summary>
        static MatMasterAccountInfo MasterInfo(long id, decimal balance, MatAllocationType allocation) =>
            new MatMasterAccountInfo(id, false, true, false, true, true, 2, "USD", "master", null, 100m, balance, 0m, balance, 0m, balance, 0m,
                new[] { MatAllocationType.EqualLots, MatAllocationType.Equity }, allocation, false, true, false);

        /// <summary>
        /// Subscribe before the action under test; the handler stays attached for the model's
        /// lifetime, so a test clears the returned list between phases. Repeated names are kept, so
        /// comparing against an array checks both order and count.
        /// </summary>
        static List<string> Changes(ModelBase model)
        {
            var changes = new List<string>();
            model.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            return changes;
        }

        [Fact]
        public void MasterAccountUpdateRaisesOnlyWhatChangedForItsOwnId()
        {
            var account = new MasterAccount(MasterInfo(7, 1000m, MatAllocationType.EqualLots));
            var changes = Changes(account);

            // Same id and the same values as at construction, so no property is expected to
            // notify.
            account.Update(MasterInfo(7, 1000m, MatAllocationType.EqualLots));
            Assert.Empty(changes);

            // Balance moves from 1000 to 1500 and the allocation from EqualLots to Equity, while
            // PreciseMode keeps its value and must stay silent.
            account.Update(MasterInfo(7, 1500m, MatAllocationType.Equity));
            Assert.Contains("Balance", changes);
            Assert.Contains("TotalProfit", changes);
            Assert.Contains("CurrentAllocation", changes);
            Assert.DoesNotContain("PreciseMode", changes);
            Assert.Equal(MatAllocationType.Equity, account.CurrentAllocation);

            changes.Clear();
            // An info with another id (8) is expected to be ignored as a whole: no notifications,
            // and the balance stays at the 1500 set before.
            account.Update(MasterInfo(8, 5m, MatAllocationType.EqualLots));
            Assert.Empty(changes);
            Assert.Equal(1500m, account.Balance);
        }

        [Fact]
        public void TradeItemsFollowTheSideOfTheTickTheyCloseOn()
        {
            var buy = new Position(new PositionInfo(1, 7, TradeCommand.Buy, "EURUSD", DateTime.UtcNow, 1.1m, 0, 0, 0, 1m, 0, 0, 0, null), null);
            var sell = new Position(new PositionInfo(2, 7, TradeCommand.Sell, "EURUSD", DateTime.UtcNow, 1.1m, 0, 0, 0, 1m, 0, 0, 0, null), null);
            var buyLimit = new PendingOrder(new PendingOrderInfo(3, TradeCommand.BuyLimit, "EURUSD", 1m, 1.0m, 0, 0, 0, null), null);
            // Only the buy position is watched, so the single CurrentPrice entry shows that one
            // UpdatePrice raises exactly one notification.
            var changes = Changes(buy);

            foreach (TradeItem item in new TradeItem[] { buy, sell, buyLimit })
                item.UpdatePrice(1.2m, 1.3m);

            // With 1.2 as the first argument and 1.3 as the second, the buy position takes 1.2
            // while the sell position and the buy limit order both take 1.3.
            Assert.Equal(new[] { "CurrentPrice" }, changes);
            Assert.Equal(1.2m, buy.CurrentPrice);
            Assert.Equal(1.3m, sell.CurrentPrice);
            Assert.Equal(1.3m, buyLimit.CurrentPrice);

            var symbol = new BinarySymbol(new BinaryInstrumentInfo("EURUSD", 5, 1m, 100m, 1m, new TradeCommand[0]));
            // Builds live binary positions that differ only by command, so the price each one
            // takes depends on the command alone.
            Func<TradeCommand, BinaryPosition> live = command => new BinaryPosition(new BinaryPositionInfo(4, command, "EURUSD", DateTime.UtcNow, 1.1m,
                DateTime.MinValue, 0, 10m, 0, DateTime.UtcNow, 0.8m, 1m, BinaryPositionStatus.LIVE, BinaryPositionManualCloseMode.Disabled, 0, 0, 0, 0, TimeSpan.Zero), symbol);
            BinaryPosition call = live(TradeCommand.BinaryBuy), put = live(TradeCommand.BinarySell);
            call.UpdatePrice(1.2m, 1.3m);
            put.UpdatePrice(1.2m, 1.3m);
            // The call (BinaryBuy) takes the first price like a buy position, and the put
            // (BinarySell) takes the second like a sell position.
            Assert.Equal(1.2m, call.CurrentPrice);
            Assert.Equal(1.3m, put.CurrentPrice);
        }

        [Fact]
        public void SymbolSpreadIsInPipsHoweverWide()
        {
            var symbol = new Symbol(new InstrumentInfo("EURUSD", "Euro", false, 5, 0.00001m, 1m, 0, 0, 0, 0, 0, ExecutionType.Market, InstrumentTradeMode.FullAccess));
            // With prices 1.1 and 1.10025 the difference is 0.00025, reported as 2.5, that is ten
            // ticks of 0.00001 to a pip.
            symbol.UpdatePrices(1.1m, 1.10025m, DateTime.UtcNow);
            Assert.Equal(2.5m, symbol.Spread);
            // A difference ten times wider, 0.0025, gives 25, so the value grows in proportion
            // with no cap or wrap-around.
            symbol.UpdatePrices(1.1m, 1.1025m, DateTime.UtcNow);
            Assert.Equal(25m, symbol.Spread);
        }

        [Fact]
        public void FormingBarWidensItsRangeAndRaisesClose()
        {
            var bar = new QuotationModel(new DateTime(2024, 1, 1, 10, 5, 0), 1.5);
            var changes = Changes(bar);

            // 1.7 is above the high of 1.5, so High and then Close are raised; Open and Low keep
            // 1.5.
            bar.Update(1.7);
            // 1.4 is below the low of 1.5, so Low and then Close are raised; High stays at 1.7.
            bar.Update(1.4);

            Assert.Equal(new[] { 1.5, 1.7, 1.4, 1.4 }, new[] { bar.Open, bar.High, bar.Low, bar.Close });
            Assert.Equal(new[] { "High", "Close", "Low", "Close" }, changes);
        }

        [Fact]
        public void SymbolsOrderRaisesItsChangesAndSurvivesASettingsSection()
        {
            var settings = new FixedSymbolsSettings();
            // The collection is taken before initialization and then changed through this
            // reference, so changes made to it still reach the settings' notifications.
            var order = settings.SymbolsOrder;
            var changes = Changes(settings);

            settings.InitializeSymbolsOrder();
            order.Remove("USDCAD");
            order.Move(1, 0);
            // Initialization, the removal and the move each raise SymbolsOrder once, three in all.
            Assert.Equal(new[] { "SymbolsOrder", "SymbolsOrder", "SymbolsOrder" }, changes);

            var sb = new StringBuilder();
            // The settings write their content inside a SymbolsView element, with a sibling Next
            // element after it, so the read side can check that ReadXml consumes exactly its own
            // element.
            using (XmlWriter w = XmlWriter.Create(sb))
            {
                w.WriteStartElement("UISettings");
                w.WriteStartElement("SymbolsView");
                settings.WriteXml(w);
                w.WriteEndElement();
                w.WriteElementString("Next", "");
                w.WriteEndElement();
            }

            var restored = new FixedSymbolsSettings();
            var restoredOrder = restored.SymbolsOrder;
            using (XmlReader r = XmlReader.Create(new StringReader(sb.ToString())))
            {
                // ReadStartElement consumes the UISettings start tag and MoveToContent lands on
                // SymbolsView, which is where ReadXml expects to start.
                r.ReadStartElement("UISettings");
                r.MoveToContent();
                restored.ReadXml(r);
                r.MoveToContent();
                // After ReadXml the reader must stand on the next sibling; if it stopped early or
                // read past its end tag, this check fails.
                Assert.Equal("Next", r.Name);
            }
            // Restoring fills the existing collection instead of replacing it, so any holder of
            // the earlier reference sees the restored order.
            Assert.Same(restoredOrder, restored.SymbolsOrder);
            // The saved order wins over the fixed symbol list that a fresh instance would start
            // from.
            Assert.Equal(new[] { "GBPUSD", "EURUSD" }, restored.SymbolsOrder);
        }

        [Fact]
        public void SerializersRoundTripWhatIsStored()
        {
            var favorite = new FavoriteItem { Symbol = "EURUSD", IsBO = true, BOGameType = BinaryGameType.EvenOdd, PeriodSeconds = 300, Volume = 2.5m, Bid = 1.1m };
            var sw = new StringWriter();
            new XmlFavoriteItemsSerializer().Serialize(sw, new[] { favorite });
            FavoriteItem favoriteBack = new XmlFavoriteItemsSerializer().Deserialize(new StringReader(sw.ToString())).Single();
            // Bid was set to 1.1 but comes back as 0, so it is not stored; PeriodSeconds is
            // compared as 300L because boxed values of different numeric types are not equal.
            Assert.Equal(new object[] { "EURUSD", true, BinaryGameType.EvenOdd, 300L, 2.5m, 0m },
                new object[] { favoriteBack.Symbol, favoriteBack.IsBO, favoriteBack.BOGameType, favoriteBack.PeriodSeconds, favoriteBack.Volume, favoriteBack.Bid });

            sw = new StringWriter();
            new XmlLoginDataSerializer().Serialize(sw, new List<LoginData> { new LoginData { Login = "1001", Password = "secret", Server = "localhost:4522" }, new LoginData { Server = "SELVINIA-Demo" } });
            List<LoginData> logins = new XmlLoginDataSerializer().Deserialize(new StringReader(sw.ToString())).ToList();
            // The second entry set only Server, so its Login and Password come back null rather
            // than empty strings; the values are flattened per entry as Login, Password, Server.
            Assert.Equal(new[] { "1001", "secret", "localhost:4522", null, null, "SELVINIA-Demo" },
                logins.SelectMany(l => new[] { l.Login, l.Password, l.Server }));

            sw = new StringWriter();
            new XmlNewsFeedSerializer().Serialize(sw, new[] { new NewsFeed { Name = "Bitcoin News", Url = "https://news.bitcoin.com/feed/" } });
            NewsFeed feed = new XmlNewsFeedSerializer().Deserialize(new StringReader(sw.ToString())).Single();
            // Joining name and URL with a separator checks both fields in one assertion.
            Assert.Equal("Bitcoin News|https://news.bitcoin.com/feed/", feed.Name + "|" + feed.Url);
        }

        [Fact]
        public void TradeRobotDescriptionsReadBackInTheControllersLoop()
        {
            var sb = new StringBuilder();
            // Indent adds whitespace between elements, which the read loop below must skip.
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("TradeRobots");
                foreach (var name in new[] { "MA", "RSI" })
                {
                    w.WriteStartElement("TradeRobot");
                    new TradeRobotDescription { Name = name, TypeName = "Robots." + name, FileName = @"C:\r.dll", IsIndicator = true }.WriteXml(w);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }

            var read = new List<TradeRobotDescription>();
            using (XmlReader r = XmlReader.Create(new StringReader(sb.ToString())))
            {
                // ReadStartElement consumes the TradeRobots start tag and MoveToContent skips the
                // indentation to the first TradeRobot.
                r.ReadStartElement();
                r.MoveToContent();
                // Each ReadXml must leave the reader past its own element; MoveToContent then
                // skips whitespace to the next TradeRobot or to the closing TradeRobots tag, which
                // ends the loop. A ReadXml that did not advance would keep the loop on the same
                // element.
                while (r.Name == "TradeRobot")
                {
                    var description = new TradeRobotDescription();
                    description.ReadXml(r);
                    r.MoveToContent();
                    read.Add(description);
                }
            }

            Assert.Equal(new[] { "MA", "RSI" }, read.Select(d => d.Name));
            Assert.Equal("Robots.RSI", read[1].TypeName);
            Assert.True(read[1].IsIndicator);
        }

        [Fact]
        public void RequestControllerAnswersEachRequestOnceOrTimesItOut()
        {
            var answers = new List<ResponseEventArgs>();
            var frame = new DispatcherFrame();
            var controller = new RequestController();
            // Request 1 waits up to a minute and is answered below; request 2 has a zero timeout,
            // so the first timeout check answers it, and its callback ends the pumped frame.
            controller.WaitResponse(1, 60000, answers.Add);
            controller.WaitResponse(2, 0, e => { answers.Add(e); frame.Continue = false; });
            controller.Start();

            // The second response for id 1 must be dropped, because each request is answered at
            // most once.
            controller.ProcessResponse(new SuccessEventArgs(1));
            controller.ProcessResponse(new SuccessEventArgs(1));
            // Ends the frame after five seconds if the timeout for request 2 never fires.
            var guard = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            guard.Tick += (sender, e) => frame.Continue = false;
            guard.Start();
            // Pumps this thread's dispatcher until frame.Continue becomes false, which lets the
            // controller's timer run on this thread.
            Dispatcher.PushFrame(frame);
            guard.Stop();
            controller.Stop();

            // Exactly one answer per request: the success for 1, given synchronously before
            // pumping, comes first, and the timeout for 2 comes second.
            Assert.Equal(2, answers.Count);
            Assert.IsType<SuccessEventArgs>(answers[0]);
            var timeout = Assert.IsType<DradaRex.Core.ErrorEventArgs>(answers[1]);
            Assert.Equal(TradeError.Timeout, timeout.ErrorCode);
            Assert.False(string.IsNullOrEmpty(timeout.Message));
        }

        [Fact]
        public void TriggerFiresAfterItsIntervalUpToItsCount()
        {
            int fired = 0;
            // Interval 0 and a count of 2; the action throws on every call, and the test expects
            // CheckAndFire not to let that escape.
            var trigger = new Trigger(0, 2, () => { fired++; throw new InvalidOperationException(); });
            // Before Activate a check fires nothing.
            trigger.CheckAndFire();
            Assert.Equal(0, fired);

            trigger.Activate();
            trigger.CheckAndFire();
            trigger.CheckAndFire();
            trigger.CheckAndFire();
            // Three checks after activation fire only twice, the count of 2, and the trigger then
            // reports itself inactive.
            Assert.Equal(2, fired);
            Assert.False(trigger.IsActive);
        }

        [Fact]
        public void TriggerActionMayAddAnotherTrigger()
        {
            // Exceptions on the worker thread would not reach the test runner, so the frame's
            // outcome is captured here and asserted after Join.
            Exception error = null;
            bool fired = false;
            // The shared timer is bound to this thread's dispatcher, which is shut down at the end.
            var thread = new System.Threading.Thread(() =>
            {
                var frame = new DispatcherFrame();
                // The first trigger's action adds a second trigger while triggers are being fired;
                // the second one sets fired and ends the frame.
                Triggers.Add(0, 1, () => Triggers.Add(0, 1, () => { fired = true; frame.Continue = false; }));
                var guard = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
                guard.Tick += (sender, e) => frame.Continue = false;
                guard.Start();
                // An exception from adding a trigger during firing would surface here and be kept
                // for the assertion below.
                try { Dispatcher.PushFrame(frame); }
                catch (Exception e) { error = e; }
                Dispatcher.CurrentDispatcher.InvokeShutdown();
            });
            thread.Start();
            thread.Join();
            Assert.Null(error);
            Assert.True(fired);
        }
    }
}
