/*
 * Defines a family of operation history records that share an id and a time through the abstract
 * OperationInfo. Each subclass adds the payload for one kind of operation: a log line, a deposit,
 * an order result with its position, a pending order, an updated position, or a binary position.
 * The base constructor takes no arguments, so every subclass constructor assigns the protected id
 * and time fields itself. No constructor validates its input.
 */
using System;

namespace DradaRex.Core
{
    public abstract class OperationInfo
    {
        /// <summary>
        /// Protected so subclass constructors can assign them. Only those constructors do, so each
        /// new subclass must set both or they stay at their defaults.
        /// </summary>
        protected long _id;
        protected DateTime _time;

        public long Id
        {
            get { return this._id; }
        }

        public DateTime Time
        {
            get { return this._time; }
        }

        /// <summary>
        /// Protected and empty, so only subclasses create instances.
        /// </summary>
        protected OperationInfo() { }
    }

    public class OperationClientLogEntryInfo : OperationInfo
    {
        /// <summary>
        /// Text stored as given, with null allowed.
        /// </summary>
        private string _logEntry;

        public OperationClientLogEntryInfo(long id, DateTime time, string logEntry)
        {
            this._id = id;
            this._time = time;
            this._logEntry = logEntry;
        }

        public string LogEntry
        {
            get { return this._logEntry; }
        }
    }

    /// <summary>
    /// Same shape as OperationClientLogEntryInfo. Only the type tells the two kinds apart.
    /// </summary>
    public class OperationBinaryOptionInfo : OperationInfo
    {
        private string _logEntry;

        public OperationBinaryOptionInfo(long id, DateTime time, string logEntry)
        {
            this._id = id;
            this._time = time;
            this._logEntry = logEntry;
        }

        public string LogEntry
        {
            get { return this._logEntry; }
        }
    }

    public class OperationDepositInfo : OperationInfo
    {
        /// <summary>
        /// Amount as supplied; its sign is not checked here.
        /// </summary>
        private decimal _deposit;
        private string _comment;

        public OperationDepositInfo(long id, DateTime time, decimal deposit, string comment)
        {
            this._id = id;
            this._time = time;
            this._deposit = deposit;
            this._comment = comment;
        }

        public decimal Deposit
        {
            get { return this._deposit; }
        }

        public string Comment
        {
            get { return this._comment; }
        }
    }

    public class OperationOpenOrderInfo : OperationInfo
    {
        /// <summary>
        /// The result of the open request, kept beside the position passed with it. That position
        /// is not checked and may be null.
        /// </summary>
        private OpenOrderResult _openOrderResult;
        private PositionInfo _positionInfo;

        public OperationOpenOrderInfo(long id, DateTime time, OpenOrderResult openOrderResult, PositionInfo positionInfo)
        {
            this._id = id;
            this._time = time;
            this._openOrderResult = openOrderResult;
            this._positionInfo = positionInfo;
        }

        public OpenOrderResult OpenOrderResult
        {
            get { return this._openOrderResult; }
        }
        
        public PositionInfo PositionInfo
        {
            get { return this._positionInfo; }
        }
    }

    public class OperationCloseOrderInfo : OperationInfo
    {
        private CloseOrderResult _closeOrderResult;
        private PositionInfo _positionInfo;
        /// <summary>
        /// Held separately because PositionInfo has no close price of its own.
        /// </summary>
        private decimal _closePrice;

        public OperationCloseOrderInfo(long id, DateTime time, CloseOrderResult closeOrderResult, PositionInfo positionInfo, decimal closePrice)
        {
            this._id = id;
            this._time = time;
            this._closeOrderResult = closeOrderResult;
            this._positionInfo = positionInfo;
            this._closePrice = closePrice;
        }

        public CloseOrderResult CloseOrderResult
        {
            get { return this._closeOrderResult; }
        }
        
        public PositionInfo PositionInfo
        {
            get { return this._positionInfo; }
        }

        public decimal ClosePrice
        {
            get { return this._closePrice; }
        }
    }

    public class OperationPendingOrderInfo : OperationInfo
    {
        /// <summary>
        /// Pairs the request's result with the order details. Neither is checked against the other.
        /// </summary>
        private PendingOrderResult _pendingOrderResult;
        private PendingOrderInfo _pendingOrderInfo;

        public OperationPendingOrderInfo(long id, DateTime time, PendingOrderResult pendingOrderResult, PendingOrderInfo pendingOrderInfo)
        {
            this._id = id;
            this._time = time;
            this._pendingOrderResult = pendingOrderResult;
            this._pendingOrderInfo = pendingOrderInfo;
        }

        public PendingOrderResult PendingOrderResult
        {
            get { return this._pendingOrderResult; }
        }
        
        public PendingOrderInfo PendingOrderInfo
        {
            get { return this._pendingOrderInfo; }
        }
    }

    /// <summary>
    /// Carries only the position as it stands after the update; no earlier state is kept.
    /// </summary>
    public class OperationUpdateOrderInfo : OperationInfo
    {
        private PositionInfo _positionInfo;

        public OperationUpdateOrderInfo(long id, DateTime time, PositionInfo positionInfo)
        {
            this._id = id;
            this._time = time;
            this._positionInfo = positionInfo;
        }

        public PositionInfo PositionInfo
        {
            get { return this._positionInfo; }
        }
    }


    /// <summary>
    /// Open and close binary records have the same shape, and the type alone marks which event
    /// happened.
    /// </summary>
    public class OperationOpenBinaryPositionInfo : OperationInfo
    {
        private BinaryPositionInfo _positionInfo;

        public OperationOpenBinaryPositionInfo(long id, DateTime time, BinaryPositionInfo positionInfo)
        {
            this._id = id;
            this._time = time;
            this._positionInfo = positionInfo;
        }

        public BinaryPositionInfo PositionInfo
        {
            get { return this._positionInfo; }
        }
    }

    /// <summary>
    /// The final price and close time are read from the contained BinaryPositionInfo, not stored
    /// here.
    /// </summary>
    public class OperationCloseBinaryPositionInfo : OperationInfo
    {
        private BinaryPositionInfo _positionInfo;

        public OperationCloseBinaryPositionInfo(long id, DateTime time, BinaryPositionInfo positionInfo)
        {
            this._id = id;
            this._time = time;
            this._positionInfo = positionInfo;
        }

        public BinaryPositionInfo PositionInfo
        {
            get { return this._positionInfo; }
        }
    }
}
