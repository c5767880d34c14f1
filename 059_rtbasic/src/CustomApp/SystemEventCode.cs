using RT_ClientServerInterface;

namespace CustomApp
{
    /// <summary>
    /// The system notification codes (ISystemNotification.GetCode) of the server connection, by
    /// the host's ids in Consts.
    /// </summary>
    public enum SystemEventCode
    {
        ServerConnectStatusChanged = Consts.cDXPServerConnected,
        ServerDisconnectStatusChanged = Consts.cDXPServerDisconnected,
    }
}
