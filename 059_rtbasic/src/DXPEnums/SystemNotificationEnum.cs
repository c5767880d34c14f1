using RT_ClientServerInterface;

namespace DXPEnums
{
    /// <summary>
    /// The codes of the host's system notifications (ISystemNotification.GetCode) by name: a user
    /// logged in to the design server (Consts), a detached vault added (numbered here: the host's own
    /// number for it is not in the tree).
    /// </summary>
    public enum SystemNotificationEnum
    {
        SYSNOTE_EDM_USER_LOGIN_CHANGED = Consts.cDXPServerUserLoggedIn,
        SYSNOTE_EDM_VAULT_DETACHED_ADDED = 1201,
    }
}
