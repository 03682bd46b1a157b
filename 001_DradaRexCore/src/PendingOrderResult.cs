using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// Outcome of a pending-order request; each value maps to a localized label through its
    /// Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<PendingOrderResult>))]
    public enum PendingOrderResult
    {
        [Display(ResourceType = typeof(Strings), Description = "ERR_Error")]
        Error = 0,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Created")]
        Created,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Modified")]
        Modified,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Removed")]
        Removed
    }
}
