/*
 * A notification of kind nkUpdateSectionView; it names no object and reports Guid.Empty.
 */
using RT_MBA.Notifications;
using System;

namespace CSharpPlugin.Messages
{
    using System;

    class UpdateSectionViewMessage : IMBA_Notification
    {
        public TMBA_NotificationKind GetKind() => TMBA_NotificationKind.nkUpdateSectionView;
        public Guid GetAffectedObjectID() => Guid.Empty;
    }
}
