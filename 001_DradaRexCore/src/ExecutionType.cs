/*
 * Three execution types, with Request as 0 and the default.
 */
namespace DradaRex.Core
{
    public enum ExecutionType
    {
        Request,
        Instant,
        Market,
    }
}
