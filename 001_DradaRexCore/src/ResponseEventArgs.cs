/*
 * Base for the reply event types, storing the request id that each subclass passes in.
 */
using System;

namespace DradaRex.Core
{
    public abstract class ResponseEventArgs : EventArgs
    {
        private readonly long _requestId;

        public ResponseEventArgs(long requestId)
        {
            _requestId = requestId;
        }

        public long RequestId { get { return _requestId; } }
    }
}
