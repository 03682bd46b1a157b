/*
 * Outcome states of a binary position, starting with LIVE at 0. Each Display Description names a
 * key in the Strings resources, and conversion goes through CustomEnumTypeConverter.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    [TypeConverter(typeof(CustomEnumTypeConverter<BinaryPositionStatus>))]
    public enum BinaryPositionStatus
    {
        [Display(ResourceType = typeof(Strings), Description = "POS_StatusLive")]
        LIVE = 0,
        [Display(ResourceType = typeof(Strings), Description = "POS_StatusDraw")]
        DRAW,
        [Display(ResourceType = typeof(Strings), Description = "POS_StatusWin")]
        WIN,
        [Display(ResourceType = typeof(Strings), Description = "POS_StatusLoss")]
        LOSS,
    }
}
