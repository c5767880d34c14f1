using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The server manager's push notification channel (a web socket): whether it is connected and
    /// the channels subscribed to; their messages reach the registered IEDMS_TextMessageHandlers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_NotificationService
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConnected();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSubscribed([In, MarshalAs(UnmanagedType.BStr)] string argChannel);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Subscribe([In, MarshalAs(UnmanagedType.BStr)] string argChannel);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UnSubscribe([In, MarshalAs(UnmanagedType.BStr)] string argChannel);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Connect([MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);

        void Disconnect();
    }
}
