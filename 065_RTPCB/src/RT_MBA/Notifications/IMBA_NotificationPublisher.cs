/*
 * Registration point for notification callbacks. Subscribe takes only the subscriber.
 * SubscribeFiltered also passes a TMBA_NotificationKindSet with it. Unsubscribe hands a subscriber
 * back to be removed.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.Notifications;

[Guid("406864E5-0D1B-47CF-8281-81CD4119F728")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_NotificationPublisher {
    void Subscribe(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_NotificationSubscriber argNotificationSubscriber
    );

    void SubscribeFiltered(
        [In] TMBA_NotificationKindSet argKindSet,
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_NotificationSubscriber argNotificationSubscriber
    );

    void Unsubscribe(
        [MarshalAs(UnmanagedType.Interface), In]
        IMBA_NotificationSubscriber argNotificationSubscriber
    );
}
