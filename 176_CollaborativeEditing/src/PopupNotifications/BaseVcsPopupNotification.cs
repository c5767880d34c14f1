using System;
using Melnotro.Controls.Wpf.WindowPlacement;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Notifications;
using PopupNotifications;

namespace CollaborativeEditing.PopupNotifications
{
    /// <summary>
    /// A popup about a document's server revision (outdated, conflict, conflict prevention): its
    /// kind, the revision, and the message each kind writes from the revision.
    /// </summary>
    public abstract class BaseVcsPopupNotification : PopupNotification
    {
        protected BaseVcsPopupNotification(IRevisionInfo revision, Func<Rect> dockingElementRectangleFunc, PopupNotificationType type)
            : base(dockingElementRectangleFunc)
        {
            Revision = revision;
            Type = type;
        }

        public IRevisionInfo Revision { get; }

        public PopupNotificationType Type { get; }

        public override string Message => Revision == null ? string.Empty : GetMessage(Revision);

        /// <summary>By default the author and time of the revision.</summary>
        protected virtual string GetMessage(IRevisionInfo revisionInfo)
        {
            return string.Format(Resources.Resources.ViewModel_ModifiedOnTheServerBy, revisionInfo.UserName);
        }
    }
}
