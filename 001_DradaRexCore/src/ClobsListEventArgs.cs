/*
 * Carries the list of stored item keys returned for one request.
 */
namespace DradaRex.Core
{
    public class ClobsListEventArgs : ResponseEventArgs
    {
        private readonly string[] _keys;

        public ClobsListEventArgs(long requestId, string[] keys)
            : base(requestId)
        {
            _keys = keys;
        }

        public string[] Keys { get { return _keys; } }
    }
}
