/*
 * Backs a dialog that shows one comment thread, with its replies, assignee, task fields and
 * requirement links. LoadThread binds the dialog to the provider for the thread's entity,
 * subscribes to that provider's ThreadChanged event, builds the thread view model through the
 * container and loads task priority and status options in the background. Every write command
 * sends its change either to the task provider or to the comment provider, chosen per call by
 * CommentThreadTaskGuard. Provider updates come back through ThreadChanged and refresh or close
 * the dialog. Closing the view unsubscribes and resets the shared mention, assignee and attachment
 * managers so that the next LoadThread starts clean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;

using static Melnotro.Comments.Helpers.CommonHelper;
using static Melnotro.Comments.Helpers.DxpHelper;
using static Melnotro.Comments.Helpers.EdpHelper;

using Autofac;

using static System.Windows.Application;
using static System.Windows.Threading.Dispatcher;

using CommentThreadViewModel = Melnotro.Comments.UI.Models.CommentThreadViewModel;
using System.Windows.Controls;

using SysEnv = System.Environment;
using Window = System.Windows.Window;
using ContextMenu = Melnotro.Controls.Wpf.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using System.Collections.Concurrent;
using Melnotro.Comments.UI.Models;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Holds the state of one open thread dialog: the comment provider it is bound to, the task
    /// provider picked from the thread's task binding, and the thread view model the view binds to.
    /// </summary>
    public class ThreadDetailsDialogViewModel : CommentThreadDialogViewModel
    {
        /// <summary>
        /// Used only in LoadThread, to resolve CommentThreadViewModel with named constructor
        /// arguments.
        /// </summary>
        private readonly IComponentContext container;
        private readonly ICommentUIService commentUIService;

        private bool showCommentsGroupped;
        /// <summary>
        /// Reassigned by LoadThread and ShowThread. The ThreadChanged handler is attached to
        /// whatever provider is held here, so it must be unsubscribed before this field changes.
        /// </summary>
        private IProjectCommentServiceInternal projectCommentProvider;
        /// <summary>
        /// Null when the provider has no task provider for the thread's binding source. Null turns
        /// off the task write path, ShowConvertToTask and the task metadata load.
        /// </summary>
        private IProjectTasksProvider projectTaskProvider;
        private CommentThreadViewModel selectedThread;

        private bool isBusyProcessing;
        /// <summary>
        /// Set once per LoadThread and used by IsFreehandDrawingSupported.
        /// </summary>
        private bool documentSupportsFreehandDrawing;

        private bool isBusyUpdateMetainfo;

        /// <summary>
        /// Filled by UpdateProjectTasksMetaInfo. Each item carries its allowed value as DataContext
        /// and as command parameter.
        /// </summary>
        public ObservableCollectionEx<MenuItem> CommentTaskPriorityMenuItems { get; } = new ObservableCollectionEx<MenuItem>();
        public ObservableCollectionEx<MenuItem> CommentTaskStatusMenuItems { get; } = new ObservableCollectionEx<MenuItem>();

        public ThreadDetailsDialogViewModel(
            IComponentContext container,
            IUserConnectionsProvider connectionsProvider,
            ICommentServiceInternal commentServiceInternal,
            ICommentDocumentService commentDocumentService,
            IUserManagerService userManagerService,
            ICommentUIService commentUIService,
            MemberMentionManagerViewModel memberMentionManager,
            AssignMemberManagerViewModel assignMemberManager,
            AttachmentManagerViewModel commentAttachmentManager
        ) : base(connectionsProvider, commentServiceInternal, commentDocumentService, userManagerService, memberMentionManager, assignMemberManager, commentAttachmentManager)
        {
            this.container = container;
            this.commentUIService = commentUIService;

            // Only a starting value; LoadThread replaces it with the provider for the loaded
            // thread's entity.
            projectCommentProvider = CommentServiceInternal.CurrentProvider;

            OpenTaskCommand = new SimpleCommand(OpenTask, CanOpenTask);
            // The null check keeps a menu item without an allowed value from running the update.
            SetTaskPriorityCommand = new AsyncCommand<AllowedValueModel>(SetTaskPriorityAsync, item => item != null);
            SetTaskStatusCommand = new AsyncCommand<AllowedValueModel>(SetTaskStatusAsync, item => item != null);

            OpenCommentsPanelCommand = new SimpleCommand(OpenCommentsPanel);
            ActivateWorkspaceCommand = new SimpleCommand(ActivateWorkspace);
            MakeAvailableOnlineCommand = new SimpleCommand(MakeAvailableOnline);
            NextThreadCommand = new SimpleCommand(ShowNextThread);
            PrevThreadCommand = new SimpleCommand(ShowPrevThread);
            AddReplyCommentCommand = new AsyncCommand(AddReplyComment, CanReply);
            UpdateCommentCommand = new AsyncCommand(UpdateComment);
            CancelEditCommentCommand = new SimpleCommand(CancelEditComment);
            EditCommentCommand = new RelayCommand<CommentViewModel>(EditComment, EditCommentCanExecute);
            DeleteCommentCommand = new AsyncCommand<CommentViewModel>(DeleteComment, DeleteCommentCanExecute, parallelExecuting: true);
            ConvertToTaskCommand = new AsyncCommand<ContextMenu>(ConvertToTask, i => true, parallelExecuting: true);
            // A null provider or null project info makes the comparison with false fail, so the
            // link can only be copied for a project known to be online.
            CopyThreadLinkCommand = new SimpleCommand(GetThreadLink, () => projectCommentProvider?.ProjectInfo?.IsOffline == false);
            SetThreadStatusCommand = new AsyncCommand(SetThreadStatus);
            LoadScreenshotCommand = new SimpleCommand(DoLoadScreenshot);
            DrawCommand = new SimpleCommand(OnDraw);

            // Only switches to the expanded view; UpdateCommentsView can switch back to grouped
            // after the next reply, deletion or update.
            ExpandCommentsCommand = new SimpleCommand(() => { ShowCommentsGroupped = false; });
        }

        /// <summary>
        /// Mentioning a user while typing a reply makes that user the pending assignee;
        /// AddReplyComment applies it through UpdateThreadAssigneeAsync before posting.
        /// </summary>
        protected override void MemberMentionManager_UserMentionAdded(object sender, UserMentionAddedEventArgs e)
        {
            AssignMemberManager.PendingAssignee = e.MentionedMember;
        }

        /// <summary>
        /// Closes the menu, assigns the thread to the logged-in project user and saves only the
        /// assignee field. The model from GetData is changed in place before the save is awaited.
        /// </summary>
        private async Task ConvertToTask(ContextMenu parentMenu)
        {
            if (parentMenu != null)
            {
                parentMenu.IsOpen = false;
            }
            var thread = SelectedThread.GetData();
            thread.AssigneeUserInfo = new UserProfileInfo { UserID = projectCommentProvider.GetLoggedInProjectUserId() };

            try
            {
                IsBusyProcessing = true;
                await projectCommentProvider.UpdateCommentThreadAsync(thread, "ThreadAssignee");
            }
            finally
            {
                IsBusyProcessing = false;
            }
        }

        private void ActivateWorkspace()
        {
            // The current dialog is closed before the other dialog is shown.
            CloseDialog();
            DxpHelper.ShowCreateWorkspaceDialog();
        }

        private void MakeAvailableOnline()
        {
            CloseDialog();
            DxpHelper.ShowMakeAvailableOnlineDialog();
        }

        private void OpenCommentsPanel()
        {
            DxpHelper.ShowCommentsPanelIfHidden();
        }

        /// <summary>
        /// Base.SetView must run first because it sets DialogView, which is then given the Closing
        /// handler that does all cleanup.
        /// </summary>
        public override void SetView(IClosable dialogView)
        {
            base.SetView(dialogView);
            DialogView.Closing += DialogView_Closing;
        }

        public void OnUpdateTimerElapsed()
        {
            SelectedThread?.OnUpdateTimerElapsed();
        }

        /// <summary>
        /// Detaches from the provider, resets the shared managers and removes any task provider
        /// from them, clears both busy flags and lets the document service release a temporary
        /// thread by its ID.
        /// </summary>
        private void DialogView_Closing(object sender, CancelEventArgs e)
        {
            UnSubscribeFromProviderEvents();

            MemberMentionManager.Reset();
            MemberMentionManager.SetTaskProvider(null);
            AssignMemberManager.Reset();
            AssignMemberManager.SetTaskProvider(null);
            CommentAttachmentManager.Reset();
            IsBusyProcessing = false;
            IsBusyUpdateRequirementInfo = false;
            CommentDocumentService.ReleaseTemporaryThreadIfNeeded(SelectedThreadID);
        }

        protected override void MemberMentionManager_RawTextChanged(object sender, EventArgs e)
        {
            CheckCanReply();
        }
        protected override void CommentAttachmentManager_OnAttachmentStatusChanged(object sender, EventArgs e)
        {
            CheckCanReply();
        }

        /// <summary>
        /// Pending assignments are skipped here because AddReplyComment applies them with the next
        /// reply. A completed assignment is saved at once on a thread-pool task, with the busy flag
        /// wrapped around the save.
        /// </summary>
        protected override void AssignMemberManager_AssignCompleted(object sender, AssignCompletedEventArgs e)
        {
            if (e.IsPending)
            {
                return;
            }

            Task.Run(async () =>
            {
                try
                {
                    // A cleared assignee gives a null ID, and that null is sent as the new
                    // assignee.
                    var memberID = AssignMemberManager.Assignee?.MemberID;
                    CurrentDispatcher.Invoke(() => IsBusyProcessing = true);

                    if (CommentThreadTaskGuard())
                    {
                        await projectTaskProvider.UpdateTaskField(SelectedThread.TaskId, "TaskAssignee", PropertyModel.CreateUser(memberID));
                    }
                    else
                    {
                        SelectedThread.GetData().AssigneeUserInfo = new UserProfileInfo { UserID = memberID };
                        await projectCommentProvider.UpdateCommentThreadAsync(SelectedThread.GetData(), "ThreadAssignee");
                    }
                }
                finally
                {
                    CurrentDispatcher.Invoke(() => IsBusyProcessing = false);
                }
            });
        }

        /// <summary>
        /// The routing rule used by every write: task provider when the thread is a task and one is
        /// available, comment provider otherwise.
        /// </summary>
        private bool CommentThreadTaskGuard()
        {
            return SelectedThread.IsTaskAvailable && projectTaskProvider != null;
        }

        /// <summary>
        /// Makes the reply button re-read CanReply after the text or an attachment changes.
        /// </summary>
        private void CheckCanReply()
        {
            ((AsyncCommand<object>)AddReplyCommentCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns false while any attachment is still not ready. Otherwise it needs at least one
        /// attachment or non-empty text. For example, no attachments and empty text gives false,
        /// while one ready attachment and empty text gives true.
        /// </summary>
        private bool CanReply()
        {
            if (CommentAttachmentManager.AttachmentsSource.Any(attachment => !attachment.IsReady))
            {
                return false;
            }

            return CommentAttachmentManager.AttachmentsSource.Any() || !string.IsNullOrEmpty(MemberMentionManager?.RawText);
        }

        public override string SelectedThreadID => SelectedThread?.ThreadID.Value;
        /// <summary>
        /// Does nothing unless the thread is locked by an active dialog. The ID is read before
        /// BeginInvoke so that the queued release uses the thread that was selected at call time.
        /// </summary>
        public override void ReleaseCommentThread(Dispatcher dispatcher)
        {
            if (SelectedThread?.GetData().IsLockedByActiveDialog != true)
            {
                return;
            }

            var threadId = SelectedThreadID;

            dispatcher.BeginInvoke(new Action(() => projectCommentProvider.OnReleaseCommentThreadActiveDialogLock(threadId)));

            base.ReleaseCommentThread(dispatcher);
        }

        public bool ShowCommentsGroupped
        {
            get => showCommentsGroupped;
            set => Set(ref showCommentsGroupped, value);
        }
        /// <summary>
        /// The "== false" comparison makes this false when no thread is selected.
        /// ShowGeneralTaskRequirements below is its counterpart for general tasks.
        /// </summary>
        public bool ShowCommentRequirements
        {
            get => ConnectionsProvider.IsRequirementsOptionEnabled
               && SelectedThread?.IsGeneralTask == false
               && SelectedThread?.RequirementsItemBinding != null;
        }
        public bool ShowGeneralTaskRequirements
        {
            get => ConnectionsProvider.IsRequirementsOptionEnabled
               && (SelectedThread?.IsGeneralTask ?? false)
               && SelectedThread?.RequirementsItemBinding != null;
        }
        /// <summary>
        /// Also true when there is no thread or no task binding, because a null source is not equal
        /// to LwTask.
        /// </summary>
        public bool ShowEditComment => SelectedThread?.TaskBinding?.Source != TaskProvider.LwTask;
        /// <summary>
        /// Conversion is offered only for a thread that is not yet a task, has no requirement link
        /// and has a task provider behind it.
        /// </summary>
        public bool ShowConvertToTask => projectTaskProvider != null && SelectedThread.RequirementsItemBinding == null && !SelectedThread.IsTaskAvailable;
        /// <summary>
        /// A null provider makes this false, as in CanOpenTask.
        /// </summary>
        public bool ShowCopyLink => projectCommentProvider?.ProjectInfo.IsReuseBlock == false;

        public bool CanOpenTask()
        {
            return projectCommentProvider?.ProjectInfo.IsReuseBlock == false;
        }

        /// <summary>
        /// The task provider's limit wins when there is one; otherwise the base limit applies.
        /// </summary>
        public override int MaxCommentLength => projectTaskProvider?.MaxCommentLength ?? base.MaxCommentLength;

        /// <summary>
        /// Posts a reply in this order: validate, confirm invitations, apply any assignee change,
        /// append inserted images, post to the routed provider, then reset the editors.
        /// </summary>
        private async Task AddReplyComment()
        {
            if (!ValidateContent(MemberMentionManager.GetContent()))
            {
                return;
            }

            // Only user mentions can need an invitation; other trustee types are never offered
            // one.
            var invitableMentions = MemberMentionManager.GetAddedMentions().Where(m => m.MentionType == TrusteeType.User);

            try
            {
                IsBusyProcessing = true;

                if (invitableMentions.Any())
                {
                    // If the invitation is declined, the reply is not posted. The return skips
                    // UpdateCommentsView, but the finally still clears the busy flag.
                    if (!await MemberMentionManager.CheckInviteUsersAsync(invitableMentions, (Window)DialogView))
                    {
                        return;
                    }
                }

                // The assignee is written before the comment, so a reply that then fails can still
                // leave the new assignee saved.
                await UpdateThreadAssigneeAsync(AssignMemberManager.PendingAssignee?.MemberID);

                var content = MemberMentionManager.GetContent();
                var insertedImagesIDs = CommentAttachmentManager.GetInsertedImagesIDs();
                // Inserted images are added to the content as image blocks and the addition is
                // tracked as a reply.
                if (insertedImagesIDs != null && insertedImagesIDs.Length != 0)
                {
                    content.Add(insertedImagesIDs.Select(ContentBlockModel.CreateImage));
                    TrackAddCommentImages(projectCommentProvider, SelectedThread.GetData(), "Reply");
                }

                if (CommentThreadTaskGuard())
                {
                    await projectTaskProvider.AddTaskComment(SelectedThread.TaskId, content);
                }
                else
                {
                    await projectCommentProvider.CreateCommentAsync(SelectedThread.ThreadID.Value, content);
                }

                // Reset happens only after a successful post. After an error handled by
                // HandleServerError, the typed text and attachments stay for another try; errors
                // it does not handle propagate.
                MemberMentionManager.Reset();
                AssignMemberManager.Reset();
                CommentAttachmentManager.Reset();
            }
            catch (Exception ex) when (Utils.HandleServerError(ex))
            {
            }
            finally
            {
                IsBusyProcessing = false;
            }

            // Runs after a successful post and after a handled server error.
            UpdateCommentsView();
        }
        /// <summary>
        /// Writes only when the manager reports a change and the old assignee is empty or differs
        /// from the new one by SameText. A null new ID falls back to the logged-in project user, so
        /// a change with no chosen member assigns the thread to the current user.
        /// </summary>
        private async Task UpdateThreadAssigneeAsync(string newAssigneeId)
        {
            var thread = SelectedThread.GetData();
            var oldAssigneeId = thread.AssignedTo;

            if (AssignMemberManager.IsAssigneeChanged)
            {
                if (string.IsNullOrEmpty(oldAssigneeId) || !CommonHelper.SameText(oldAssigneeId, newAssigneeId))
                {
                    var assigneeId = newAssigneeId ?? projectCommentProvider.GetLoggedInProjectUserId();
                    thread.AssigneeUserInfo = new UserProfileInfo { UserID = assigneeId };

                    if (CommentThreadTaskGuard())
                    {
                        await projectTaskProvider.UpdateTaskField(SelectedThread.TaskId, "TaskAssignee", PropertyModel.CreateUser(assigneeId));
                    }
                    else
                    {
                        await projectCommentProvider.UpdateCommentThreadAsync(thread, "ThreadAssignee");
                    }
                };
            }
        }

        private void EditComment(CommentViewModel comment)
        {
            SelectedThread.EditingComment = comment;
        }

        /// <summary>
        /// Only the author may edit, and only while the thread is neither resolved nor detached.
        /// </summary>
        private bool EditCommentCanExecute(CommentViewModel comment)
        {
            return comment != null
                && !SelectedThread.IsResolved
                && !SelectedThread.IsDetached
                && IsCurrentUser(comment.GetData()?.CreatedBy);
        }

        private void OnDraw()
        {
            CommentDocumentService.DoAddFreehand(SelectedThread.GetData());
        }

        /// <summary>
        /// An empty edit returns and leaves edit mode open. Unchanged text skips the server but
        /// still leaves edit mode. Changed text is saved through the routed provider.
        /// </summary>
        private async Task UpdateComment()
        {
            var editedComment = SelectedThread.EditingComment;
            if (string.IsNullOrEmpty(editedComment.EditedCommentText))
            {
                return;
            }

            if (!ValidateCommentText(editedComment.EditedCommentText))
            {
                return;
            }

            if (!string.Equals(editedComment.CommentText, editedComment.EditedCommentText))
            {
                var mentionOperations = editedComment.GetMentionsChanges();
                try
                {
                    IsBusyProcessing = true;

                    // Only newly added user mentions can prompt an invitation; removed mentions
                    // need none.
                    var invitableMentions = mentionOperations.Where(m => m.MentionType == TrusteeType.User && m.OperationType == "add");
                    if (invitableMentions.Any())
                    {
                        // A declined invitation returns before the model is touched, and the
                        // comment stays in edit mode.
                        if (!await editedComment.MemberMentionManager.CheckInviteUsersAsync(invitableMentions, (Window)DialogView))
                        {
                            return;
                        }
                    }

                    // The edited text is copied into the model before the save, so the model holds
                    // it even if the server call then fails.
                    editedComment.SetEditedDataToModel();

                    if (CommentThreadTaskGuard())
                    {
                        // In task mode a comment without an Id is saved as the task's Name field
                        // instead of as a task comment.
                        if (!editedComment.Id.HasValue)
                        {
                            await projectTaskProvider.UpdateTaskField(SelectedThread.TaskId, "Name", PropertyModel.CreateText(editedComment.CommentText));
                        }
                        else
                        {
                            await projectTaskProvider.UpdateTaskComment(SelectedThread.TaskId, editedComment.Id, editedComment.GetData().Content);
                        }
                    }
                    else
                    {
                        await projectCommentProvider.UpdateCommentAsync(editedComment.GetData(), mentionOperations);
                    }
                }
                catch (Exception ex) when (Utils.HandleServerError(ex))
                {
                }
                finally
                {
                    IsBusyProcessing = false;
                }
            }
            // Reached after a save, after a handled server error, or when the text did not change.
            SelectedThread.EditingComment = null;
            MemberMentionManager.Reset();
        }

        private void CancelEditComment()
        {
            SelectedThread.EditingComment = null;
        }

        /// <summary>
        /// The first comment is found by matching its CreatedAt against the first entry, and
        /// deleting it also removes every reply, so the prompt says so.
        /// </summary>
        private async Task DeleteComment(CommentViewModel comment)
        {
            string message = "Are you sure you want to delete this comment?";
            var isFirstComment = SelectedThread.Comments.FirstOrDefault().GetData().CreatedAt == comment.GetData().CreatedAt;
            if (isFirstComment)
            {
                message += SysEnv.NewLine + "This will delete all of its replies as well.";
            }

            var parentWindow = DialogView as Window;
            if (Melnotro.Controls.Wpf.Dialogs.MessageBox.Show("Delete Comment", message, MessageBoxImage.Warning, parentWindow, DialogButtons.OK, DialogButtons.Cancel) == DialogResult.OK)
            {
                try
                {
                    IsBusyProcessing = true;
                    // Deleting the only comment or the first one removes the whole thread or
                    // general task. Otherwise one comment is removed; for example, the second of
                    // three goes through DeleteCommentAsync and the view is then regrouped.
                    if (SelectedThread.Comments.Count == 1 || isFirstComment)
                    {
                        if (CommentThreadTaskGuard())
                        {
                            await projectTaskProvider.DeleteGeneralTask(SelectedThread.TaskId);
                        }
                        else
                        {
                            await projectCommentProvider.DeleteCommentThreadAsync(SelectedThread.GetData().Id);
                        }
                    }
                    else
                    {
                        if (CommentThreadTaskGuard())
                        {
                            await projectTaskProvider.DeleteTaskComment(SelectedThread.TaskId, comment.Id);
                        }
                        else
                        {
                            await projectCommentProvider.DeleteCommentAsync(comment.GetData());
                        }
                        UpdateCommentsView();
                    }
                }
                finally
                {
                    IsBusyProcessing = false;
                }
            }
        }

        /// <summary>
        /// Vault admins may delete any comment; other users only their own.
        /// </summary>
        private bool DeleteCommentCanExecute(CommentViewModel comment)
        {
            return comment != null
                && (IsVaultAdminUser || IsCurrentUser(comment.GetData()?.CreatedBy));
        }

        private void GetThreadLink()
        {
            var link = projectCommentProvider.GetCommentThreadLink(SelectedThreadID);
            // A null or empty link leaves the clipboard unchanged.
            if (!string.IsNullOrEmpty(link))
            {
                Clipboard.SetDataObject(link);
            }
        }

        /// <summary>
        /// Leaves edit mode and flips the resolved flag on the model in place. When the thread
        /// becomes resolved and the filter shows only unresolved threads, the dialog is closed
        /// before the save is awaited.
        /// </summary>
        private async Task SetThreadStatus()
        {
            SelectedThread.EditingComment = null;
            var thread = SelectedThread.GetData();
            thread.IsResolved = !thread.IsResolved;

            if (thread.IsResolved)
            {
                HandleResolvedThreadStatus();
            }

            try
            {
                IsBusyProcessing = true;
                await projectCommentProvider.UpdateCommentThreadAsync(thread, "Status");
            }
            finally
            {
                IsBusyProcessing = false;
            }
        }
        private void DoLoadScreenshot()
        {
            SelectedThread?.DoLoadScreenshot();
        }
        private void ShowPrevThread()
        {
            ShowThread(LookupDirection.Backward);
        }
        private void ShowNextThread()
        {
            ShowThread(LookupDirection.Forward);
        }

        /// <summary>
        /// Async void, so callers do not wait and exceptions are not returned to them. It re-reads
        /// the current provider, moves the ThreadChanged subscription to it and loads its threads.
        /// With Comments 2.0 support, new threads are dropped and the rest are sorted by Number as
        /// an integer ascending; otherwise threads are sorted newest first by CreatedAt.
        /// </summary>
        private async void ShowThread(LookupDirection direction)
        {
            UnSubscribeFromProviderEvents();

            projectCommentProvider = CommentServiceInternal.CurrentProvider;
            if (projectCommentProvider == null)
            {
                return;
            }

            SubscribeOnProviderEvents();

            var cmmThreadList = await projectCommentProvider.GetCommentThreadsAsync();

            var sortedThreads = IsComments20Supported
                ? cmmThreadList?.Where(t => !t.IsNew)?.OrderBy(t => Convert.ToInt32(t.Number))?.ToList()
                : cmmThreadList?.OrderByDescending(t => t.CreatedAt)?.ToList();

            // Moves only when some other thread exists; a list holding just the selected thread
            // does nothing.
            if (sortedThreads.Any(t => !CommonHelper.SameText(t.Guid, SelectedThreadID)))
            {
                // Navigation wraps around. With three threads and the selection at index 2,
                // Forward gives index 3, which is not below 3, so the first thread is shown.
                // Backward from index 0 shows the last. If the selection is missing, FindIndex
                // gives -1, so Forward shows the first thread and Backward the last.
                int threadIndex = sortedThreads.FindIndex(t => CommonHelper.SameText(t.Guid, SelectedThreadID));
                CommentThread commentThreadToShow = null;
                switch (direction)
                {
                    case LookupDirection.Forward:
                        commentThreadToShow = ++threadIndex < sortedThreads.Count ? sortedThreads[threadIndex] : sortedThreads.First();
                        break;
                    case LookupDirection.Backward:
                        commentThreadToShow = --threadIndex < 0 ? sortedThreads.Last() : sortedThreads[threadIndex];
                        break;
                }
                if (commentThreadToShow != null)
                {
                    // The chosen thread goes to the UI service, keyed by the current project's
                    // GUID. SelectedThread is not changed here.
                    commentUIService.SetActiveCommentThreadKeepPopupPos(CommentServiceInternal.CurrentProject.ManagedProjectGUID, commentThreadToShow);
                }
            }
        }

        /// <summary>
        /// A removal of the selected thread closes the dialog. An update of it refreshes the view
        /// model in place. Other actions and other threads are ignored.
        /// </summary>
        private void ProjectCommentProvider_ThreadChanged(object sender, NotifyThreadChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyThreadChangedAction.Remove:
                    if (args.OldThreads?.FirstOrDefault(t => SelectedThread.IsThread(t)) != null)
                    {
                        CloseDialog();
                        return;
                    }
                    break;

                case NotifyThreadChangedAction.Update:
                    var selectedThreadNew = args.NewThreads.FirstOrDefault(t => SelectedThread.IsThread(t));
                    if (selectedThreadNew != null)
                    {
                        var settings = projectCommentProvider?.CommentsUserSettings;
                        // A thread that has just become resolved closes the dialog when the user's
                        // filter shows only unresolved threads.
                        if (selectedThreadNew.IsResolved && settings != null && settings.IsFilterEnabled && settings.UnresolvedOnly)
                        {
                            commentUIService.CloseActiveDialog();
                            return;
                        }

                        // An update that has no design review name keeps the name and URL already
                        // shown.
                        if (selectedThreadNew.DesignReviewBinding != null && !CommonHelper.Defined(selectedThreadNew.DesignReviewBinding.DesignReviewName))
                        {
                            selectedThreadNew.DesignReviewBinding.DesignReviewName = SelectedThread.DesignReviewBinding?.DesignReviewName;
                            selectedThreadNew.DesignReviewBinding.DesignReviewUrl = SelectedThread.DesignReviewBinding?.DesignReviewUrl;
                        }

                        // Recomputed on every update: a thread that is not a general task is
                        // detached when its document can no longer be found.
                        SelectedThread.IsDetached = !selectedThreadNew.IsGeneralTask && FindDocument(selectedThreadNew.EntityId.Value, selectedThreadNew.Document) == null;
                        SelectedThread.Update(selectedThreadNew);
                        SelectedThread.LoadMentions(false);
                        SelectedThread.LoadAttachments();
                        AssignMemberManager.LoadAssignee(SelectedThread.GetData().AssigneeUserInfo, noNotification: true);
                        UpdateCommentsView();
                        // These values derive from SelectedThread's contents, which changed in
                        // place, so the notifications have to be raised by hand.
                        RaisePropertyChanged(nameof(ShowCommentRequirements));
                        RaisePropertyChanged(nameof(ShowGeneralTaskRequirements));
                    }
                    break;
            }
        }

        public ICommand NextThreadCommand { get; }
        public ICommand PrevThreadCommand { get; }
        public ICommand AddReplyCommentCommand { get; }
        public ICommand EditCommentCommand { get; }
        public ICommand UpdateCommentCommand { get; }
        public ICommand CancelEditCommentCommand { get; }
        public ICommand DeleteCommentCommand { get; }
        public ICommand CopyThreadLinkCommand { get; }
        public ICommand ConvertToTaskCommand { get; }
        public ICommand SetThreadStatusCommand { get; }
        public ICommand LoadScreenshotCommand { get; }
        public ICommand DrawCommand { get; }
        public ICommand ExpandCommentsCommand { get; }
        public ICommand OpenCommentsPanelCommand { get; }
        public ICommand ActivateWorkspaceCommand { get; }
        public ICommand MakeAvailableOnlineCommand { get; }

        public ICommand OpenTaskCommand { get; }
        public ICommand SetTaskPriorityCommand { get; }
        public ICommand SetTaskStatusCommand { get; }


        /// <summary>
        /// The setter notifies only this property; values derived from the thread are refreshed by
        /// explicit notifications or InvalidateUI.
        /// </summary>
        public CommentThreadViewModel SelectedThread
        {
            get => selectedThread;
            set => Set(ref selectedThread, value);
        }

        public ConnectionState ConnectionState => ConnectionsProvider.GetState(projectCommentProvider.ProjectInfo);

        /// <summary>
        /// Unsubscribes from the old provider, then picks the provider for the thread's entity. If
        /// none exists, it returns with no subscription and the previous SelectedThread kept. The
        /// task provider comes from the binding source, or CommentTask when the thread has no
        /// binding.
        /// </summary>
        public override void LoadThread(CommentThread thread, string headerText = null, string headerTooltip = null)
        {
            UnSubscribeFromProviderEvents();

            projectCommentProvider = CommentServiceInternal.GetProvider(thread.EntityId.Value);
            if (projectCommentProvider == null)
            {
                return;
            }

            SubscribeOnProviderEvents();

            SetCommentsProvider(projectCommentProvider);

            var taskProvider = thread.TaskBinding?.Source ?? TaskProvider.CommentTask;
            projectTaskProvider = projectCommentProvider.GetTaskProvider(taskProvider);
            CommentAttachmentManager.SetTarget(thread);

            // Only LwTask threads give their task provider to the mention and assignee managers;
            // the Closing handler clears it again.
            if (taskProvider == TaskProvider.LwTask)
            {
                AssignMemberManager.SetTaskProvider(projectTaskProvider);
                MemberMentionManager.SetTaskProvider(projectTaskProvider);
            }

            // Fire-and-forget: it runs up to its first await and returns, and the rest finishes
            // after SelectedThread is set below.
            UpdateRequirementBindingInfo(thread);

            // The parameter names must match CommentThreadViewModel's constructor parameters,
            // because Autofac binds NamedParameter by name.
            SelectedThread = container.Resolve<CommentThreadViewModel>(
                new NamedParameter("data", thread),
                new NamedParameter("documentInfo", null),
                new NamedParameter("commentsProvider", projectCommentProvider));

            // Must follow the SelectedThread assignment, because it sets IsReadOnly on the new
            // thread view model.
            UpdateProjectTasksMetaInfo();

            SelectedThread.IsDetached = !thread.IsGeneralTask && FindDocument(thread.EntityId.Value, thread.Document) == null;
            SelectedThread.HeaderText = headerText;
            SelectedThread.HeaderTooltip = headerTooltip;

            SelectedThread.LoadMentions(false);
            SelectedThread.LoadAttachments();

            AssignMemberManager.LoadAssignee(thread.AssigneeUserInfo, noNotification: true);

            documentSupportsFreehandDrawing = CommentDocumentService.FreehandDrawingSupported(thread);

            UpdateCommentsView();
            InvalidateUI();
        }

        /// <summary>
        /// Sets the requirement busy flag around the load. The finally refreshes the verification
        /// items of whatever thread is selected by then, even if the load failed; a null name in
        /// RaisePropertyChanged refreshes all its bindings.
        /// </summary>
        private async void UpdateRequirementBindingInfo(CommentThread commentThread)
        {
            if (commentThread?.RequirementsBinding == null)
            {
                return;
            }

            try
            {
                IsBusyUpdateRequirementInfo = true;
                await DoUpdateRequirementsBindingInfo(commentThread);
            }
            finally
            {
                IsBusyUpdateRequirementInfo = false;

                var requirement = SelectedThread?.RequirementsItemBinding;
                if (requirement != null)
                {
                    requirement.UpdateVerificationItems();
                    requirement.RaisePropertyChanged(null);
                }
            }
        }

        /// <summary>
        /// Subscribe and UnSubscribe are kept in pairs around every provider change, so the handler
        /// is attached to at most the current provider.
        /// </summary>
        private void SubscribeOnProviderEvents()
        {
            if (projectCommentProvider == null)
                return;

            projectCommentProvider.ThreadChanged += ProjectCommentProvider_ThreadChanged;
        }
        private void UnSubscribeFromProviderEvents()
        {
            if (projectCommentProvider == null)
                return;

            projectCommentProvider.ThreadChanged -= ProjectCommentProvider_ThreadChanged;
        }

        public bool IsBusyUpdateMetaInfo
        {
            get => isBusyUpdateMetainfo;
            set => Set(ref isBusyUpdateMetainfo, value);
        }

        /// <summary>
        /// Clears both menus at once. Without a task provider it stops there and leaves IsReadOnly
        /// as it was. Otherwise the thread is read-only and busy until the background load ends,
        /// and it becomes editable only if the project status shows the user authorized.
        /// </summary>
        private void UpdateProjectTasksMetaInfo()
        {
            CommentTaskStatusMenuItems.Clear();
            CommentTaskPriorityMenuItems.Clear();
            if (projectTaskProvider == null)
            {
                return;
            }

            IsBusyUpdateMetaInfo = true;
            SelectedThread.IsReadOnly = true;
            Task.Run(async () =>
            {
                var priorityItems = Enumerable.Empty<MenuItem>();
                var statusItems = Enumerable.Empty<MenuItem>();
                ProjectTasksStatus authStatus = null;
                try
                {
                    var projStatus = await projectTaskProvider.GetProjectStatus(true).ConfigureAwait(false);
                    authStatus = projStatus;
                    if (authStatus?.IsUserAuthorized != true)
                    {
                        // An unauthorized user leaves the menus empty and the thread read-only,
                        // because the finally still runs with empty sequences.
                        return;
                    }

                    var taskPropertyDefinitions = await projectTaskProvider.GetTaskPropertyDefinitions(SelectedThread.ThreadID).ConfigureAwait(false);
                    if (taskPropertyDefinitions != null)
                    {
                        var priorityAllowedValues = taskPropertyDefinitions.FirstOrDefault(def => CommonHelper.SameText(def.Id, "Priority"))?.Options;
                        // The options of the definition whose Id matches "Priority" by SameText
                        // are sorted by Order. Select is deferred, so the MenuItem objects are
                        // created when AddRange enumerates them inside the dispatcher call on the
                        // UI thread.
                        priorityItems = CommonHelper.AsEmptyIfNull(priorityAllowedValues).OrderBy(p => p.Order).Select(prio => new MenuItem
                        {
                            DataContext = prio,
                            CommandParameter = prio,
                            Command = SetTaskPriorityCommand
                        });

                        var statusAllowedValues = taskPropertyDefinitions.FirstOrDefault(def => CommonHelper.SameText(def.Id, "Status"))?.Options;
                        statusItems = CommonHelper.AsEmptyIfNull(statusAllowedValues).OrderBy(p => p.Order).Select(status => new MenuItem
                        {
                            DataContext = status,
                            CommandParameter = status,
                            Command = SetTaskStatusCommand
                        });
                    }
                }
                finally
                {
                    // Uses the application dispatcher because this code runs on a thread-pool
                    // thread and the collections are bound to the UI.
                    Current.Dispatcher.Invoke(() =>
                    {
                        SelectedThread.IsReadOnly = authStatus?.IsUserAuthorized != true;
                        IsBusyUpdateMetaInfo = false;
                        CommentTaskPriorityMenuItems.AddRange(priorityItems);
                        CommentTaskStatusMenuItems.AddRange(statusItems);
                    });
                }
            });
        }

        private void UpdateCommentsView()
        {
            // Grouped only when there are grouped replies; a null thread or zero replies gives the
            // expanded view.
            ShowCommentsGroupped = SelectedThread?.GrouppedRepliesCount > 0;
        }
        public bool IsComments20Supported => projectCommentProvider?.IsComments20FeatureSupported ?? false;
        /// <summary>
        /// Freehand drawing needs either Comments 2.0 support or an offline project, and it also
        /// needs the document to support drawing.
        /// </summary>
        public bool IsFreehandDrawingSupported => (IsComments20Supported || CommentServiceInternal.CurrentProject.IsOffline) && documentSupportsFreehandDrawing;
        public bool IsScreenshotButtonAvailable => SelectedThread.IsScreenshotAvailable;

        public override string AddCommentWatermarkText
        {
            get
            {
                // The image-aware watermark is shown only when the connection supports comment
                // images and the thread accepts file attachments.
                if (ConnectionsProvider.IsCommentImagesFeatureSupported && SelectedThread.GetData().Supports(AttachmentType.File))
                {
                    return Melnotro.Comments.UI.Properties.Resources.WatermarkAddCommentWithImages;
                }

                return Melnotro.Comments.UI.Properties.Resources.WatermarkReplyComment;
            }
        }
        public bool IsBusyProcessing
        {
            get => isBusyProcessing;
            set => Set(ref isBusyProcessing, value);
        }

        private void OpenTask()
        {
            projectTaskProvider.OpenTaskPage(SelectedThread.TaskBinding);
        }
        private async Task SetTaskPriorityAsync(AllowedValueModel priority)
        {
            try
            {
                // The busy flag is set and cleared through Dispatcher.CurrentDispatcher around the
                // field update.
                CurrentDispatcher.Invoke(() => IsBusyProcessing = true);
                await projectTaskProvider.UpdateTaskField(SelectedThread.TaskId, "Priority", PropertyModel.CreateSelect(priority.Id));
            }
            finally
            {
                CurrentDispatcher.Invoke(() => IsBusyProcessing = false);
            }
        }
        private async Task SetTaskStatusAsync(AllowedValueModel status)
        {
            // The status name is compared with "Resolved" by SameText, and the filter check runs
            // before the update is sent.
            if (CommonHelper.SameText(status.Name, "Resolved"))
            {
                HandleResolvedThreadStatus();
            }

            try
            {
                IsBusyProcessing = true;
                await projectTaskProvider.UpdateTaskField(SelectedThread.TaskId, "Status", PropertyModel.CreateStatus(status.Name, status.Id));
            }
            finally
            {
                IsBusyProcessing = false;
            }
        }

        /// <summary>
        /// Shared by the thread toggle and the task status change: closes the active dialog when
        /// the user's filter hides resolved threads.
        /// </summary>
        private void HandleResolvedThreadStatus()
        {
            var settings = projectCommentProvider?.CommentsUserSettings;
            if (settings != null && settings.IsFilterEnabled && settings.UnresolvedOnly)
            {
                commentUIService.CloseActiveDialog();
            }
        }
    }
}
