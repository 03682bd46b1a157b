/*
 * A sub-account that keeps its own enabled flag and percent-or-lots value on top of the base
 * account data, loads both from an AccountInfo and raises property-change notifications only when
 * an update really changes one of them.
 */
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    public class SubAccount : Account
    {
        private bool _enabled;
        private decimal _percentOrLots;

        public SubAccount() : base()
        {

        }

        public SubAccount(AccountInfo accountInfo) : base(accountInfo)
        {
            _enabled = accountInfo.Enabled;
            _percentOrLots = accountInfo.SubAccountPercentOrLots;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are duplicated, while any reference
        /// fields, including those held in the base class, still point to the same objects as the
        /// original.
        /// </summary>
        public SubAccount Copy()
        {
            return (SubAccount)this.MemberwiseClone();
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        public bool IsEnabledChanged
        {
            // Compares this class's own flag with the Enabled member of the base Account, so it
            // turns true once the local value has been set to differ from the base one.
            get { return Enabled != base.Enabled; }
        }

        public decimal PercentOrLots
        {
            get { return _percentOrLots; }
            set
            {
                _percentOrLots = value;
                OnPropertyChanged("PercentOrLots");
            }
        }

        public override void Update(AccountInfo accountInfo)
        {
            // The base update runs first, and the sub-account fields are then synced. Each
            // notification is raised only on a real change, so repeated identical updates stay
            // silent.
            base.Update(accountInfo);

            if (_enabled != accountInfo.Enabled)
            {
                _enabled = accountInfo.Enabled;
                OnPropertyChanged("Enabled");
            }

            if (_percentOrLots != accountInfo.SubAccountPercentOrLots)
            {
                _percentOrLots = accountInfo.SubAccountPercentOrLots;
                OnPropertyChanged("PercentOrLots");
            }
        }
    }
}
