/*
 * Reply carrying only a request id, with no further data.
 */
namespace DradaRex.Core
{
    public class SuccessEventArgs : ResponseEventArgs
    {
        public SuccessEventArgs(long requestId) : base(requestId) { }
    }
}
