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
        class ConversionTrade : TradeBase
        {
            public decimal Multiplier { set { SetCurrencyMultiplier(value); } }
            public decimal MoneyToClient(long value) => ServerMoneyToClient(value);
            public long MoneyToServer(decimal value) => ClientMoneyToServer(value);
            public decimal LongToDecimal(long value) => ProtocolLongToDecimal(value);
            public long DecimalToLong(decimal value) => DecimalToProtocolLong(value);
            public DateTime FromUnix(long value) => DateTimeFromUnixTime(value);
            public long ToUnix(DateTime? value) => UnixTimeFromDateTime(value);

            public override string ServerName => null;
            public override ServerInfo ServerInfo => null;
            public override long TotalBytesSent => 0;
            public override long TotalBytesRecieved => 0;
            public override void CreateDemoUser(string server, string login, string password, string email, string groupMain, string groupSubs, bool isMat) { }
            public override void Connect(string server, string login, string password) { }
            public override void Disconnect() { }
            public override long RequestServerInfo() => 0;
            public override long RequestAccountInfo() => 0;
            public override long RequestInstrumentsInfo() => 0;
            public override long RequestPositionsInfo() => 0;
            public override long RequestQuotationHistory(string symbol, HistoryPeriod period, long count) => 0;
            public override long RequestOrderBook(string symbol) => 0;
            public override long RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment) => 0;
            public override long RequestCloseOrder(long orderId, decimal volume, decimal price) => 0;
            public override long RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price) => 0;
            public override long RequestUpdatePositionOrder(long positionId, decimal stopLoss, decimal takeProfit, decimal trailingStop) => 0;
            public override long RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment, DateTime? expiration) => 0;
            public override long RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration) => 0;
            public override long RequestRemovePendingOrder(long orderId) => 0;
            public override long RequestListPendingOrders() => 0;
            public override long RequestListClobs() => 0;
            public override long RequestLoadClob(string key) => 0;
            public override long RequestSaveClob(string key, string data) => 0;
            public override long RequestDeleteClob(string key) => 0;
            public override long RequestOperationsLog(long count) => 0;
            public override long RequestChangePassword(string oldPassword, string newPassword) => 0;
            public override long RequestClientDealerConfirmation(long dealerRequestId, bool confirm) => 0;
            public override long RequestBinaryInstrumentsInfo() => 0;
            public override long RequestBinaryExpirationsInfo(string symbol) => 0;
            public override long RequestBinaryPositionsInfo() => 0;
            public override long RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long seconds, decimal priceMin, decimal priceMax) => 0;
            public override long RequestBinaryClosePosition(long positionId) => 0;
            public override long RequestBinaryClosedPosition(DateTime from, DateTime to) => 0;
            public override long RequestMatSubAccounts() => 0;
            public override long RequestUpdateMatSubAccounts(MatSubAccountUpdateInfo[] subAccountsUpdates, MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation, bool enableSubAccountClosePositions) => 0;
            public override long RequestMatSubPositions(long masterPositionId) => 0;
            public override long RequestMatActivityLog(DateTime from, DateTime to, long count) => 0;
            public override long RequestBalanceOperation(decimal amount, string addressTo) => 0;
        }

        [Fact]
        public void TradeBaseConvertsMoneyPricesAndTimes()
        {
            var trade = new ConversionTrade();
            Assert.Equal(2.5m, trade.MoneyToClient(2500000));
            Assert.Equal(1000000, trade.MoneyToServer(1.0000005m));

            trade.Multiplier = 100m;
            trade.Multiplier = -1m;
            Assert.Equal(0.025m, trade.MoneyToClient(2500000));
            Assert.Equal(250000000, trade.MoneyToServer(2.5m));
            Assert.Equal(1.23456m, trade.LongToDecimal(1234560));
            Assert.Equal(1234560, trade.DecimalToLong(1.23456m));

            DateTime day = trade.FromUnix(86400000);
            Assert.Equal(new DateTime(1970, 1, 2), day);
            Assert.Equal(DateTimeKind.Utc, day.Kind);
            Assert.Equal(86400000, trade.ToUnix(day));
            Assert.Equal(0, trade.ToUnix(null));
        }

        [Fact]
        public void EnumDescriptionsComeFromTheResources()
        {
            Assert.Equal("Stop out", CustomEnumTypeConverter<CloseOrderResult>.GetDescription(CloseOrderResult.StopOut));
            Assert.Equal("Buy Limit", CustomEnumTypeConverter<TradeCommand>.GetDescription(TradeCommand.BuyLimit));
            Assert.Equal("UP", CustomEnumTypeConverter<TradeCommand>.GetDescription(TradeCommand.BinaryBuy));
            Assert.Equal("Proportional to Equity", new CustomEnumTypeConverter<MatAllocationType>().ConvertToString(MatAllocationType.Equity));
            // A member with no Display attribute keeps its name.
            Assert.Equal("EqualLots", CustomEnumTypeConverter<MatAllocationType>.GetDescription(MatAllocationType.EqualLots));
        }

        [Fact]
        public void LoggerFillsLogItems()
        {
            Logger.Write(LogItemType.TradeRobot, "Robot1", "hello");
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
            Assert.Equal(text, new BinaryExpirationInfo(seconds, 0, 0, false, 0, 0, 0, 0, 0).Description);
        }
    }
}
