/*
 * Carries the binary instrument records returned for one request; the array is kept and returned
 * exactly as given.
 */
namespace DradaRex.Core
{
    public class BinaryInstrumentInfoEventArgs : ResponseEventArgs
    {
        private readonly BinaryInstrumentInfo[] _instruments;

        public BinaryInstrumentInfoEventArgs(long requestId, BinaryInstrumentInfo[] instruments)
            : base(requestId)
        {
            _instruments = instruments;
        }

        public BinaryInstrumentInfo[] Instruments { get { return _instruments; } }
    }
}
