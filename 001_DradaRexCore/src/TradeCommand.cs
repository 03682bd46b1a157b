/*
 * Lists the commands a position, a pending order or a binary position can carry: eight order
 * commands followed by seven binary kinds. TcpTradeClient depends on this order in two ways.
 * Pending-order commands are cast straight to and from the protocol's pending-order type. Binary
 * kinds are sent and read as an offset from BinaryBuy.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using DradaRex.Core.Localization;

namespace DradaRex.Core
{
    /// <summary>
    /// Command of a position, a pending order or a binary position; each value maps to a localized
    /// label through its Description key.
    /// </summary>
    [TypeConverter(typeof(CustomEnumTypeConverter<TradeCommand>))]
    public enum TradeCommand
    {
        /// <summary>
        /// Only Buy and Sell describe open positions; RequestOpenOrder sends every command other
        /// than Sell as a buy.
        /// </summary>
        [Display(ResourceType = typeof(Strings), Description = "GEN_Buy")]
        Buy = 0,
        [Display(ResourceType = typeof(Strings), Description = "GEN_Sell")]
        Sell,
        /// <summary>
        /// Numeric values from Buy through SellStopLimit are cast directly to the protocol's
        /// pending-order type, so inserting a value here shifts that mapping.
        /// </summary>
        [Display(ResourceType = typeof(Strings), Description = "GEN_BuyLimit")]
        BuyLimit,
        [Display(ResourceType = typeof(Strings), Description = "GEN_SellLimit")]
        SellLimit,
        [Display(ResourceType = typeof(Strings), Description = "GEN_BuyStop")]
        BuyStop,
        [Display(ResourceType = typeof(Strings), Description = "GEN_SellStop")]
        SellStop,
        [Display(ResourceType = typeof(Strings), Description = "GEN_BuyStopLimit")]
        BuyStopLimit,
        [Display(ResourceType = typeof(Strings), Description = "GEN_SellStopLimit")]
        SellStopLimit,

        /// <summary>
        /// The protocol kind is the command minus BinaryBuy, so BinaryBuy sends 0, BinarySell 1 and
        /// BinaryRangeOpen 6; the binary values must stay together and in this order.
        /// </summary>
        [Display(ResourceType = typeof(Strings), Description = "GEN_UP")]
        BinaryBuy,
        [Display(ResourceType = typeof(Strings), Description = "GEN_DOWN")]
        BinarySell,
        [Display(ResourceType = typeof(Strings), Description = "GEN_BIG")]
        BinaryBigOpen,
        [Display(ResourceType = typeof(Strings), Description = "GEN_SMALL")]
        BinarySmallOpen,
        [Display(ResourceType = typeof(Strings), Description = "GEN_EVEN")]
        BinaryEvenOpen,
        [Display(ResourceType = typeof(Strings), Description = "GEN_ODD")]
        BinaryOddOpen,
        [Display(ResourceType = typeof(Strings), Description = "GEN_RANGE")]
        BinaryRangeOpen
    }
}
