/*
 * Declares a COM interface for a notification that carries a type string, an integer code and an
 * attached data object.
 */
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface;

[System.Runtime.InteropServices.GuidAttribute("99F0E16B-92D2-4FA9-8C31-13634E0C1326")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface ITypedNotification
{
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string GetNotificationType ();

    int GetNotificationCode ();

    /// <summary>
    /// The data is marked Interface, so it arrives as a COM interface pointer rather than the
    /// VARIANT that interop uses by default for object.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]object GetNotificationData ();
}
