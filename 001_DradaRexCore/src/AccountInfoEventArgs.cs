/*
 * Carries the account records returned for one request; the array is stored and handed back as
 * passed, without copying.
 */
namespace DradaRex.Core
{
    public class AccountInfoEventArgs : ResponseEventArgs
    {
        private readonly AccountInfo[] _accounts;

        public AccountInfoEventArgs(long requestId, AccountInfo[] accounts)
            : base(requestId)
        {
            _accounts = accounts;
        }

        public AccountInfo[] Accounts { get { return _accounts; } }
    }
}
