using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// The image attachments of a comment being shown or written: the thread they belong to, the
    /// comment service they are uploaded to, and their state (OnAttachmentStatusChanged when one
    /// gets ready or is removed).
    /// </summary>
    public class AttachmentManagerViewModel : NotifyPropertyChangedBase
    {
        private IProjectCommentServiceInternal commentsProvider;
        private CommentThread target;

        public event EventHandler OnAttachmentStatusChanged;

        public ObservableCollectionEx<ICommentAttachment> AttachmentsSource { get; } = new ObservableCollectionEx<ICommentAttachment>();

        public void SetCommentsProvider(IProjectCommentServiceInternal provider) => commentsProvider = provider;

        public void SetTarget(CommentThread thread) => target = thread;

        public CommentThread Target => target;

        public IProjectCommentServiceInternal CommentsProvider => commentsProvider;

        /// <summary>Shows the given attachments instead of the current ones.</summary>
        public void LoadAttachments(IEnumerable<ICommentAttachment> attachments)
        {
            Reset();
            foreach (var attachment in attachments)
                Add(attachment);
        }

        /// <summary>The ids of the attachments added to the comment being written and uploaded.</summary>
        public AttachmentID[] GetInsertedImagesIDs() =>
            AttachmentsSource.Where(attachment => !attachment.ReadOnly && attachment.IsLoadSuccess && attachment.ID.HasValue)
                .Select(attachment => attachment.ID).ToArray();

        public void Reset()
        {
            foreach (var attachment in AttachmentsSource.ToList())
                Remove(attachment);
        }

        private void Add(ICommentAttachment attachment)
        {
            attachment.OnAttachmentReady += Attachment_StatusChanged;
            attachment.OnAttachmentRemove += Attachment_Remove;
            AttachmentsSource.Add(attachment);
            OnAttachmentStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Remove(ICommentAttachment attachment)
        {
            attachment.OnAttachmentReady -= Attachment_StatusChanged;
            attachment.OnAttachmentRemove -= Attachment_Remove;
            AttachmentsSource.Remove(attachment);
            attachment.Dispose();
            OnAttachmentStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Attachment_StatusChanged(object sender, EventArgs e) => OnAttachmentStatusChanged?.Invoke(this, EventArgs.Empty);

        private void Attachment_Remove(object sender, EventArgs e) => Remove((ICommentAttachment)sender);
    }
}
