/*
 * Per-project contract for reading, filtering, creating, updating and deleting comment threads and
 * comments. It raises events for thread, filter, document-removal and active-document changes. Its
 * members fall into awaitable Async requests, synchronous On… methods taking a thread, a GUID or a
 * document, queries over threads, users and links, and task-provider lookup. ThreadChanged carries
 * NotifyThreadChangedEventArgs, whose action tells whether threads were added, removed, updated or
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using JetBrains.Annotations;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IProjectCommentServiceInternal
    {
        event EventHandler<NotifyThreadChangedEventArgs> ThreadChanged;

        event EventHandler<FilterChangedEventArgs> FilterChanged;

        event EventHandler<DocumentRemovedEventArgs> DocumentRemoved;

        event EventHandler<DocumentActivatedEventArgs> ActiveDocumentChanged;

        IProjectInfo ProjectInfo { get; }

        /// <summary>
        /// Every parameter has a default, so a bare call passes a null documentFilter and false for
        /// both force and ignoreUserSettings. The ValueTask result should be awaited only once.
        /// </summary>
        ValueTask<ICollection<CommentThread>> GetCommentThreadsAsync(IEnumerable<DocumentIdentity> documentFilter = null, bool force = false, bool ignoreUserSettings = false);

        /// <summary>
        /// Synchronous counterpart of GetCommentThreadsAsync, sharing its filter and
        /// ignoreUserSettings parameters but with no force flag.
        /// </summary>
        ICollection<CommentThread> GetLoadedCommentThreads(IEnumerable<DocumentIdentity> documentFilter = null, bool ignoreUserSettings = false);

        /// <summary>
        /// Callback form for one document. The document is marked NotNull, the callback receives
        /// that document back with its threads, and callbackToMainThread asks for the callback to
        /// run on the main thread.
        /// </summary>
        void BeginGetDocumentThreads([NotNull] DocumentIdentity document, Action<DocumentIdentity, ICollection<CommentThread>> callback, bool callbackToMainThread);

        CommentThread GetCommentThread(string threadId);

        void Reset();

        void Invalidate();

        bool IsLoaded { get; }

        bool IsNativeAnnotationAPI { get; }

        bool IsComments20FeatureSupported { get; }

        bool IsInvitationFeatureSupported { get; }

        UserSettings CommentsUserSettings { get; }

        void OnAddDocumentToProject(DocumentIdentity document);

        /// <summary>
        /// Unlike in OnAddDocumentToProject, the document may be null here, and its name comes
        /// separately as documentName.
        /// </summary>
        void OnRemoveDocumentFromProject(DocumentIdentity? document, string documentName);

        bool ShowCommentsOnDocument { get; }

        void ShowCommentsOnDocumentTemporary(DocumentIdentity document, bool visibility);

        bool AreCommentsVisibleOn(DocumentIdentity document);


        int TotalThreadsCount { get; }

        int PostedThreadsCount { get; }

        Task<CommentThread> CreateCommentThreadAsync(CommentThread thread);

        Task<CommentThread> CreateGeneralTaskThreadAsync(GeneralTaskThread generalTaskThread);

        Task UpdateCommentThreadAsync(CommentThread thread);

        Task UpdateCommentThreadAsync(CommentThread thread, string fieldName);

        Task DeleteCommentThreadAsync(AnnotationID threadId);

        /// <summary>
        /// Names the thread by a GUID string and gives the body as ContentBlockModel items, whereas
        /// UpdateCommentAsync and DeleteCommentAsync take a Comment object.
        /// </summary>
        Task CreateCommentAsync(string threadGuid, AnnotationItemsList<ContentBlockModel> commentContent);

        Task UpdateCommentAsync(Comment comment, IEnumerable<Mention> mentions);

        Task DeleteCommentAsync(Comment comment);

        void OnCreateCommentThread(CommentThread thread);

        void OnUpdateCommentThread(CommentThread changedThread);

        void OnDeleteCommentThread(string threadGuid);

        void OnCreateTaskThread(CommentThread addThread);

        void OnUpdateTaskThread(CommentThread updatedThread);

        void OnUpdateGeneralTaskComment(string taskGuid, Comment message);

        void OnCreateComment(CommentThread thread, Comment newComment);

        void OnDeleteComment(string threadGuid, string commentGuid);

        void PullCommentThread(string threadId);

        void OnReleaseCommentThreadActiveDialogLock(string threadID);

        IEnumerable<string> GetUserIDs();

        IEnumerable<string> GetUserIDs(bool includeComments);

        string GetLoggedInProjectUserId();

        void SetActiveDocument(IDocumentInfo document);

        DocumentIdentity ActiveDocument { get; }

        /// <summary>
        /// Takes the thread GUID as well as the URL, whereas
        /// ICommentsRepository.GetDesignScreenshot takes the URL alone.
        /// </summary>
        Task<byte[]> GetDesignScreenshotAsync(string screenshotUrl, string threadGuid);

        bool Filter(CommentThread thread);

        string GetCommentThreadLink(string selectedThreadID);

        Task RestoreDetachedCommentsAsync(DocumentIdentity oldDocument, DocumentIdentity newDocument);

        /// <summary>
        /// Takes raw bytes, whereas ICommentsRepository.UploadImageAttachment takes the image as a
        /// string.
        /// </summary>
        Task<string> UploadCommentAttachmentAsync(AnnotationID threadId, byte[] bytes);

        List<TaskProvider> GetAvailableTaskProviders();
        /// <summary>
        /// Maps a TaskProvider, such as one listed by GetAvailableTaskProviders, to its
        /// IProjectTasksProvider.
        /// </summary>
        IProjectTasksProvider GetTaskProvider(TaskProvider providerType);

        void Cleanup();
        bool PreviewPlaceComment();
    }
}
