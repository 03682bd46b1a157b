/*
 * Carries the binary expiration records returned for one request; the array is kept and returned
 * exactly as given.
 */
namespace DradaRex.Core
{
    public class BinaryExpirationInfoEventArgs : ResponseEventArgs
    {
        private readonly BinaryExpirationInfo[] _expirations;

        public BinaryExpirationInfoEventArgs(long requestId, BinaryExpirationInfo[] expirations)
            : base(requestId)
        {
            _expirations = expirations;
        }

        public BinaryExpirationInfo[] Expirations { get { return _expirations; } }
    }
}
