/*
 * UI entry points for comments: creating the comment panel and showing thread, creation, general
 * task, notification settings and restore dialogs. Dialogs opened at a place take integer x and y,
 * while MoveActiveDialog and CloseActiveDialog act on the active dialog.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Comments.Contracts.Model;
using DXP;
using Rt_Comments.Interfaces;

#nullable enable

namespace Melnotro.Comments.Contracts
{
    public interface ICommentUIService
    {
        /// <summary>
        /// NotNull on the return tells nullable analysis that callers need no null check on the
        /// panel.
        /// </summary>
        [return: NotNull]
        ServerPanelForm CreateCommentPanel();

        void ShowCommentDialog(CommentThread commentThread, int x, int y, TPopupHorizontalAlignment horizontalAlignment = default, string? headerText = null, string? headerTooltip = null);

        void ShowDetachedCommentDialog(CommentThread commentThread);

        void ShowCreateThreadDialog(CommentThread commentThread, int x, int y);

        void ShowNotificationSettingsDialog();

        void MoveActiveDialog(int x, int y);

        void CloseActiveDialog();

        void ShowRestoreDetachedCommentsDialog(DocumentIdentity document);

        void SetActiveCommentThreadKeepPopupPos(string managedProjectGuid, CommentThread? thread);

        void ShowGeneralTaskDialog(CommentThread commentThread);
    }
}
