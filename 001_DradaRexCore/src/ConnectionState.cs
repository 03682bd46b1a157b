/*
 * Four connection states, with Failed as 0 and the default.
 */
namespace DradaRex.Core
{
    public enum ConnectionState
    {
        Failed,
        Connected,
        Disconnected,
        Reconnecting
    }
}
