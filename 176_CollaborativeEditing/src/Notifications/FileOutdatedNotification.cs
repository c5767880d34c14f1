/*
 * Builds the popup shown when a newer revision exists than the one being edited, using the
 * Outdated type and a fixed "document out of date" title with no arrow. With a compare action,
 * compare is listed first and updating from the server is the default. Without one, update is the
 * only command. GetMessage is not overridden, so the message text is whatever the base class
 * produces for the latest revision.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.WindowPlacement;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.PopupNotifications;
using CollaborativeEditing.Resources;
using PopupNotifications;

namespace CollaborativeEditing.Notifications
{
    public class FileOutdatedNotification : BaseVcsPopupNotification
    {
        public FileOutdatedNotification(IRevisionInfo latestRevision, Action compareAction, Action updateAction, Func<Rect> dockingElementRectangleFunc)
            : base(latestRevision, dockingElementRectangleFunc, PopupNotificationType.Outdated)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_DocumentOutOfDate;

            // Compare is listed first, but update from the server is the default action.
            Commands = new List<INotificationCommand>
            {
                new SimpleNotificationCommand(compareAction)
                {
                    Header = Resources.Resources.ViewModel_Compare
                },
                new SimpleNotificationCommand(updateAction)
                {
                    Header = Resources.Resources.ViewModel_UpdateFromServer,
                    IsDefault = true
                }
            };
        }

        public FileOutdatedNotification(IRevisionInfo latestRevision, Action updateAction, Func<Rect> dockingElementRectangleFunc)
            : base(latestRevision, dockingElementRectangleFunc, PopupNotificationType.Outdated)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_DocumentOutOfDate;

            // This is the same update command as in the two-action constructor, offered alone when
            // no compare action exists.
            Commands = new List<INotificationCommand>
            {
                new SimpleNotificationCommand(updateAction)
                {
                    Header = Resources.Resources.ViewModel_UpdateFromServer,
                    IsDefault = true
                }
            };
        }
    }
}
