/*
 * Kinds of binary game, with None as the zero default.
 */
namespace DradaRex.Terminal.Model
{
    public enum BinaryGameType
    {
        None = 0,
        UpDown = 1,
        EvenOdd = 2,
        BigSmall = 3,
        Range = 4
    }
}
