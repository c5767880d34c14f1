/*
 * Event data for a server connection change, holding a ServerConnectionState that is fixed at
 * construction.
 */
using System;

namespace Melnotro.CollaborationPanel.Common
{
    public class ServerConnectionArgs : EventArgs
    {
        public ServerConnectionArgs(ServerConnectionState connectionState)
        {
            ConnectionState = connectionState;
        }

        public ServerConnectionState ConnectionState { get; }
    }
}
