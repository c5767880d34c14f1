/*
 * Typed notification carrying a type string, an integer code and an untyped data object. The data
 * object is marshalled as a COM interface pointer.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_MBA.Notifications;

[Guid("071A96EB-AE81-492D-ACBD-FF783F61A764")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_UpdateIPPNotification : ITypedNotification {

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetNotificationType();

    int GetNotificationCode();

    [return: MarshalAs(UnmanagedType.Interface)]
	object GetNotificationData();
};
