/*
 * Carries an error message for a request together with a TradeError code.
 */
namespace DradaRex.Core
{
    public class ErrorEventArgs : ResponseEventArgs
    {
        private readonly string _message;
        private readonly TradeError _errorCode;

        /// <summary>
        /// Without an explicit code, the error is recorded as TradeError.Unknown, so a handler can
        /// still switch on ErrorCode.
        /// </summary>
        public ErrorEventArgs(long requestId, string message) : base(requestId)
        {
            _message = message;
            _errorCode = TradeError.Unknown;
        }

        public ErrorEventArgs(long requestId, string message, TradeError errorCode)
            : base(requestId)
        {
            _message = message;
            _errorCode = errorCode;
        }

        public string Message { get { return _message; } }
        public TradeError ErrorCode { get { return _errorCode; } }
    }
}
