/*
 * Declares what a trading connection offers to the rest of the program. Connect or CreateDemoUser
 * starts a session, and its outcome arrives through Connected or DemoUserCreated. After login,
 * each Request method sends one request and returns an id. The answer arrives later through
 * GotResponse and is matched to the request by that id, while Tick delivers quotes.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// A connection to a trading server: its events, its state and the requests it sends. Each
    /// Request method returns the id that its response carries.
    /// </summary>
    public interface ITrade
    {
        /// <summary>
        /// In TcpTradeClient this is raised both for a successful login and, carrying an error,
        /// when the port, the connection or the handshake fails.
        /// </summary>
        event EventHandler<LoginEventArgs> Connected;
        /// <summary>
        /// In TcpTradeClient this is raised only when a logged-in session drops, never for a failed
        /// login attempt.
        /// </summary>
        event EventHandler<EventArgs> Disconnected;
        event EventHandler<TickEventArgs> Tick;
        event EventHandler<ResponseEventArgs> GotResponse;
        event EventHandler<ResultEventArgs> DemoUserCreated;

        string ServerName { get; }
        ServerInfo ServerInfo { get; }
        long TotalBytesSent { get; }
        long TotalBytesRecieved { get; }

        /// <summary>
        /// TcpTradeClient opens a connection only to create the account, reports through
        /// DemoUserCreated and closes it again, so Connect is still needed to log in.
        /// </summary>
        void CreateDemoUser(string server, string login, string password, string email, string groupMain, string groupSubs, bool isMat);
        void Connect(string server, string login, string password);
        void Disconnect();
        long RequestServerInfo();
        long RequestAccountInfo();
        long RequestInstrumentsInfo();
        long RequestPositionsInfo();
        long RequestQuotationHistory(string symbol, HistoryPeriod period, long count);
        long RequestOrderBook(string symbol);
        long RequestOpenOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment);
        long RequestCloseOrder(long orderId, decimal volume, decimal price);
        long RequestCloseSubOrder(long subAccountId, long orderId, decimal volume, decimal price);
        long RequestUpdatePositionOrder(long positionId, decimal stopLoss, decimal takeProfit, decimal trailingStop);
        long RequestPendingOrder(TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, string comment, DateTime? expiration);
        long RequestUpdatePendingOrder(long orderId, TradeCommand command, string symbol, decimal volume, decimal price, decimal stopLoss, decimal takeProfit, decimal trailingStop, DateTime? expiration);
        long RequestRemovePendingOrder(long orderId);
        long RequestListPendingOrders();
        long RequestListClobs();
        long RequestLoadClob(string key);
        long RequestSaveClob(string key, string data);
        long RequestDeleteClob(string key);
        long RequestOperationsLog(long count);
        long RequestChangePassword(string oldPassword, string newPassword);
        long RequestClientDealerConfirmation(long dealerRequestId, bool confirm);
        long RequestBinaryInstrumentsInfo();
        long RequestBinaryExpirationsInfo(string symbol);
        long RequestBinaryPositionsInfo();
        long RequestBinaryOpenPosition(TradeCommand command, string symbol, decimal volume, long seconds, decimal priceMin, decimal priceMax);
        long RequestBinaryClosePosition(long positionId);
        /// <summary>
        /// TcpTradeClient answers this through GotResponse with binary positions, taken from the
        /// operations log entries in the range.
        /// </summary>
        long RequestBinaryClosedPosition(DateTime from, DateTime to);
        long RequestMatSubAccounts();
        long RequestUpdateMatSubAccounts(MatSubAccountUpdateInfo[] subAccountsUpdates, MatAllocationType allocationType, bool preciseMode, bool enforceFullAllocation, bool enableSubAccountClosePositions);
        long RequestMatSubPositions(long masterPositionId);
        long RequestMatActivityLog(DateTime from, DateTime to, long count);
        long RequestBalanceOperation(decimal amount, string addressTo);
    }
}
