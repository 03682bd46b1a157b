/*
 * Carries the single binary position that a request produced, tied to that request's id.
 */
namespace DradaRex.Core
{
    public class BinaryOpenPositionEventArgs : ResponseEventArgs
    {
        private readonly BinaryPositionInfo _position;

        public BinaryOpenPositionEventArgs(long requestId, BinaryPositionInfo position)
            : base(requestId)
        {
            _position = position;
        }

        public BinaryPositionInfo Position { get { return _position; } }
    }
}
