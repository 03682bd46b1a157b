/*
 * Carries the log entries returned for one request, as the array passed in.
 */
namespace DradaRex.Core
{
    public class MatLogEventArgs : ResponseEventArgs
    {
        private readonly MatLogItem[] _logItems;

        public MatLogEventArgs(long requestId, MatLogItem[] logItems)
            : base(requestId)
        {
            _logItems = logItems;
        }

        public MatLogItem[] LogItems { get { return _logItems; } }
    }
}
