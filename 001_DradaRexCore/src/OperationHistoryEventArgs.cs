/*
 * Carries the operation records returned for one request; the array is kept as given.
 */
namespace DradaRex.Core
{
    public class OperationHistoryEventArgs : ResponseEventArgs
    {
        private readonly OperationInfo[] _operations;

        public OperationHistoryEventArgs(long requestId, OperationInfo[] operations)
            : base(requestId)
        {
            _operations = operations;
        }

        public OperationInfo[] Operations { get { return _operations; } }
    }
}
