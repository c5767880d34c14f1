/*
 * A notification of kind nkUpdateViewConfiguration; it names no object and reports Guid.Empty.
 */
using RT_MBA.Notifications;
using System;

namespace CSharpPlugin.Messages
{
    using System;

    class UpdateViewConfigurationMessage : IMBA_Notification
    {
        public TMBA_NotificationKind GetKind() => TMBA_NotificationKind.nkUpdateViewConfiguration;
        public Guid GetAffectedObjectID() => Guid.Empty;
    }
}
