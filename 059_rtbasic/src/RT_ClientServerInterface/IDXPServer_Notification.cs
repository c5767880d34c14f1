/*
 * Carries a notification as a type string, a code and an untyped data object; its COM vtable holds
 * only these three methods, not ITypedNotification's.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("7780E2B8-7F69-41D1-A1BA-815CD9CEF603")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPServer_Notification : ITypedNotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNotificationType();
        int GetNotificationCode();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetNotificationData();
    };
}
