/*
 * Lists the reasons a request can fail. TcpTradeClient builds the default text of an error by
 * looking up "ERR_" plus the value's name. Each name therefore has to match its resource key, as
 * the Description keys below do.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// Reason a request failed; each value maps to a localized label through its Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<TradeError>))]
    public enum TradeError
    {
        /// <summary>
        /// Unknown, the default value, has no Description attribute.
        /// </summary>
        Unknown = 0,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Error")]
        Error,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Forbidden")]
        Forbidden,
        [Display(ResourceType = typeof(Strings), Description = "ERR_MarginCall")]
        MarginCall,
        [Display(ResourceType = typeof(Strings), Description = "ERR_NotEnoughFreeMargin")]
        NotEnoughFreeMargin,
        [Display(ResourceType = typeof(Strings), Description = "ERR_PositionAlreadyExpired")]
        PositionAlreadyExpired,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Rejected")]
        Rejected,
        [Display(ResourceType = typeof(Strings), Description = "ERR_StopOut")]
        StopOut,
        [Display(ResourceType = typeof(Strings), Description = "ERR_Timeout")]
        Timeout
    }
}
