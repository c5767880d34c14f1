using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Melnotro.Comments.UI.Interfaces
{
    /// <summary>
    /// The represents an attachment that can be added to a <see cref="ICommentModel"/>.
    /// </summary>
    public interface ICommentAttachment : IDisposable
    {
        /// <summary>
        /// Occurs when a <see cref="RemoveCommand"/> is happened.
        /// </summary>
        event EventHandler OnAttachmentRemove;

        /// <summary>
        /// Occurs when the attachment is ready to work.
        /// </summary>
        event EventHandler OnAttachmentReady;

        /// <summary>
        /// The image source of this attachment. This image is either the source document of the attachment
        /// or an icon that represents a file.
        /// </summary>
        BitmapSource Source { get; }

        /// <summary>
        /// Whether the attachment is ready to use or not.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Whether the attachment is loaded successfully or not.
        /// </summary>
        bool IsLoadSuccess { get; }

        /// <summary>
        /// Whether the modification of attachment is allowed or not.
        /// </summary>
        bool ReadOnly { get; }

        /// <summary>
        /// The download uri of the attachment.
        /// </summary>
        string DownloadUri { get; }

        /// <summary>
        /// The unique identifier of the attachment.
        /// </summary>
        AttachmentID ID { get; }

        /// <summary>
        /// Uploads the attachment into NIM server.
        /// </summary>
        public Task UploadToServerAsync(IProjectCommentServiceInternal commentsProvider);

        /// <summary>
        /// Sending the remove command.
        /// </summary>
        ICommand RemoveCommand { get; }
    }
}
