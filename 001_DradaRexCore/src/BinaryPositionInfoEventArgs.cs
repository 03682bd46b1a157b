/*
 * Carries the list of binary positions returned for one request; the array is kept as given.
 */
namespace DradaRex.Core
{
    public class BinaryPositionInfoEventArgs : ResponseEventArgs
    {
        private readonly BinaryPositionInfo[] _positions;

        public BinaryPositionInfoEventArgs(long requestId, BinaryPositionInfo[] positions)
            : base(requestId)
        {
            _positions = positions;
        }

        public BinaryPositionInfo[] Positions { get { return _positions; } }
    }
}
