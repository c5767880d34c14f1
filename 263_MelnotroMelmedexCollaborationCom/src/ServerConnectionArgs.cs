/*
 * Event arguments carrying whether the server connection is now Connected or Disconnected.
 */
using System;

namespace Melnotro.Melmedex.Collaboration.Common;

public enum ServerConnectionState
{
    /// <summary>
    /// Connected is value zero, so a default ServerConnectionState reads as Connected.
    /// </summary>
    Connected,
    Disconnected
}

public class ServerConnectionArgs : EventArgs
{
    public ServerConnectionArgs(ServerConnectionState connectionState)
    {
        ConnectionState = connectionState;
    }

    public ServerConnectionState ConnectionState { get; }
}
