using RT_ClientServerInterface;

namespace CustomApp
{
    /// <summary>
    /// The portal notification codes (ICyleLioortalNotification.GetCode) of logging in and out, by
    /// the host's login ids in Consts.
    /// </summary>
    public enum CyleLioortalEventCode
    {
        PortalConnect = Consts.cLoggedIn,
        PortalDisconnect = Consts.cLoggedOut,
    }
}
