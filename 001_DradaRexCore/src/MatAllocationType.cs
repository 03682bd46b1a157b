using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// How a master account's trades are allocated to its sub-accounts; each value maps to a
    /// localized label through its Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<MatAllocationType>))]
    public enum MatAllocationType
    {
        [Display(ResourceType = typeof(Strings), Description = "MAT_AllocationLots")]
        LotsManual = 0,
        [Display(ResourceType = typeof(Strings), Description = "MAT_AllocationPercent")]
        PercentageManual,
        EqualLots,
        WinLossRatio,
        OpenedProfitsRatio,
        [Display(ResourceType = typeof(Strings), Description = "MAT_AllocationEquity")]
        Equity,
        ClosedProfitsRatio,
        NewTradesAtFixedProportional,
        AllTradesAtFixedProportional
    }
}
