/*
 * Builds the ConflictPrevention popup for a revision that the message says was changed both
 * locally and on the server, hiding the arrow and setting a fixed title. When a compare-and-merge
 * action is supplied, revert is offered alongside it and compare-and-merge is the default. Without
 * one, revert is the only command and the default, under a different header. The revision's date
 * reaches the message through the ToUnbreakableString helper.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.WindowPlacement;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.PopupNotifications;
using CollaborativeEditing.Resources;
using PopupNotifications;

namespace CollaborativeEditing.Notifications
{
    public class ConflictPreventionNotification : BaseVcsPopupNotification
    {
        public ConflictPreventionNotification(IRevisionInfo revision, Action revertAction, Action compareAndMergeAction, Func<Rect> dockingElementRectangleFunc)
            : base(revision, dockingElementRectangleFunc, PopupNotificationType.ConflictPrevention)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_ConflictPrevention;

            // Revert comes first but is not the default; compare-and-merge is the default action.
            Commands = new List<INotificationCommand>
            {
                new SimpleNotificationCommand(revertAction)
                {
                    Header = Resources.Resources.ViewModel_RevertChanges
                },
                new SimpleNotificationCommand(compareAndMergeAction)
                {
                    Header = Resources.Resources.ViewModel_CompareAndMergeShort,
                    IsDefault = true
                }
            };
        }

        public ConflictPreventionNotification(IRevisionInfo revision, Action revertAction, Func<Rect> dockingElementRectangleFunc)
            : base(revision, dockingElementRectangleFunc, PopupNotificationType.ConflictPrevention)
        {
            ShowArrow = false;

            Title = Resources.Resources.ViewModel_ConflictPrevention;

            Commands = new List<INotificationCommand>
            {
                new SimpleNotificationCommand(revertAction)
                {
                    // When revert stands alone, it uses the RevertLocalChanges header instead of
                    // the RevertChanges header used in the two-command case.
                    Header = Resources.Resources.ViewModel_RevertLocalChanges,
                    IsDefault = true
                }
            };
        }

        protected override string GetMessage(IRevisionInfo revisionInfo)
        {
            // Unlike ConflictDetectedNotification, the date here is rendered by
            // ToUnbreakableString rather than by a format string in this class.
            return string.Format(Resources.Resources.ViewModel_ModifiedLocallyAndOnServer, revisionInfo.UserName, revisionInfo.Date.ToUnbreakableString());
        }
    }
}
