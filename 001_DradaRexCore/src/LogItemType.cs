using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// Category of a log item; each value maps to a localized label through its Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<LogItemType>))]
    public enum LogItemType
    {
        [Display(ResourceType = typeof(Strings), Description = "GEN_Information")]
        Information = 0,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Error")]
        Error,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Debug")]
        Debug,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Trade")]
        Trade,
        [Display(ResourceType = typeof(Strings), Description = "GEN_TradeRobot")]
        TradeRobot,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Extensions")]
        Extensions
    }
}
