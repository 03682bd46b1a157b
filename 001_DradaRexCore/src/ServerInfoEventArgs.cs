/*
 * Carries the ServerInfo returned for one request, tied to that request's id.
 */
namespace DradaRex.Core
{
    public class ServerInfoEventArgs : ResponseEventArgs
    {
        private ServerInfo _serverInfo;

        public ServerInfoEventArgs(long requestId, ServerInfo serverInfo)
            : base(requestId)
        {
            _serverInfo = serverInfo;
        }

        public ServerInfo ServerInfo { get { return _serverInfo; } }
    }
}
