/*
 * Tests for the core library: TradeBase's money, price and time conversions through a subclass
 * that opens them, enum descriptions and their conversion back from text, the logger run in an
 * application domain of its own, and the wording of binary-option expiry times. Each conversion
 * test builds a fresh trade object. The logger test keeps its work apart from the logger use of
 * other tests by running it in a separate domain.
 */
using System;
using System.Linq;
using DradaRex.Core;
using Xunit;

namespace DradaRex.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Opens TradeBase's protected conversions; the requests are not used here.
        /// </summary>
        class ConversionTrade : TradeManagerTests.FakeClient
        {
            /// <summary>
            /// Write-only; it forwards to SetCurrencyMultiplier so the test can change the factor
            /// that money conversions use.
            /// </summary>
            public decimal Multiplier { set { SetCurrencyMultiplier(value); } }
            public decimal MoneyToClient(long value) => ServerMoneyToClient(value);
            public long MoneyToServer(decimal value) => ClientMoneyToServer(value);
            public decimal LongToDecimal(long value) => ProtocolLongToDecimal(value);
            public long DecimalToLong(decimal value) => DecimalToProtocolLong(value);
            public DateTime FromUnix(long value) => DateTimeFromUnixTime(value);
            public long ToUnix(DateTime? value) => UnixTimeFromDateTime(value);
        }

        [Fact]
        public void TradeBaseConvertsMoneyPricesAndTimes()
        {
            var trade = new ConversionTrade();
            // By default money uses a factor of one million: 2,500,000 server units give 2.5, and
            // 1.0000005 × 1,000,000 = 1,000,000.5, whose half unit is dropped.
            Assert.Equal(2.5m, trade.MoneyToClient(2500000));
            Assert.Equal(1000000, trade.MoneyToServer(1.0000005m));

            trade.Multiplier = 100m;
            // The test expects the negative multiplier to leave the earlier 100 in effect:
            // 2,500,000 / 1,000,000 / 100 = 0.025, and 2.5 × 100 × 1,000,000 = 250,000,000.
            trade.Multiplier = -1m;
            Assert.Equal(0.025m, trade.MoneyToClient(2500000));
            Assert.Equal(250000000, trade.MoneyToServer(2.5m));
            // Price conversion keeps its own factor of one million and does not use the currency
            // multiplier.
            Assert.Equal(1.23456m, trade.LongToDecimal(1234560));
            Assert.Equal(1234560, trade.DecimalToLong(1.23456m));

            // Unix times are in milliseconds: 86,400,000 ms is one day after the epoch, given back
            // as UTC. A null time converts to 0.
            DateTime day = trade.FromUnix(86400000);
            Assert.Equal(new DateTime(1970, 1, 2), day);
            Assert.Equal(DateTimeKind.Utc, day.Kind);
            Assert.Equal(86400000, trade.ToUnix(day));
            Assert.Equal(0, trade.ToUnix(null));
        }

        [Fact]
        public void EnumDescriptionsComeFromTheResources()
        {
            // The expected strings are display texts, not member names; the binary buy, for one,
            // reads "UP".
            Assert.Equal("Stop out", CustomEnumTypeConverter<CloseOrderResult>.GetDescription(CloseOrderResult.StopOut));
            Assert.Equal("Buy Limit", CustomEnumTypeConverter<TradeCommand>.GetDescription(TradeCommand.BuyLimit));
            Assert.Equal("UP", CustomEnumTypeConverter<TradeCommand>.GetDescription(TradeCommand.BinaryBuy));
            Assert.Equal("Proportional to Equity", new CustomEnumTypeConverter<MatAllocationType>().ConvertToString(MatAllocationType.Equity));
            // A member with no Display attribute keeps its name.
            Assert.Equal("EqualLots", CustomEnumTypeConverter<MatAllocationType>.GetDescription(MatAllocationType.EqualLots));

            // Text converts back, from a description or from a member name.
            var converter = new CustomEnumTypeConverter<MatAllocationType>();
            Assert.Equal(MatAllocationType.Equity, converter.ConvertFromString("Proportional to Equity"));
            Assert.Equal(MatAllocationType.EqualLots, converter.ConvertFromString("EqualLots"));
        }

        [Fact]
        public void LoggerFillsLogItems()
        {
            // In a domain of its own, this thread is the first to use the logger, as the
            // interface thread is in the terminal; other tests may have used it from other threads.
            AppDomain domain = AppDomain.CreateDomain("Logger", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static method inside the new domain, so the logger's static
                // state there starts fresh. Unload in finally drops the domain even when an assert
                // throws.
                domain.DoCallBack(WriteAndReadBack);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void WriteAndReadBack()
        {
            Logger.Write(LogItemType.TradeRobot, "Robot1", "hello");
            // The test expects the entry written just before to be the last item at once, with the
            // second argument of Write in Method.
            LogItem item = Logger.LogItems.Last();
            Assert.Equal(LogItemType.TradeRobot, item.Type);
            Assert.Equal("Robot1", item.Method);
            Assert.Equal("hello", item.Message);
        }

        [Theory]
        [InlineData(90000, "1 d 1 h 00 min")]
        [InlineData(300, "05 min")]
        [InlineData(90, "01 min")]
        [InlineData(60, "60 sec")]
        [InlineData(30, "30 sec")]
        public void BinaryExpirationDescription(long seconds, string text)
        {
            // Only the first argument, the expiry in seconds, varies. The cases show that minutes
            // begin above 60 seconds and are truncated: 90 s gives 01 min, and 90,000 s gives 1 d
            // 1 h 00 min.
            Assert.Equal(text, new BinaryExpirationInfo(seconds, 0, 0, false, 0, 0, 0, 0, 0).Description);
        }
    }
}
