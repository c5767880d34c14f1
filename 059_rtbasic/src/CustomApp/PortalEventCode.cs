using RT_ClientServerInterface;

namespace CustomApp
{
    /// <summary>
    /// The portal notification codes (IPortalNotification.GetCode) of logging in and out, by
    /// the host's login ids in Consts.
    /// </summary>
    public enum PortalEventCode
    {
        PortalConnect = Consts.cLoggedIn,
        PortalDisconnect = Consts.cLoggedOut,
    }
}
