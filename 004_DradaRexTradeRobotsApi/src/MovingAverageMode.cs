namespace DradaRex.TradeRobots.Api
{
    /// <summary>
    /// Averaging method used by the array functions in TechnicalAnalysis.
    /// </summary>
    public enum MovingAverageMode
    {
        SMA = 0,	// Simple moving average, 
        EMA = 1,	//Exponential moving average, 
        SMMA = 2,	//Smoothed moving average, 
        LWMA = 3	//Linear weighted moving average.  
    }
}
