using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Represents a log item.
    /// </summary>
    public class LogItem
    {
        private DateTime _dt;
        private LogItemType _type;
        private string _method;
        private string _message;

        /// <summary>
        /// Immutable once built. The timestamp is stored exactly as passed.
        /// </summary>
        public LogItem(DateTime dt, LogItemType type, string method, string message)
        {
            _dt = dt;
            _type = type;
            _method = method;
            _message = message;
        }

        /// <summary>
        /// Stamps the item with local DateTime.Now at construction time, not at display time.
        /// </summary>
        public LogItem(LogItemType type, string method, string message)
            : this(DateTime.Now, type, method, message)
        {
        }
        
        /// <summary>
        /// Method defaults to an empty string, never null, when no source method is given.
        /// </summary>
        public LogItem(LogItemType type, string message)
            : this(DateTime.Now, type, string.Empty, message)
        {
        }

        /// <summary>
        /// Log item timestamp.
        /// </summary>
        public DateTime Time
        {
            get { return _dt; }
        }

        /// <summary>
        /// Log item type.
        /// </summary>
        public LogItemType Type
        {
            get { return _type; }
        }

         /// <summary>
        /// Log item source method.
        /// </summary>
        public string Method
        {
            get { return _method; }
        }

        /// <summary>
        /// Log item message.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
    }
}
