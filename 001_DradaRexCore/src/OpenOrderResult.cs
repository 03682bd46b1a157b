/*
 * Lists the results an open-order request can report, and ties each one to a localized label
 * through the enum type converter and the Display description keys.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// Outcome of an open-order request; each value maps to a localized label through its
    /// Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<OpenOrderResult>))]
    public enum OpenOrderResult
    {
        /// <summary>
        /// Error is zero, so a default or uninitialized OpenOrderResult reads as Error rather than
        /// as a success.
        /// </summary>
        [Display(ResourceType = typeof(Strings), Description = "ERR_Error")]
        Error = 0,
        [Display(ResourceType = typeof(Strings), Description = "GEN_PositionOpened")]
        PositionOpened,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Rejected")]
        Rejected,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Timeout")]
        Timeout,
        [Display(ResourceType = typeof(Strings), Description = "ERR_NotEnoughFreeMargin")]
        NotEnoughFreeMargin,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Forbidden")]
        Forbidden
    }
}
