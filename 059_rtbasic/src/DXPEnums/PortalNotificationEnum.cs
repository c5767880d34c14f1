using RT_ClientServerInterface;

namespace DXPEnums
{
    /// <summary>
    /// The codes of the host's portal notifications (IPortalNotification.GetCode) by name: the
    /// portal connection made or failed (the login ids of Consts), the user's enterprise servers
    /// changed (numbered here: the host's own number for it is not in the tree).
    /// </summary>
    public enum PortalNotificationEnum
    {
        AP_NOTE_PORTAL_CONNECTION_SUCCEEDED = Consts.cLoggedIn,
        AP_NOTE_PORTAL_CONNECTION_FAILED = Consts.cFailedLogin,
        AP_NOTE_PORTAL_USER_ENTERPRISE_SERVERS_CHANGED = 1201,
    }
}
