using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification sent to a view; GetCode tells its kind. The interfaces derived from it
    /// (SDFViewNotifications, SchViewNotifications ...) redeclare GetCode first.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification
    {
        int GetCode();
    }
}
