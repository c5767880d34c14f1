using System;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WebAppIWebBrowser.Infrastructure.Notifications
{
    /// <summary>The notification that a browser window (its handle) navigated.</summary>
    public class EventNavigated : BaseNotification
    {
        public EventNavigated(int code, IntPtr handle) : base(Consts.cWebBrowserNotification, code, handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
