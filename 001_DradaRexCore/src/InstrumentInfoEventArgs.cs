/*
 * Carries the instrument records returned for one request; the array is kept and returned exactly
 * as given.
 */
namespace DradaRex.Core
{
    public class InstrumentInfoEventArgs : ResponseEventArgs
    {
        private readonly InstrumentInfo[] _instruments;

        public InstrumentInfoEventArgs(long requestId, InstrumentInfo[] instruments)
            : base(requestId)
        {
            _instruments = instruments;
        }

        public InstrumentInfo[] Instruments { get { return _instruments; } }
    }
}
