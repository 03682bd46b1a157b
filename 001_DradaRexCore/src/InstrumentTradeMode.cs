namespace DradaRex.Core
{
    /// <summary>
    /// Trade mode of an instrument.
    /// </summary>
    public enum InstrumentTradeMode
    {
        FullAccess = 0
    }
}
