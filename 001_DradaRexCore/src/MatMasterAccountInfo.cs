/*
 * Extends AccountInfo with allocation settings for a master account. The shared account values
 * pass straight to the base constructor with the share argument fixed at zero, and the five extra
 * values are stored as given. Because of that fixed zero, SubAccountPercentOrLots on a master
 * account always reads zero.
 */
namespace DradaRex.Core
{
    /// <summary>
    /// Represents a master account information.
    /// </summary>
    public class MatMasterAccountInfo : AccountInfo
    {
        /// <summary>
        /// Kept by reference, so AvailableAllocations returns this same array, and changes made to
        /// it through the property show up here.
        /// </summary>
        private MatAllocationType[] _availableAllocations;
        /// <summary>
        /// Not checked against the available list, so it may name a type that is absent from that
        /// array.
        /// </summary>
        private MatAllocationType _currentAllocation;
        private bool _preciseMode;
        private bool _enforceFullAllocation;
        private bool _prohibitSubAccountClosePositions;

        /// <summary>
        /// Takes no share argument. The base receives zero in its place.
        /// </summary>
        public MatMasterAccountInfo(
            long id,
            bool isdemo,
            bool enabled,
            bool readOnly,
            bool enableTrailingStops,
            bool enableExpirationPendingOrders,
            long currencyPrecision,
            string currency,
            string description,
            string paymentaddress,
            decimal leverage,
            decimal balance,
            decimal credit,
            decimal equity,
            decimal margin,
            decimal freemargin,
            decimal marginlevel,
            MatAllocationType[] availableAllocations,
            MatAllocationType currentAllocation,
            bool preciseMode,
            bool enforceFullAllocation,
            bool prohibitSubAccountClosePositions
            )
            : base(
                id,
                isdemo,
                enabled,
                readOnly,
                enableTrailingStops,
                enableExpirationPendingOrders,
                currencyPrecision,
                currency,
                description,
                paymentaddress,
                leverage,
                balance,
                credit,
                equity,
                margin,
                freemargin,
                marginlevel,
                decimal.Zero
                )
        {
            // The extra settings are stored only after the base constructor has run, so the
            // inherited properties are already set when these are assigned.
            this._availableAllocations = availableAllocations;
            this._currentAllocation = currentAllocation;
            this._preciseMode = preciseMode;
            this._enforceFullAllocation = enforceFullAllocation;
            this._prohibitSubAccountClosePositions = prohibitSubAccountClosePositions;
        }

        public MatAllocationType CurrentAllocation
        {
            get { return this._currentAllocation; }
        }

        public MatAllocationType[] AvailableAllocations
        {
            get { return this._availableAllocations; }
        }

        public bool PreciseMode
        {
            get { return this._preciseMode; }
        }

        public bool EnforceFullAllocation
        {
            get { return this._enforceFullAllocation; }
        }

        public bool ProhibitSubAccountClosePositions
        {
            get { return this._prohibitSubAccountClosePositions; }
        }
    }
}
