/*
 * Notification that carries many affected object IDs. GetKind and GetAffectedObjectID are
 * re-declared with new because .NET COM interop does not place inherited members in a derived
 * interface's vtable.
 */
using System;
using System.Runtime.InteropServices;
using RT_MBA.Types;

namespace RT_MBA.Notifications;

[Guid("481126B7-152A-4649-B430-DC879B0AFF98")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_BulkNotification : IMBA_Notification {
    new TMBA_NotificationKind GetKind();

#pragma warning disable CA1045
    new Guid GetAffectedObjectID();
#pragma warning restore CA1045

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ObjectIDArray GetAffectedObjectIDArray();
}
