using System.Windows.Threading;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Controls.Wpf;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Base of the thread dialogs (create, details): the services they work with, the mention,
    /// assignee and attachment managers of the comment being written (their events handed to
    /// overridable handlers), the dialog's view, the comment's length limit and checks, and the
    /// requirement a thread is bound to.
    /// </summary>
    public abstract class CommentThreadDialogViewModel : NotifyPropertyChangedBase
    {
        private bool isBusyUpdateRequirementInfo;

        protected CommentThreadDialogViewModel(
            IUserConnectionsProvider connectionsProvider,
            ICommentServiceInternal commentServiceInternal,
            ICommentDocumentService commentDocumentService,
            IUserManagerService userManagerService,
            MemberMentionManagerViewModel memberMentionManager,
            AssignMemberManagerViewModel assignMemberManager,
            AttachmentManagerViewModel commentAttachmentManager)
        {
            ConnectionsProvider = connectionsProvider;
            CommentServiceInternal = commentServiceInternal;
            CommentDocumentService = commentDocumentService;
            UserManagerService = userManagerService;
            MemberMentionManager = memberMentionManager;
            AssignMemberManager = assignMemberManager;
            CommentAttachmentManager = commentAttachmentManager;

            MemberMentionManager.UserMentionAdded += (sender, e) => MemberMentionManager_UserMentionAdded(sender, e);
            MemberMentionManager.RawTextChanged += (sender, e) => MemberMentionManager_RawTextChanged(sender, e);
            CommentAttachmentManager.OnAttachmentStatusChanged += (sender, e) => CommentAttachmentManager_OnAttachmentStatusChanged(sender, e);
            AssignMemberManager.AssignCompleted += (sender, e) => AssignMemberManager_AssignCompleted(sender, e);
        }

        public IUserConnectionsProvider ConnectionsProvider { get; }

        public ICommentServiceInternal CommentServiceInternal { get; }

        public ICommentDocumentService CommentDocumentService { get; }

        public IUserManagerService UserManagerService { get; }

        public MemberMentionManagerViewModel MemberMentionManager { get; }

        public AssignMemberManagerViewModel AssignMemberManager { get; }

        public AttachmentManagerViewModel CommentAttachmentManager { get; }

        public IClosable DialogView { get; private set; }

        public bool IsBusyUpdateRequirementInfo
        {
            get => isBusyUpdateRequirementInfo;
            set => Set(ref isBusyUpdateRequirementInfo, value);
        }

        /// <summary>The thread shown; none by default.</summary>
        public virtual string SelectedThreadID => null;

        public virtual int MaxCommentLength => CommentThread.DefaultCommentLengthLimit;

        public virtual string AddCommentWatermarkText => "Add a comment";

        public virtual void SetView(IClosable dialogView) => DialogView = dialogView;

        public void CloseDialog() => DialogView?.Close();

        public abstract void LoadThread(CommentThread thread, string headerText = null, string headerTooltip = null);

        /// <summary>Lets the thread go when the dialog no longer shows it.</summary>
        public virtual void ReleaseCommentThread(Dispatcher dispatcher)
        {
        }

        protected virtual void MemberMentionManager_UserMentionAdded(object sender, UserMentionAddedEventArgs e)
        {
        }

        protected virtual void MemberMentionManager_RawTextChanged(object sender, EventArgs e)
        {
        }

        protected virtual void CommentAttachmentManager_OnAttachmentStatusChanged(object sender, EventArgs e)
        {
        }

        protected virtual void AssignMemberManager_AssignCompleted(object sender, AssignCompletedEventArgs e)
        {
        }

        /// <summary>Hands the project's comment service to the managers of the comment being written.</summary>
        protected void SetCommentsProvider(IProjectCommentServiceInternal provider)
        {
            MemberMentionManager.SetCommentsProvider(provider);
            CommentAttachmentManager.SetCommentsProvider(provider);
        }

        /// <summary>Whether the user is the one signed in (ids compared ignoring case).</summary>
        protected bool IsCurrentUser(string userId) =>
            !string.IsNullOrEmpty(userId) && (ConnectionsProvider.GetLoggedInUserIDs() ?? Array.Empty<string>()).Any(id => CommonHelper.SameText(id, userId));

        /// <summary>A comment's content goes when it has text or images and its text fits the limit.</summary>
        protected bool ValidateContent(AnnotationItemsList<ContentBlockModel> content)
        {
            string text = content?.AsPlainText() ?? string.Empty;
            bool hasImages = CommentAttachmentManager.GetInsertedImagesIDs().Length > 0;
            return (text.Trim().Length > 0 || hasImages) && ValidateCommentText(text);
        }

        /// <summary>A comment's text fits the limit; a longer one is refused with a warning.</summary>
        protected bool ValidateCommentText(string text)
        {
            if ((text?.Length ?? 0) <= MaxCommentLength)
                return true;
            Melnotro.Controls.Wpf.Dialogs.MessageBox.Show("Comment", $"A comment can be at most {MaxCommentLength} characters long.", System.Windows.MessageBoxImage.Warning, DialogView as System.Windows.Window, Melnotro.Controls.Wpf.Dialogs.DialogButtons.OK);
            return false;
        }

        /// <summary>Counts the images a comment adds, by where it was written.</summary>
        protected void TrackAddCommentImages(IProjectCommentServiceInternal provider, CommentThread thread, string source) =>
            DxpHelper.TrackAnalytics("Comment", $"Comment.AddImages.{source}", CommentAttachmentManager.GetInsertedImagesIDs().Length);

        /// <summary>Tells the bindings that every property changed.</summary>
        protected void InvalidateUI() => OnPropertyChanged(string.Empty);

        /// <summary>
        /// Reads the thread's requirement again from the requirements module: its title, ids, link,
        /// counts and verification items; a requirement the module no longer has is marked deleted.
        /// </summary>
        protected async Task DoUpdateRequirementsBindingInfo(CommentThread thread)
        {
            var binding = thread?.RequirementsBinding;
            if (binding == null)
                return;
            var item = await Task.Run(() => DxpHelper.GetRequirementCommentService()?.GetRequirementsItem(binding.RequirementId));
            if (item == null)
            {
                binding.IsDeleted = true;
                return;
            }
            binding.IsDeleted = false;
            binding.Title = item.GetTitle();
            binding.RequirementHrid = item.GetHrid();
            binding.Description = item.GetDetails();
            binding.IsLinked = item.GetIsLinked();
            binding.Url = item.GetUrl();
            binding.TotalItemsCount = item.GetTotalItemsCount();
            binding.VerifiedItemsCount = item.GetVerifiedItemsCount();
            binding.VerificationItems.Clear();
            var items = item.GetVerificationItems();
            for (int i = 0; i < (items?.GetCount() ?? 0); i++)
                binding.VerificationItems.Add(items.GetItem(i));
        }
    }
}
