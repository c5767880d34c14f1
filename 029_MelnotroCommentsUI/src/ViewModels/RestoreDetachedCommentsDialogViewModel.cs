/*
 * Lets the user pick a target document for the comments of a detached document. Initialize must be
 * called with the detached document before the dialog is shown: it fills Documents from the
 * current project and refreshes the old document's name. Restore asks the current comment provider
 * to move the comments, then closes the view given to SetView; Cancel only closes that view.
 * SetView has to be called first for either command to close anything.
 */
using System.Windows.Input;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Controls.Wpf;
using RT_Workspace;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Moves the comments left on a document no longer in the project (detached) to another
    /// document of the project, chosen among its commentable documents; Restore moves them and
    /// closes, Cancel closes.
    /// </summary>
    public class RestoreDetachedCommentsDialogViewModel : NotifyPropertyChangedBase
    {
        private readonly ICommentServiceInternal commentServiceInternal;
        /// <summary>
        /// Set by SetView. While it is null, both commands still run but close nothing.
        /// </summary>
        private IClosable view;
        private DocumentIdentity oldDocument;
        private DocumentIdentity? selectedDocument;
        private bool isBusy;

        public RestoreDetachedCommentsDialogViewModel(ICommentServiceInternal commentServiceInternal)
        {
            this.commentServiceInternal = commentServiceInternal;
            // Restore is enabled only when a target is chosen and no restore is running.
            RestoreCommand = new AsyncCommand(Restore, () => SelectedDocument != null && !IsBusy);
            CancelCommand = new SimpleCommand(() => view?.Close());
        }

        public string OldDocumentName => oldDocument.DocumentName;

        public ObservableCollectionEx<DocumentIdentity> Documents { get; } = new ObservableCollectionEx<DocumentIdentity>();

        public DocumentIdentity? SelectedDocument
        {
            get => selectedDocument;
            set => Set(ref selectedDocument, value);
        }

        public bool IsBusy
        {
            get => isBusy;
            private set => Set(ref isBusy, value);
        }

        public ICommand RestoreCommand { get; }

        public ICommand CancelCommand { get; }

        public void SetView(IClosable dialogView) => view = dialogView;

        /// <summary>The detached document, and the current project's documents to move its comments to.</summary>
        public void Initialize(DocumentIdentity oldDocument)
        {
            this.oldDocument = oldDocument;
            // Cleared first, so calling Initialize again does not keep the previous list's
            // documents.
            Documents.Clear();
            var projectGuid = commentServiceInternal.CurrentProvider?.ProjectInfo?.ManagedProjectGUID;
            // With no current provider or no project GUID, the list stays empty and no project
            // lookup is made.
            var documents = projectGuid == null ? null : EdpHelper.GetProjectDocuments(projectGuid);
            foreach (var document in documents ?? Enumerable.Empty<IDocument>())
                Documents.Add(document.GetIdentity());
            // OldDocumentName is computed from the field, so its change has to be raised by hand.
            RaisePropertyChanged(nameof(OldDocumentName));
        }

        private async Task Restore()
        {
            var provider = commentServiceInternal.CurrentProvider;
            // The provider is read again when Restore runs. If there is none, nothing happens and
            // the dialog stays open.
            if (provider == null || SelectedDocument == null)
                return;
            try
            {
                IsBusy = true;
                await provider.RestoreDetachedCommentsAsync(oldDocument, SelectedDocument.Value);
            }
            finally
            {
                // If the move fails, IsBusy is reset and the exception leaves Restore before the
                // view is closed.
                IsBusy = false;
            }
            view?.Close();
        }
    }
}
