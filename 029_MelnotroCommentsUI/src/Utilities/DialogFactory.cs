/*
 * Creates and caches the comment UI windows from an Autofac lifetime scope. The comments panel is
 * resolved once and kept. The create-comment dialog and each thread dialog kind get one cached
 * instance, which is resolved again after it reports IsClosed. New dialogs are owned by the main
 * window when its handle is available. The detached and general-task dialogs reuse the panel, so
 * GetCommentsPanel must have run before either of them is created with a focus handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Models;
using Melnotro.Comments.UI.Views;
using Autofac;

namespace Melnotro.Comments.UI.Utilities
{
    class DialogFactory : IDialogFactory
    {
        private readonly ILifetimeScope scope;

        /// <summary>
        /// This is a single instance for the lifetime of the factory; nothing here resets it.
        /// </summary>
        private CommentsPanelView commentsPanel;
        private CommentDialogView createCommentDialog;
        private CommentDialogView threadDetailsDialog;
        private CommentDialogView detachedThreadDetailsDialog;
        private CommentDialogView generalTaskDetailsDialog;

        public DialogFactory(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        public CommentsPanelView GetCommentsPanel(KeyboardFocusChangedEventHandler lostKeyboardFocusHandler)
        {
            if (commentsPanel == null)
            {
                commentsPanel = scope.Resolve<CommentsPanelView>();
                // The handler is attached only when the panel is first created; handlers passed on
                // later calls are ignored.
                commentsPanel.LostKeyboardFocus += lostKeyboardFocusHandler;
            }
            return commentsPanel;
        }

        public CommentDialogView GetCreateCommentDialog()
        {
            if (createCommentDialog == null || createCommentDialog.IsClosed)
            {
                createCommentDialog = scope.Resolve<CreateThreadDialogView>();
                SetMainWindowAsDialogOwner(createCommentDialog);
            }
            return createCommentDialog;
        }

        public CommentDialogView GetThreadDetailsDialog(ThreadDetailsDialogKind dialogKind, KeyboardFocusChangedEventHandler lostKeyboardFocusHandler, Action<CommentDialogView> restorePositionAction)
        {
            // Each kind has its own cache field, so all three kinds can be open at once. An
            // unknown kind throws.
            switch (dialogKind)
            {
            case ThreadDetailsDialogKind.Details:
                if (threadDetailsDialog == null || threadDetailsDialog.IsClosed)
                {
                    threadDetailsDialog = CreateThreadDetailsDialog(dialogKind);
                }
                return threadDetailsDialog;

            case ThreadDetailsDialogKind.DetailsDetached:
                if (detachedThreadDetailsDialog == null || detachedThreadDetailsDialog.IsClosed)
                {
                    detachedThreadDetailsDialog = CreateDetachedThreadDetailsDialog(dialogKind, lostKeyboardFocusHandler, restorePositionAction);
                }
                return detachedThreadDetailsDialog;

            case ThreadDetailsDialogKind.GeneralTask:
                if (generalTaskDetailsDialog == null || generalTaskDetailsDialog.IsClosed)
                {
                    // General-task dialogs are built the same way as detached ones, with focus
                    // handling and position restore.
                    generalTaskDetailsDialog = CreateDetachedThreadDetailsDialog(dialogKind, lostKeyboardFocusHandler, restorePositionAction);
                }
                return generalTaskDetailsDialog;
            }

            throw new ArgumentOutOfRangeException("dialogKind");
        }

        public NotificationSettingsDialogView GetNotificationSettingsDialog()
        {
            // This one is not cached: each call resolves a new view from the scope.
            return scope.Resolve<NotificationSettingsDialogView>();
        }

        public RestoreDetachedCommentsDialogView GetRestoreDetachedCommentsDialog(Contracts.Model.DocumentIdentity oldDocument)
        {
            // NamedParameter passes oldDocument to the constructor parameter of that name.
            return scope.Resolve<RestoreDetachedCommentsDialogView>(new NamedParameter("oldDocument", oldDocument));
        }

        private ThreadDetailsDialogView CreateDetachedThreadDetailsDialog(ThreadDetailsDialogKind threadDialogKind, KeyboardFocusChangedEventHandler lostKeyboardFocusHandler, Action<CommentDialogView> restorePositionAction)
        {
            var dialog = CreateThreadDetailsDialog(threadDialogKind);
            if (lostKeyboardFocusHandler != null)
            {
                // Removing the handler first keeps the panel from holding it twice when several
                // dialogs are created with it. This line uses commentsPanel, which is null until
                // GetCommentsPanel has run.
                commentsPanel.LostKeyboardFocus -= lostKeyboardFocusHandler;
                commentsPanel.LostKeyboardFocus += lostKeyboardFocusHandler;
                dialog.LostKeyboardFocus += lostKeyboardFocusHandler;
            }
            if (restorePositionAction != null)
            {
                var restoreLocationAction = restorePositionAction;

                // Restores the saved position each time the dialog becomes visible again.
                dialog.IsVisibleChanged += (s, e) =>
                {
                    if (s is ThreadDetailsDialogView dlg && (bool)e.NewValue)
                    {
                        restoreLocationAction?.Invoke(dlg);
                    }
                };
                var originalOpacity = dialog.Opacity;
                // The dialog stays transparent until its first render, so it is never seen at its
                // default location. ContentRendered moves it, then restores the opacity that was
                // read before it was set to zero.
                dialog.Opacity = 0;
                dialog.ContentRendered += (s, e) =>
                {
                    if (s is CommentDialogView dlg)
                    {
                        restoreLocationAction?.Invoke(dlg);
                        dlg.Opacity = originalOpacity;
                    }
                };
            }
            return dialog;
        }

        private ThreadDetailsDialogView CreateThreadDetailsDialog(ThreadDetailsDialogKind threadDialogKind)
        {
            // The kind reaches the view's constructor parameter named threadDialogKind.
            var dialog = scope.Resolve<ThreadDetailsDialogView>(new NamedParameter("threadDialogKind", threadDialogKind));
            SetMainWindowAsDialogOwner(dialog);
            return dialog;
        }

        private void SetMainWindowAsDialogOwner(CommentDialogView dialog)
        {
            IntPtr owner = DxpHelper.GetMainWindowHandle();
            if (owner != IntPtr.Zero)
            {
                var helper = new WindowInteropHelper(dialog);
                // EnsureHandle creates the native window without showing it, which setting Owner
                // needs. When there is no main window handle, the dialog is left unowned.
                helper.EnsureHandle();
                helper.Owner = owner;
            }
        }
    }
}
