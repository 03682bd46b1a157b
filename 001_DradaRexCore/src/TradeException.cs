/*
 * Exception carrying a TradeError. Built from a message, it records Unknown; built from a code, it
 * uses the code's name as its message.
 */
using System;

namespace DradaRex.Core
{
    [Serializable]
    public class TradeException : Exception
    {
        public TradeException(string message) : base(message)
        {
            TradeError = TradeError.Unknown;
        }

        public TradeException(TradeError error) : base(error.ToString())
        {
            TradeError = error;
        }

        public TradeError TradeError { get; private set; }
    }
}
