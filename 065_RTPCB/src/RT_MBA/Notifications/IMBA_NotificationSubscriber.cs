/*
 * Callback that a subscriber implements to receive notifications. The argument is typed as
 * IMBA_Notification, so a bulk notification arrives through the same method and is reached by a
 * cast.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.Notifications;

[Guid("42578CB0-E57F-463B-848D-8E947F816A2A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_NotificationSubscriber {
    void ReceiveNotification(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_Notification argNotification
    );
}
