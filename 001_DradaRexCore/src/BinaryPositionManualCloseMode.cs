/*
 * Names three manual-close modes for binary positions, numbered 0 to 2.
 */
namespace DradaRex.Core
{
    public enum BinaryPositionManualCloseMode
    {
        Disabled,
        Static,
        Dynamic
    }
}
