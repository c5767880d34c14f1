/*
 * Keeps a project's comment threads in memory while the project is offline. Creates, updates and
 * deletes change only the local thread set and raise the base class's change notifications. Only
 * threads whose creator matches the portal user ID are counted, filtered and returned. Once three
 * such threads exist, placing another is refused and the user is offered to save the project to
 * the Workspace. ProceedOfflineComments later removes the user's local threads and uploads them in
 * creation order on a background task. Several interface members do nothing or return empty
 * results here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.DataProvider.API;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Utils;
using DXP;

namespace Melnotro.Comments.DataProvider
{
    internal class OfflineProjectCommentsProvider : ProjectCommentsProviderBase, IOfflineProjectCommentsProvider, IProjectCommentServiceInternal
    {
        /// <summary>
        /// The text of the limit dialog in PreviewPlaceComment; it is built at run time from
        /// Environment.NewLine, so it cannot be a const.
        /// </summary>
        private readonly string CommentsLimitSaveToWorkspace = $"To continue commenting, your project needs to be made available to your{Environment.NewLine}Melnotro 365 Workspace.{Environment.NewLine}{Environment.NewLine}Would you like to save your project to the Workspace now?";
        private const string CommentsLimitCaption = "Save To Workspace";
        /// <summary>
        /// Get-only and initialised to true, so the provider counts as loaded from construction on.
        /// </summary>
        public override bool IsLoaded { get; } = true;

        public OfflineProjectCommentsProvider(IProjectInfo project, IProjectSettings settings, IUserConnectionsProvider connectionsProvider, IDesignScreenshotService designScreenshotService) :
            base(project, settings, connectionsProvider, designScreenshotService)
        {
        }

        /// <summary>
        /// It has no setter or initialiser, so it stays false.
        /// </summary>
        public override bool IsNativeAnnotationAPI { get; }

        /// <summary>
        /// Counts every own thread, including new ones not yet posted. PostedThreadsCount leaves
        /// those out: three own threads with one new give 3 and 2.
        /// </summary>
        public override int TotalThreadsCount => Threads.Count(IsCreatedByLoggedInUser);
        public override int PostedThreadsCount => Threads.Count(t => !t.IsNew && IsCreatedByLoggedInUser(t));

        /// <summary>
        /// It has no setter or initialiser, so it stays false.
        /// </summary>
        public bool IsComments20FeatureSupported { get; }


        /// <summary>
        /// The list is built at once on the calling thread. Only delivery of the callback goes
        /// through CallbackUtils with the main-thread flag.
        /// </summary>
        public void BeginGetDocumentThreads(DocumentIdentity document, Action<DocumentIdentity, ICollection<CommentThread>> callback,
                                            bool callbackToMainThread)
        {
            var documentThreads = Threads
                .Where(t => t.RelatesTo(document) && Filter(t))
                .ToList();

            CallbackUtils.Invoke(() => { callback(document, documentThreads); }, callbackToMainThread);
        }

        public override Task<CommentThread> CreateCommentThreadAsync(CommentThread thread)
        {
            var commentThread = thread;
            // Any thread already held under this guid is removed before the thread is registered
            // again under it.
            OnDeleteCommentThread(thread.Guid);

            // This query is deferred, so it runs at the Count below, after the removal above, and
            // the thread being created is not counted.
            var allOwnThreads = Threads.Where(IsCreatedByLoggedInUser);
            commentThread.IsNew = false;
            // Own threads whose Number is not "#" are counted, plus one. Two numbered threads and
            // one "#" thread give "3".
            commentThread.Number = $"{allOwnThreads.Count(t => !t.Number.SameText("#")) + 1}";
            // The creator is always replaced with the portal user, so this thread passes
            // IsCreatedByLoggedInUser and counts toward the limit.
            commentThread.CreatedByUserInfo = new UserProfileInfo { UserID = ConnectionsProvider.GetPortalUserID() };
            if (thread.DesignScreenshotImageData != null)
            {
                // The screenshot goes to the screenshot service under the thread guid. The URL it
                // returns is kept as a Screenshot attachment.
                var url = DesignScreenshotService.SaveCommentThreadDesignScreenshot(thread.Guid, thread.DesignScreenshotImageData);
                commentThread.Attachments.Add(new AttachmentContentBlockModel()
                {
                    AttachmentType = AttachmentType.Screenshot,
                    ContentUrl = url
                });
            }

            // thread and commentThread are the same object, so this first comment takes the
            // creator set above and the thread's own CreatedAt.
            var comment = new Comment
            {
                CreatedAt = thread.CreatedAt,
                CreatedByUserInfo = thread.CreatedByUserInfo,
                Id = StrictIDFactory.ToStrictID<CommentID>(Guid.NewGuid()),
                ThreadId = thread.Id,
            };
            // The first comment repeats the thread's content. The upload later skips the earliest
            // comment for this reason.
            comment.SetContent(commentThread.Content.GetItems());
            commentThread.AddComment(comment);

            // IsNew is already false, so the override below keeps the creator set here.
            OnCreateCommentThread(commentThread);

            return Task.FromResult(commentThread);
        }

        public override Task UpdateCommentThreadAsync(CommentThread thread)
        {
            // The caller has already changed the thread; only the change event is raised.
            RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(new[] { thread }));
            return Task.CompletedTask;
        }

        public override Task UpdateCommentThreadAsync(CommentThread thread, string fieldName)
        {
            // fieldName is not used; every update raises the same event.
            RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(new[] { thread }));
            return Task.CompletedTask;
        }

        public override Task DeleteCommentThreadAsync(AnnotationID threadId)
        {
            OnDeleteCommentThread(threadId.Value);
            return Task.CompletedTask;
        }

        public override Task CreateCommentAsync(string threadGuid, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            // An unknown guid leaves everything unchanged and still completes.
            if (TryGetCommentThread(threadGuid, out var commentThread))
            {
                // The comment is credited to the thread's creator, not looked up per user, and
                // both timestamps are the local time.
                var comment = new Comment
                {
                    CreatedAt = DateTime.Now,
                    CreatedByUserInfo = commentThread.CreatedByUserInfo,
                    Id = StrictIDFactory.ToStrictID<CommentID>(Guid.NewGuid()),
                    ModifiedAt = DateTime.Now,
                    ModifiedByUserInfo = commentThread.CreatedByUserInfo,
                    ThreadId = StrictIDFactory.ToStrictID<AnnotationID>(threadGuid)
                };
                comment.Content.Add(commentContent.GetItems());
                OnCreateComment(commentThread, comment);
            }

            return Task.CompletedTask;
        }

        public override Task UpdateCommentAsync(Comment comment, IEnumerable<Mention> mentions)
        {
            if (TryGetCommentThread(comment.ThreadGuid, out var commentThread))
            {
                comment.ModifiedAt = DateTime.Now;
                // The modifier is set to the comment's own creator.
                comment.ModifiedByUserInfo = comment.CreatedByUserInfo;
                commentThread.UpdateComment(comment);

                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(new[] { commentThread }));
            }

            return Task.CompletedTask;
        }

        public override Task DeleteCommentAsync(Comment comment)
        {
            OnDeleteComment(comment.ThreadGuid, comment.Guid);
            return Task.CompletedTask;
        }

        public override bool Filter(CommentThread thread)
        {
            // Threads by other users are dropped before the base filter is even asked.
            return IsCreatedByLoggedInUser(thread) && base.Filter(thread);
        }

        protected override string[] GetFilteredUserIds(bool selectMany)
        {
            // In multi-select mode an empty selection falls back to the portal user alone.
            if (selectMany)
            {
                var userIds = CommentsUserSettings.SelectedUsers;
                return userIds.Length > 0 ? userIds : new[] { ConnectionsProvider.GetPortalUserID() };
            }

            switch (CommentsUserSettings.UserFrom)
            {
                case UsersFilter.all:
                    return ConnectionsProvider.GetLoggedInUserIDs();

		          case UsersFilter.from:
                    return new[] { CommentsUserSettings.UserFromID };

                case UsersFilter.my:
                    return new[] { ConnectionsProvider.GetPortalUserID() };

                // An unrecognised UserFrom value filters down to no user IDs.
                default:
                    return Array.Empty<string>();
            }
        }

        public string GetCommentThreadLink(string threadId)
        {
            return string.Empty;
        }

        public ValueTask<ICollection<CommentThread>> GetCommentThreadsAsync(
            IEnumerable<DocumentIdentity> documentFilter = null, bool force = false, bool ignoreUserSettings = false)
        {
            // When no user is logged in, an empty list is returned whatever the filter.
            var commentThreads = !ConnectionsProvider.IsLoggedIn ? Enumerable.Empty<CommentThread>() : GetLoadedCommentThreads(documentFilter, ignoreUserSettings);

            return new ValueTask<ICollection<CommentThread>>(commentThreads.ToList());
        }

        public Task<byte[]> GetDesignScreenshotAsync(string screenshotUrl, string threadGuid)
        {
            // screenshotUrl is not used; the image is looked up by thread guid alone.
            var content = DesignScreenshotService.GetCommentThreadDesignScreenshot(threadGuid);
            return Task.FromResult(content);
        }

        public override void OnCreateCommentThread(CommentThread thread)
        {
            // A thread just placed, still new, is stamped with the portal user so that Filter and
            // the limit count see it.
            if (thread.IsNew)
            {
                thread.CreatedByUserInfo = new UserProfileInfo { UserID = ConnectionsProvider.GetPortalUserID() };
            }

            base.OnCreateCommentThread(thread);
        }
        
        /// <summary>
        /// Does nothing unless a user is logged in. Own threads are taken oldest first, removed
        /// from the local set, then handed to the upload.
        /// </summary>
        public void ProceedOfflineComments(EntityID managedProjectId)
        {
            if (!ConnectionsProvider.IsLoggedIn)
                return;

            var userOwnThreads = Threads.Where(thread => thread.CreatedBy.SameText(ConnectionsProvider.GetPortalUserID())).OrderBy(thread => thread.CreatedAt);
            // The query is turned into a list before the loop, because the loop removes threads
            // from the same source the query reads.
            var commentThreads = userOwnThreads.ToList();

            foreach (var thread in commentThreads)
            {
                OnDeleteCommentThread(thread.Guid);
            }

            BeginProceedOfflineComments(commentThreads, managedProjectId);
        }

        private void BeginProceedOfflineComments(List<CommentThread> threads, EntityID managedProjectId)
        {
            // If no API proxy can be created, nothing is uploaded.
            var apiProxy = RepositoryFactory.CreateApiProxy(ConnectionsProvider, ProjectInfo, ProjectSettings);
            if (apiProxy == null)
                return;

            // The first upload waits one second before it starts. No retries are made here; a
            // thread whose upload fails is skipped and the rest go on.
            Task.Run(async () =>
            {
                await Task.Delay(1000);
                foreach (var commentThread in threads)
                {
                    try
                    {
                        // A thread with no plain text is sent with a single space as its text.
                        if (string.IsNullOrEmpty(commentThread.Content.AsPlainText()))
                        {
                            commentThread.SetTextContent(" ");
                        }

                        CommentsFactory.UpdateCommentThreadAnnotationData(commentThread);

                        var newThread = await apiProxy.CreateCommentThread(managedProjectId, commentThread);
                        if (newThread != null)
                        {
                            // The earliest comment is skipped because the created thread already
                            // carries it. The rest are sent oldest first, one second apart. If
                            // creation returns null, no comments are sent.
                            var restComments = commentThread.Comments.OrderBy(k => k.CreatedAt).Skip(1);
                            foreach (var comment in restComments)
                            {
                                await Task.Delay(1000);
                                await apiProxy.CreateComment(managedProjectId, newThread.Id, comment);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // The offline provider is destroyed once the project is online, so a failed
                        // thread cannot be put back; the next thread is still uploaded.
                    }
                }
            });
        }

        /// <summary>
        /// Offline there is nothing to restore or refresh, so these complete at once.
        /// </summary>
        public Task RestoreDetachedCommentsAsync(DocumentIdentity oldDocument, DocumentIdentity newDocument)
        {
            return Task.CompletedTask;
        }

        public Task UpdateCommentThreadDataFromRepository(string threadGuid)
        {
            return Task.CompletedTask;
        }

        public Task<string> UploadCommentAttachmentAsync(AnnotationID threadId, byte[] bytes)
        {
            // No upload takes place; the returned attachment URL is empty.
            return Task.FromResult(string.Empty);
        }

        private bool IsCreatedByLoggedInUser(CommentThread thread)
        {
            // A null thread, or one whose CreatedBy differs from the portal user ID, gives false.
            return thread?.CreatedBy.SameText(ConnectionsProvider.GetPortalUserID()) == true;
        }

        public List<TaskProvider> GetAvailableTaskProviders()
        {
            // No task providers exist offline, so the list is empty and lookup gives null.
            return new List<TaskProvider>();
        }

        public IProjectTasksProvider GetTaskProvider(TaskProvider providerType)
        {
            return null;
        }

        public override bool PreviewPlaceComment()
        {
            // Three own threads, posted or not, block a fourth. Answering Yes opens the
            // make-available-online dialog, but placement is refused either way.
            if (TotalThreadsCount >= 3)
            {
                if (DXP.Utils.ConfirmNoYesWithCaption(CommentsLimitCaption, CommentsLimitSaveToWorkspace))
                    DxpHelper.ShowMakeAvailableOnlineDialog();

                return false;
            }

            return base.PreviewPlaceComment();
        }

        public Task<CommentThread> CreateGeneralTaskThreadAsync(GeneralTaskThread generalTaskThread)
        {
            // General task threads are not created offline; the task completes with null.
            return Task.FromResult<CommentThread>(null);
        }

        protected override bool TaskProviderGuard(CommentThread thread)
        {
            // Both guards ignore their argument and depend only on the lightweight-tasks feature
            // flag.
            return ConnectionsProvider.IsLightWeightTasksFeatureAvailable;
        }

        protected override bool TaskProviderGuard(TaskProvider provider)
        {
            return ConnectionsProvider.IsLightWeightTasksFeatureAvailable;
        }
    }
}
