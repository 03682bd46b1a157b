using System;
using System.Diagnostics;
using System.Windows.Threading;

namespace DradaRex.Core
{
    /// <summary>
    /// Configurable <c>Logger</c> for all layers.
    /// </summary>
    public static class Logger
    {
        private static LogItemsCollection logItems = new LogItemsCollection();

        /// <summary>
        /// The dispatcher of the thread that first uses the logger; views bind LogItems there.
        /// </summary>
        private static Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        public static LogItemsCollection LogItems
        {
            get { return logItems; }
        }

        /// <summary>
        /// Writes a timestamped message, with the specified category, to the configured listeners.
        /// </summary>
        /// <param name="dt">Message timestamp.</param>
        /// <param name="type">Message type</param>
        /// <param name="method">Message source method.</param>
        /// <param name="message">Message body.</param>
        public static void Write(DateTime dt, LogItemType type, string method, string message)
        {
            string ts = dt.ToString("yyyy.MM.dd HH:mm:ss.fff");
            Trace.WriteLine(type.ToString().Substring(0, 1) + "  " + ts + "  " + message);

            LogItem item = new LogItem(dt, type, method, message);
            if (dispatcher.CheckAccess())
                logItems.Add(item);
            else
                dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => logItems.Add(item)));
        }

        /// <summary>
        /// Writes a timestamped message, with the specified category, to the configured listeners.
        /// </summary>
        /// <param name="type">Message type</param>
        /// <param name="method">Message source method.</param>
        /// <param name="message">Message body.</param>
        public static void Write(LogItemType type, string method, string message)
        {
            Logger.Write(DateTime.Now, type, method, message);
        }

        /// <summary>
        /// Writes a timestamped message, with the specified category, to the configured listeners.
        /// </summary>
        /// <param name="type">Message type</param>
        /// <param name="message">Message body.</param>
        public static void Write(LogItemType type, string message)
        {
            Logger.Write(DateTime.Now, type, string.Empty, message);
        }

        /// <summary>
        /// Writes a information message, with the specified category, to the configured listeners.
        /// </summary>
        /// <param name="message">Message body.</param>
        public static void WriteInfo(string message)
        {
            Write(LogItemType.Information, message);
        }

        /// <summary>
        /// Writes a error message, with the specified category, to the configured listeners.
        /// </summary>
        /// <param name="message">Message body.</param>
        public static void WriteError(string message)
        {
            Write(LogItemType.Error, message);
        }

        /// <summary>
        /// Writes a debug message to the configured listeners in debug builds.
        /// </summary>
        /// <param name="message">Message body.</param>
        public static void WriteDebug(string message)
        {
#if DEBUG
            Write(LogItemType.Debug, message);
#endif
        }
    }
}
