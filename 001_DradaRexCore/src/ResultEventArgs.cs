/*
 * Reports the outcome of an operation. The parameterless constructor leaves Error null, and the
 * other stores the given exception.
 */
using System;

namespace DradaRex.Core
{
    public class ResultEventArgs : EventArgs
    {
        private readonly Exception _error;

        public ResultEventArgs() { }
        public ResultEventArgs(Exception ex)
        {
            _error = ex;
        }

        public Exception Error { get { return _error; } }
    }
}
