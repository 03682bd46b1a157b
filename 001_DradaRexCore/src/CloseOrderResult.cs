/*
 * Outcomes of closing an order, numbered from 0 (Error) to 5 (TakeProfit), so a default value
 * reads as Error. Each Display Description is a key in the Strings resources, and conversion goes
 * through CustomEnumTypeConverter.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    [TypeConverter(typeof(CustomEnumTypeConverter<CloseOrderResult>))]
    public enum CloseOrderResult
    {
        [Display(ResourceType = typeof(Strings), Description = "ERR_Error")]
        Error = 0,
        [Display(ResourceType = typeof(Strings), Description = "GEN_PositionClosed")]
        PositionClosed,
        [Display(ResourceType = typeof(Strings), Description = "ERR_StopOut")]
        StopOut,
        [Display(ResourceType = typeof(Strings), Description = "GEN_PartialClose")]
        PartialClose,

        [Display(ResourceType = typeof(Strings), Description = "POS_StopLoss")]
        StopLoss,
        [Display(ResourceType = typeof(Strings), Description = "POS_TakeProfit")]
        TakeProfit
    }
}
