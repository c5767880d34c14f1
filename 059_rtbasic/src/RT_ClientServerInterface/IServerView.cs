using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A panel or view a server adds to the client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerView
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetViewName();

        // The notification the host hands a view (the PDN analyzer 296 passes its module's on to its panel).
        void ReceiveNotification(INotification argNotification);
    }
}
