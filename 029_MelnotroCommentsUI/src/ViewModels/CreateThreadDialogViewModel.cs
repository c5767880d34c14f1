/*
 * Drives the dialog that writes the first comment of a new thread. LoadThread has to run before
 * posting: it stores the thread, chooses the provider for the thread's entity (falling back to the
 * current one), points attachments at the thread and clears the editor. PostCommand is enabled by
 * CanPost and runs Post. Post validates the content, writes it into the thread and asks the stored
 * provider to create the thread, with IsBusyProcessing set for the whole call.
 */
using System.Windows.Input;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// The dialog that writes the first comment of a new thread (placed on a document): Post
    /// creates the thread with that comment in the thread's project and closes; Cancel closes and
    /// the thread is let go.
    /// </summary>
    public class CreateThreadDialogViewModel : CommentThreadDialogViewModel
    {
        private CommentThread thread;
        /// <summary>
        /// Chosen in LoadThread and used by Post, so the thread is created with the provider picked
        /// at load time.
        /// </summary>
        private IProjectCommentServiceInternal projectCommentProvider;
        private bool isBusyProcessing;

        public CreateThreadDialogViewModel(
            IUserConnectionsProvider connectionsProvider,
            ICommentServiceInternal commentServiceInternal,
            ICommentDocumentService commentDocumentService,
            IUserManagerService userManagerService,
            MemberMentionManagerViewModel memberMentionManager,
            AssignMemberManagerViewModel assignMemberManager,
            AttachmentManagerViewModel commentAttachmentManager)
            : base(connectionsProvider, commentServiceInternal, commentDocumentService, userManagerService, memberMentionManager, assignMemberManager, commentAttachmentManager)
        {
            PostCommand = new AsyncCommand(Post, CanPost);
            CancelCommand = new SimpleCommand(CloseDialog);
        }

        public ICommand PostCommand { get; }

        public ICommand CancelCommand { get; }

        public string HeaderText { get; private set; }

        public bool IsBusyProcessing
        {
            get => isBusyProcessing;
            private set => Set(ref isBusyProcessing, value);
        }

        public override string SelectedThreadID => thread?.Guid;

        public override void LoadThread(CommentThread thread, string headerText = null, string headerTooltip = null)
        {
            this.thread = thread;
            HeaderText = headerText;
            // When no provider is registered for the thread's entity, the current provider is used
            // instead.
            projectCommentProvider = CommentServiceInternal.GetProvider(thread.EntityId.Value) ?? CommentServiceInternal.CurrentProvider;
            SetCommentsProvider(projectCommentProvider);
            CommentAttachmentManager.SetTarget(thread);
            // The editor is cleared on each load, so text left over from a previous thread cannot
            // be posted with this one.
            MemberMentionManager.Reset();
            InvalidateUI();
        }

        public override void ReleaseCommentThread(System.Windows.Threading.Dispatcher dispatcher)
        {
            // Passes the thread's GUID so the document service can release the thread when it is
            // only temporary.
            CommentDocumentService.ReleaseTemporaryThreadIfNeeded(SelectedThreadID);
        }

        /// <summary>
        /// Posting needs a loaded thread, no post already running and raw text that is not blank;
        /// for example, text of only spaces keeps the command disabled.
        /// </summary>
        private bool CanPost() => thread != null && !IsBusyProcessing && !string.IsNullOrWhiteSpace(MemberMentionManager.RawText);

        private async Task Post()
        {
            var content = MemberMentionManager.GetContent();
            // When validation fails, the dialog stays open and the busy flag is never set.
            if (!ValidateContent(content))
                return;
            try
            {
                IsBusyProcessing = true;
                thread.SetContent(content.GetItems());
                await projectCommentProvider.CreateCommentThreadAsync(thread);
            }
            finally
            {
                // The busy flag is cleared even if creation throws. In that case the exception
                // leaves Post before CloseDialog runs, so the dialog stays open.
                IsBusyProcessing = false;
            }
            CloseDialog();
        }
    }
}
