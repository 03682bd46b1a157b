/*
 * Read-only record of one wallet: its numeric id, type text, address text and decimal balance,
 * each set once by the constructor and returned unchanged by a getter.
 */
namespace DradaRex.Core
{
    public class WalletInfo
    {
        private readonly long _walletId;
        private readonly string _type;
        private readonly string _address;
        private readonly decimal _balance;

        /// <summary>
        /// Nothing is validated, so null strings or a negative balance pass straight through to the
        /// getters.
        /// </summary>
        public WalletInfo(long walletId, string type, string address, decimal balance)
        {
            _walletId = walletId;
            _type = type;
            _address = address;
            _balance = balance;
        }

        public long WalletId
        {
            get
            {
                return _walletId;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
        }

        public decimal Balance
        {
            get
            {
                return _balance;
            }
        }
    }
}
