/*
 * Creates a WebSocket client for the caller: it points the shared static logger at the given host
 * client, then wraps the connection parameters.
 */
using RT_ClientServerInterface;

namespace Melnotro.ClientWebSocketWrapper
{
    public class ClientWebSocketFactory : IClientWebSocketFactory
    {
        public IClientWebSocket GetNewClientWebSocketProvider(IClient argClient, string arguri, string argSessionID, string argclientId, IClientWebSocketCallBackManager argcallBackManager)
        {
            Logger.Initialize(argClient);
            return new ClientWebSocketWrapper(arguri, argSessionID, argclientId, argcallBackManager);
        }
    }
}
