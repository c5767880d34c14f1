/*
 * Builds and shows the plug-in's comments UI through a dialog factory that is resolved lazily. The
 * factory is resolved only on first use through the dialogFactory property, so creating the
 * service creates no dialogs. Every thread dialog goes through Show, which closes any other active
 * dialog, loads the thread, positions the window if a position is given and stores it in
 * activeDialog. MoveActiveDialog, CloseActiveDialog and SetActiveCommentThreadKeepPopupPos then
 * act only on that stored dialog. The notification settings and restore dialogs are shown modally
 * and are never tracked.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Models;
using Melnotro.Comments.UI.Views;
using DXP;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI
{
    /// <summary>
    /// The comments UI the plug-in shows: the panel (its WPF view made when the panel is first shown),
    /// the thread dialogs (one active at a time, placed where the host asks), the notification
    /// settings and restore-detached dialogs, all from the dialog factory.
    /// </summary>
    internal class CommentUIService : ICommentUIService
    {
        private const string PanelCaption = "Comments";
        private readonly Lazy<IDialogFactory> dialogFactoryLazy;
        /// <summary>
        /// The last thread dialog passed to Show. It is moved, reloaded or closed only while it is
        /// a CommentDialogView that is not yet closed.
        /// </summary>
        private IClosable activeDialog;

        public CommentUIService(Lazy<IDialogFactory> dialogFactory)
        {
            dialogFactoryLazy = dialogFactory;
        }

        /// <summary>
        /// The factory is resolved on first access; later accesses reuse the same instance.
        /// </summary>
        private IDialogFactory dialogFactory => dialogFactoryLazy.Value;

        public ServerPanelForm CreateCommentPanel()
        {
            var form = new ServerPanelForm { Text = PanelCaption };
            // The WPF view is built on first show rather than at creation, and only once: later
            // visibility changes find a control already in place and add nothing.
            form.VisibleChanged += (sender, e) =>
            {
                if (form.Visible && form.Controls.Count == 0)
                    form.Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = dialogFactory.GetCommentsPanel(null) });
            };
            return form;
        }

        public void ShowCommentDialog(CommentThread commentThread, int x, int y, TPopupHorizontalAlignment horizontalAlignment = default, string headerText = null, string headerTooltip = null)
        {
            // Details dialog, placed at x and y, with the given header text and tooltip passed to
            // the thread load.
            Show(dialogFactory.GetThreadDetailsDialog(ThreadDetailsDialogKind.Details, null, null), commentThread, x, y, headerText, headerTooltip);
        }

        public void ShowDetachedCommentDialog(CommentThread commentThread)
        {
            // No position is passed here, so Show leaves the window wherever it already is.
            Show(dialogFactory.GetThreadDetailsDialog(ThreadDetailsDialogKind.DetailsDetached, null, null), commentThread, null, null);
        }

        public void ShowGeneralTaskDialog(CommentThread commentThread)
        {
            Show(dialogFactory.GetThreadDetailsDialog(ThreadDetailsDialogKind.GeneralTask, null, null), commentThread, null, null);
        }

        public void ShowCreateThreadDialog(CommentThread commentThread, int x, int y)
        {
            Show(dialogFactory.GetCreateCommentDialog(), commentThread, x, y, null, null);
        }

        public void ShowNotificationSettingsDialog()
        {
            // ShowDialog blocks until the dialog closes. These modal dialogs are not stored as
            // activeDialog, so CloseActiveDialog never touches them.
            dialogFactory.GetNotificationSettingsDialog().ShowDialog();
        }

        public void ShowRestoreDetachedCommentsDialog(DocumentIdentity document)
        {
            dialogFactory.GetRestoreDetachedCommentsDialog(document).ShowDialog();
        }

        public void MoveActiveDialog(int x, int y)
        {
            // Does nothing when there is no active dialog, when it is not a CommentDialogView, or
            // when it is already closed.
            if (activeDialog is not CommentDialogView dialog || dialog.IsClosed)
                return;
            dialog.Left = x;
            dialog.Top = y;
        }

        public void CloseActiveDialog()
        {
            if (activeDialog is CommentDialogView dialog && !dialog.IsClosed)
                activeDialog.Close();
            // Cleared even when nothing needed closing, so later calls do not act on a stale
            // dialog.
            activeDialog = null;
        }

        /// <summary>The active dialog shows the thread where it is; without a thread it closes.</summary>
        public void SetActiveCommentThreadKeepPopupPos(string managedProjectGuid, CommentThread thread)
        {
            if (thread == null)
            {
                CloseActiveDialog();
                return;
            }

            // Only the thread content changes; the dialog's Left and Top stay as they were.
            if (activeDialog is CommentDialogView dialog && !dialog.IsClosed)
                dialog.ViewModel.LoadThread(thread);
        }

        private void Show(CommentDialogView dialog, CommentThread thread, int? x, int? y, string headerText = null, string headerTooltip = null)
        {
            // If the factory hands back the dialog that is already active, that dialog stays open
            // and is only reloaded. Any other active dialog is closed first, so at most one thread
            // dialog is tracked at a time.
            if (activeDialog != dialog)
                CloseActiveDialog();
            dialog.ViewModel.LoadThread(thread, headerText, headerTooltip);
            // The window moves only when both coordinates are given; if either is missing, its
            // current position is kept.
            if (x.HasValue && y.HasValue)
            {
                dialog.Left = x.Value;
                dialog.Top = y.Value;
            }
            activeDialog = dialog;
            // Shown only after the thread is loaded and the window placed, so it opens with its
            // content at its final position.
            dialog.Show();
        }
    }
}
