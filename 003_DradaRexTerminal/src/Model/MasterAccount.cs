/*
 * Keeps the MAT allocation settings of a master account next to its base account data. The
 * constructor copies them from the info, the properties only read them, and afterwards they change
 * only in Update. Update first lets the base account take the info, then takes the settings when
 * the info is a master account's with the same Id.
 */
using System.Collections;
using DradaRex.Core;

namespace DradaRex.Terminal.Model
{
    /// <summary>
    /// Master account of a MAT group, with the settings that share its trades among the
    /// sub-accounts.
    /// </summary>
    public class MasterAccount : Account
    {
        private MatAllocationType[] _availableAllocations;
        private MatAllocationType _currentAllocation;
        private bool _preciseMode;
        private bool _enforceFullAllocation;
        private bool _prohibitSubAccountClosePositions;

        /// <summary>
        /// A null info cannot be passed, since the settings are read straight from it.
        /// </summary>
        public MasterAccount(MatMasterAccountInfo accountInfo)
            : base(accountInfo)
        {
            _availableAllocations = accountInfo.AvailableAllocations;
            _currentAllocation = accountInfo.CurrentAllocation;
            _preciseMode = accountInfo.PreciseMode;
            _enforceFullAllocation = accountInfo.EnforceFullAllocation;
            _prohibitSubAccountClosePositions = accountInfo.ProhibitSubAccountClosePositions;
        }

        public MatAllocationType[] AvailableAllocations
        {
            get { return _availableAllocations; }
        }
        public MatAllocationType CurrentAllocation
        {
            get { return _currentAllocation; }
        }
        public bool PreciseMode
        {
            get { return _preciseMode; }
        }
        public bool EnforceFullAllocation
        {
            get { return _enforceFullAllocation; }
        }
        public bool ProhibitSubAccountClosePositions
        {
            get { return _prohibitSubAccountClosePositions; }
        }

        /// <summary>
        /// Also takes the MAT settings when the info is a master account's, raising each change.
        /// </summary>
        public override void Update(AccountInfo accountInfo)
        {
            base.Update(accountInfo);

            MatMasterAccountInfo masterInfo = accountInfo as MatMasterAccountInfo;
            // A plain AccountInfo, or a master info for another account, still updates the base
            // data but leaves the MAT settings unchanged.
            if (masterInfo != null && masterInfo.Id == Id)
            {
                // The server sends a new array each time, so the lists are compared item by item.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_availableAllocations, masterInfo.AvailableAllocations))
                {
                    // Reached only when the items differ: a new array with LotsManual and Equity
                    // in the same order as the kept one skips this, while the same items reordered
                    // come here.
                    _availableAllocations = masterInfo.AvailableAllocations;
                    OnPropertyChanged("AvailableAllocations");
                }
                // Each setting passes its own property name, so listeners can tell which MAT
                // setting changed.
                SetValue(ref _currentAllocation, masterInfo.CurrentAllocation, "CurrentAllocation");
                SetValue(ref _preciseMode, masterInfo.PreciseMode, "PreciseMode");
                SetValue(ref _enforceFullAllocation, masterInfo.EnforceFullAllocation, "EnforceFullAllocation");
                SetValue(ref _prohibitSubAccountClosePositions, masterInfo.ProhibitSubAccountClosePositions, "ProhibitSubAccountClosePositions");
            }
        }
    }
}
