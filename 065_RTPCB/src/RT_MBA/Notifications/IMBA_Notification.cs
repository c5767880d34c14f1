/*
 * Base COM notification that reports the kind of change and the Guid of a single affected object.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_MBA.Notifications;

[Guid("533090BF-198F-4C67-8AF6-0AAD1726D2F5")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_Notification {
    TMBA_NotificationKind GetKind();

#pragma warning disable CA1045
    Guid GetAffectedObjectID();
#pragma warning restore CA1045
}
