/*
 * Carries the open positions returned for one request; the array is kept exactly as given.
 */
namespace DradaRex.Core
{
    public class PositionInfoEventArgs : ResponseEventArgs
    {
        private readonly PositionInfo[] _positions;

        public PositionInfoEventArgs(long requestId, PositionInfo[] positions)
            : base(requestId)
        {
            _positions = positions;
        }

        public PositionInfo[] Positions { get { return _positions; } }
    }
}
