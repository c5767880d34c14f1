/*
 * Declares a factory that builds the comments panel and the dialog views used for creating
 * comments, showing thread details, editing notification settings and restoring detached comments
 * for a former document.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Models;
using Melnotro.Comments.UI.Views;
using Rt_Comments.Interfaces;
using System;
using System.Windows.Forms;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Interfaces
{
    public interface IDialogFactory
    {
        public CommentsPanelView GetCommentsPanel(KeyboardFocusChangedEventHandler lostKeyboardFocusHandler);

        public CommentDialogView GetCreateCommentDialog();

        /// <summary>
        /// The caller supplies the dialog variant, a keyboard focus loss handler, and an Action
        /// taking a CommentDialogView for restoring its position.
        /// </summary>
        public CommentDialogView GetThreadDetailsDialog(
            ThreadDetailsDialogKind dialogKind,
            KeyboardFocusChangedEventHandler lostKeyboardFocusHandler,
            Action<CommentDialogView> restorePositionAction);

        public NotificationSettingsDialogView GetNotificationSettingsDialog();
        
        public RestoreDetachedCommentsDialogView GetRestoreDetachedCommentsDialog(DocumentIdentity oldDocument);
    }
}
