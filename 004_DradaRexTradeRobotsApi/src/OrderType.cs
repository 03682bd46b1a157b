using System;

namespace DradaRex.TradeRobots.Api
{
    /// <summary>
    /// Type of the order or pending order: 
    /// </summary>
    public enum OrderType
    {
        Buy = 0,	//Buying position, 
        Sell,	//Selling position, 
        BuyLimit,	//Buy limit pending position, 
        BuyStop,	//Buy stop pending position, 
        SellLimit,	//Sell limit pending position, 
        SellStop,	//Sell stop pending position.  
        /// <summary>
        /// Binary option types; the terminal refuses them in SendOrder.
        /// </summary>
        UP,
        DOWN,
        BuyStopLimit,	//Buy stop limit pending position, 
        SellStopLimit,	//Sell stop limit pending position.
    }
}
