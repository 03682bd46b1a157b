/*
 * Carries a connection state change and, for failures, an error; the Exception constructor always
 * sets the state to Failed.
 */
using System;

namespace DradaRex.Core
{
    /// <summary>
    /// Provides data for a connection state change.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs
    {
        private ConnectionState _state;
        private Exception _error;

        public ConnectionStateEventArgs(ConnectionState state)
        {
            _state = state;
            // The enum's default value (zero) counts as an unknown failure and gets a generic
            // error. Any other state leaves Error null.
            if (_state == default(ConnectionState))
            {
                _error = new Exception("Unknown error");
            }
        }

        public ConnectionStateEventArgs(Exception ex)
        {
            _state = ConnectionState.Failed;
            _error = ex;
        }

        public ConnectionState State
        {
            get { return _state; }
        }

        public Exception Error
        {
            get { return _error; }
        }
    }
}
