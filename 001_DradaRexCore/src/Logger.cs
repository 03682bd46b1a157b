using System;
using System.Diagnostics;

namespace DradaRex.Core
{
    /// <summary>
    /// Configurable <c>Logger</c> for all layers.
    /// </summary>
    public static class Logger
    {
        private static LogItemsCollection logItems = new LogItemsCollection();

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
            Write(LogItemType.Information, message);
#endif
        }
    }
}
