/*
 * Holds one image attached to a comment, built either from an in-memory bitmap or from a download
 * URI. IsReady and IsLoadSuccess report when the image can be shown and whether loading worked.
 * OnAttachmentReady fires whenever IsReady is set true, and RemoveCommand raises
 * OnAttachmentRemove before the image is dropped. For a local image, UploadToServerAsync encodes
 * it as PNG, uploads it under AnnotationId and keeps the returned ID.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Controls.Wpf;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Melnotro.Comments.UI.ViewModels
{
    public class ImageAttachment : NotifyPropertyChangedBase, ICommentAttachment, IDisposable
    {
        public event EventHandler OnAttachmentRemove;
        public event EventHandler OnAttachmentReady;

        private bool isReady;
        private bool isLoadSuccess;
        private bool disposedValue;

        /// <summary>
        /// A local image stays not ready until UploadToServerAsync finishes.
        /// </summary>
        public ImageAttachment(BitmapSource source, bool readOnly)
        {
            AnnotationId = default;
            RemoveCommand = new SimpleCommand(RaiseOnAttachmentRemove);
            Source = source;
            ReadOnly = readOnly;
        }

        public ImageAttachment(string downloadUri, bool readOnly)
        {
            RemoveCommand = new SimpleCommand(RaiseOnAttachmentRemove);
            ReadOnly = readOnly;
            DownloadUri = downloadUri;
            var source = new BitmapImage(new Uri(downloadUri));
            // A bitmap that is not downloading is marked ready and successful at once; otherwise
            // the download events set both flags later.
            if (!source.IsDownloading)
            {
                IsReady = true;
                IsLoadSuccess = true;
            }
            else
            {
                source.DownloadCompleted += Source_DownloadCompleted;
                source.DownloadFailed += Source_DownloadFailed;
            }
            Source = source;
        }

        public ICommand RemoveCommand { get; }

        private void Source_DownloadFailed(object sender, System.Windows.Media.ExceptionEventArgs e)
        {
            // A failed download still counts as ready, so waiting code can continue, with
            // IsLoadSuccess false.
            IsReady = true;
            IsLoadSuccess = false;
        }

        private void Source_DownloadCompleted(object sender, EventArgs e)
        {
            // The outcome is set first, so handlers of the ready event read it.
            IsLoadSuccess = true;
            IsReady = true;
        }

        private void RaiseOnAttachmentRemove()
        {
            // Handlers run while Source is still set; it is cleared only afterwards.
            OnAttachmentRemove?.Invoke(this, EventArgs.Empty);
            Source = null;
        }

        public BitmapSource Source { get; private set; }

        public AnnotationID AnnotationId { get; set; }

        public bool IsReady
        {
            get => isReady;
            set
            {
                Set(ref isReady, value);
                // The event fires on every assignment of true, even when the value was already
                // true.
                if (isReady)
                {
                    OnAttachmentReady?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        public bool IsLoadSuccess
        {
            get => isLoadSuccess;
            set => Set(ref isLoadSuccess, value);
        }
        public bool ReadOnly { get; private set; }

        public string DownloadUri { get; private set; }
        public AttachmentID ID { get; private set; }

        public async Task UploadToServerAsync(IProjectCommentServiceInternal commentsProvider)
        {
            // Needs a non-null Source. Success is judged only by whether the converted upload
            // result has a value, and the attachment is marked ready either way.
            var encoded = Source.EncodeToPng();
            ID = StrictIDFactory.ToStrictID<AttachmentID>(await commentsProvider.UploadCommentAttachmentAsync(AnnotationId, encoded));
            IsLoadSuccess = ID.HasValue;
            IsReady = true;
        }

        #region IDisposable
        /// <summary>
        /// The disposing flag is not read; the first call clears Source and later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                Source = null;
                disposedValue = true;
            }
        }

        ~ImageAttachment()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
