/*
 * A notification of kind nkRaycastHitReady; it names no object and reports Guid.Empty.
 */
using RT_MBA.Notifications;
using System;

namespace CSharpPlugin.Messages
{
    using System;

    class RaycastHitReadyMessage : IMBA_Notification
    {
        public TMBA_NotificationKind GetKind() => TMBA_NotificationKind.nkRaycastHitReady;
        public Guid GetAffectedObjectID() => Guid.Empty;
    }
}
