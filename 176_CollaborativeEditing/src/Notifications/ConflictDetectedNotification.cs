/*
 * Builds the popup raised when a conflict with another revision is detected, passing the revision,
 * a callback that supplies the docking rectangle, and the ConflictDetected type to the base class.
 * One constructor offers a single default compare-and-merge command. The other wraps "use remote"
 * and "keep local" choices in one default drop-down command. The message names the revision's
 * author and time.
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
    public class ConflictDetectedNotification : BaseVcsPopupNotification
    {
        public ConflictDetectedNotification(IRevisionInfo revision, Action compareAction, Func<Rect> dockingElementRectangleFunc)
            : base(revision, dockingElementRectangleFunc, PopupNotificationType.ConflictDetected)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_ConflictDetected;

            // Compare-and-merge is the only command here and the default one, so the popup shows
            // one button.
            Commands = new List<INotificationCommand>
            {
                new SimpleNotificationCommand(compareAction)
                {
                    Header = Resources.Resources.ViewModel_CompareAndMergeShort,
                    IsDefault = true
                }
            };
        }

        public ConflictDetectedNotification(IRevisionInfo revision, Action useRemoteAction, Action keepLocalAction, Func<Rect> dockingElementRectangleFunc)
            : base(revision, dockingElementRectangleFunc, PopupNotificationType.ConflictDetected)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_ConflictDetected;

            // Neither choice is marked default; they are grouped only so they can be wrapped in
            // the drop-down below.
            var commands = new List<SimpleNotificationCommand>
            {
                new SimpleNotificationCommand(useRemoteAction)
                {
                    Header = Resources.Resources.ViewModel_UseRemote
                },
                new SimpleNotificationCommand(keepLocalAction)
                {
                    Header = Resources.Resources.ViewModel_KeepLocal
                }
            };

            // Only the drop-down is a top-level command and the default, so the two resolutions
            // appear as entries under one "resolve conflict" button.
            Commands = new List<INotificationCommand>
            {
                new DropDownNotificationCommand(commands)
                {
                    Header = Resources.Resources.ViewModel_ResolveConflict,
                    IsDefault = true
                }
            };
        }

        protected override string GetMessage(IRevisionInfo revisionInfo)
        {
            // The date is formatted inline as abbreviated month, day without leading zero, and a
            // 12-hour clock with AM/PM marker; it has no year and no seconds.
            return string.Format(Resources.Resources.ViewModel_NewVersionDetected, revisionInfo.UserName, $"{revisionInfo.Date:MMM d, h:mm tt}");
        }
    }
}
