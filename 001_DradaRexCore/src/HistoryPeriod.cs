/*
 * Bar periods from one minute to one month, numbered 0 to 10. QuotationInfo.RoundTime switches on
 * these values.
 */
namespace DradaRex.Core
{
    public enum HistoryPeriod
    {
        M1 = 0,

        M5 = 1,

        M10 = 2,

        M15 = 3,

        M30 = 4,

        H1 = 5,

        H2 = 6,

        H4 = 7,

        D1 = 8,

        W1 = 9,

        MN = 10
    }
}
