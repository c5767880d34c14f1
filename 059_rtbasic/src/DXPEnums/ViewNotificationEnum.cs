using RT_ClientServerInterface;

namespace DXPEnums
{
    /// <summary>
    /// The codes of the host's view notifications (IViewNotification.GetCode) by name: the host's
    /// start is complete (the system id of Consts).
    /// </summary>
    public enum ViewNotificationEnum
    {
        VNOTE_STARTUP_COMPLETED = Consts.cApplicationStartupComplete,
    }
}
