/*
 * Connects one project's comments to the server through a lazily created API proxy, and keeps the
 * loaded threads in the base class's thread dictionary. Create, update and delete calls go to the
 * server first; the ones that change local threads then update the dictionary and raise change
 * events. Almost every server-facing member first checks that the proxy is ready, and otherwise
 * returns null, an empty result or a completed task. GetCommentThreadsAsync runs first-time
 * loading behind a semaphore, loading threads and user filter settings together. Two loaded flags
 * decide what the read methods return and whether document add or remove notifications are
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.DataProvider.API;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Utils;
using Melnotro.Dxp.Classes;

namespace Melnotro.Comments.DataProvider
{
    internal class ProjectCommentsProvider : ProjectCommentsProviderBase, IProjectCommentServiceInternal
    {
        /// <summary>
        /// Shared by every instance: it holds the hash codes of managed project GUIDs that have
        /// already sent detached-comment analytics, so a repeated load of the same project does not
        /// send them again.
        /// </summary>
        private static readonly HashSet<int> TrackedProjects = new HashSet<int>();

        /// <summary>
        /// A count of one lets only one caller run the loading block at a time; the others wait for
        /// it.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Created on first access through ApiProxy and set back to null by Reset and Cleanup, so
        /// the next access builds a new proxy.
        /// </summary>
        private IApiProxy apiProxy;
        /// <summary>
        /// Set when threads are stored, or when read access is denied; cleared by Reset and
        /// Invalidate.
        /// </summary>
        private bool isCommentThreadsLoaded;
        private bool isFilterSettingsLoaded;

        public ProjectCommentsProvider(IProjectInfo project, IProjectSettings settings,
            IUserConnectionsProvider connectionsProvider, IDesignScreenshotService designScreenshotService) : base(
            project, settings, connectionsProvider, designScreenshotService)
        {
        }

        /// <summary>
        /// The ??= creates the proxy only when the field is null; callers still use ?. in case the
        /// factory returns null.
        /// </summary>
        private IApiProxy ApiProxy => apiProxy ??= RepositoryFactory.CreateApiProxy(ConnectionsProvider,
            ProjectInfo, ProjectSettings);

        public override bool IsLoaded => isCommentThreadsLoaded;

        public override bool IsNativeAnnotationAPI => ApiProxy?.IsNativeAnnotationAPI ?? false;

        public override int TotalThreadsCount => Threads.Count;

        public override int PostedThreadsCount => Threads.Count(t => !t.IsNew);

        protected override void CommentsUserSettings_UserSettingsChanged(object sender, UserSettingChangedEventArgs e)
        {
            base.CommentsUserSettings_UserSettingsChanged(sender, e);

            // Not relevant
            if (!e.SaveOnServer || !GuardApiProxyIsReady())
            {
                return;
            }
            
            var userSetting = UserSettingsHelper.Create(e.SettingName, e.Value);
                
            ApiProxy.UpdateUserSetting(new[] { userSetting });
        }

        public void BeginGetDocumentThreads(DocumentIdentity document,
            Action<DocumentIdentity, ICollection<CommentThread>> callback, bool callbackToMainThread)
        {
            // If all threads are already loaded, no need to load threads explicitly
            if (IsLoaded)
            {
                // Once everything is loaded, the answer comes straight from memory: threads for
                // this document that also pass the current Filter.
                var documentThreads = Threads
                    .Where(t => t.RelatesTo(document) && Filter(t)).ToList();

                CallbackUtils.Invoke(() => callback(document, documentThreads), callbackToMainThread);
                return;
            }

            // Dispatcher.Invoke returns as soon as the async lambda reaches its first await; the
            // rest runs later on the dispatcher. The callback can receive null if
            // GetCommentThreadsAsync fails its guard.
            Application.Current.Dispatcher.Invoke(async () =>
            {
                var targetDocument = document;
                var documentThreads = await GetCommentThreadsAsync([targetDocument], false);

                CallbackUtils.Invoke(() => callback(targetDocument, documentThreads), callbackToMainThread);
            });
        }

        public async ValueTask<ICollection<CommentThread>> GetCommentThreadsAsync(
            IEnumerable<DocumentIdentity> documentFilter = null, bool force = false, bool ignoreUserSettings = false)
        {
            // Fast-fail if ApiProxy is not ready, or if we are not connected to the project server
            if (!GuardApiProxyIsReady()  || !ProjectInfo.IsSharedWithMe && !DxpHelper.IsConnectedToProjectServer(ProjectInfo.ServerGUID))
            {
                return null;
            }
            
            // This first check lets callers skip the semaphore once loading is done. The flags are
            // checked again inside, so a caller that waited does not repeat a load that finished
            // meanwhile.
            if (!isCommentThreadsLoaded || !isFilterSettingsLoaded)
            {
                await semaphore.WaitAsync();

                try
                {
                    var tasks = new List<Task>();

                    if (!isFilterSettingsLoaded)
                    {
                        tasks.Add(DoLoadUserSettings());
                    }

                    if (!isCommentThreadsLoaded)
                    {
                        tasks.Add(DoGetCommentThreads());
                    }

                    // Both loads run at the same time; an exception from either is raised here
                    // after the semaphore is released.
                    await Task.WhenAll(tasks);
                }
                finally
                {
                    // Releasing in finally stops a failed load from blocking every later caller.
                    semaphore.Release();
                }
            }

            // If the thread load returned early without setting its flag, this yields an empty
            // array, and the next call tries again.
            return GetLoadedCommentThreads(documentFilter, ignoreUserSettings);
        }

        public override ICollection<CommentThread> GetLoadedCommentThreads(
            IEnumerable<DocumentIdentity> documentFilter = null, bool ignoreUserSettings = false)
        {
            // Until threads are loaded, an empty array is returned instead of the base class's
            // view.
            return !isCommentThreadsLoaded ? Array.Empty<CommentThread>() : base.GetLoadedCommentThreads(documentFilter, ignoreUserSettings);
        }
        
        private async Task DoLoadUserSettings()
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }
            
            var savedSettings = await ApiProxy.GetUserSettings();

            // Settings are applied only when the server returned at least one. The flag below is
            // still set, so an empty answer is not requested again until Reset. If the request
            // throws, the flag stays false.
            if (savedSettings is not null && savedSettings.Any())
            {
                UserSettingsHelper.ApplyUserSettings(CommentsUserSettings, savedSettings,
                    ConnectionsProvider.GetPortalUserID(),
                    TaskProviderGuard(TaskProvider.Jira));
            }

            isFilterSettingsLoaded = true;
        }

        private async Task DoGetCommentThreads()
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }

            // Update project access rights
            UpdateProjectAccessRights(); 
            if (!ProjectInfo.AccessGranted)
            {
                isCommentThreadsLoaded = true;
                return;
            }

            // Because of ConfigureAwait(false), the dictionary writes below can run off the UI
            // thread; the flag and analytics are moved back to the dispatcher afterwards.
            var allThreads =  await ApiProxy.GetCommentThreads().ConfigureAwait(false);

            if (allThreads is null)
            {
                // A null response leaves the flag false, so a later GetCommentThreadsAsync
                // retries.
                return;
            }

            // Entries are added oldest first, keyed by Guid. If two share a Guid, the
            // later-created one stays. Invalidate does not clear the dictionary, so a reload
            // overwrites entries by Guid.
            foreach (var t in allThreads.Select(CommentsFactory.CreateThread).OrderBy(thread => thread.CreatedAt))
            {
                CommentThreads[t.Guid] = t;
            }

            // The loaded flag is set on the UI thread only after every thread is stored, and
            // analytics are sent at that point.
            await Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                isCommentThreadsLoaded = true;
                WriteDetachedCommentsAnalytics();
            }));
        }

        public override async Task<CommentThread> CreateCommentThreadAsync(CommentThread thread)
        {
            if (!GuardApiProxyIsReady())
            {
                return null;
            }

            // The annotation data is refreshed from the local thread before sending it.
            CommentsFactory.UpdateCommentThreadAnnotationData(thread);

            var createdThread = CommentsFactory.CreateThread(await ApiProxy.CreateCommentThread(thread));

            if (createdThread != null)
            {
                // The local draft is removed under its own Guid before the server copy is added,
                // so the collection never holds both.
                OnDeleteCommentThread(thread.Guid);
                OnCreateCommentThread(createdThread);
            }

            return createdThread;
        }
        
        public async Task<CommentThread> CreateGeneralTaskThreadAsync(GeneralTaskThread generalTaskThread)
        {
            if (!GuardApiProxyIsReady())
            {
                return null;
            }
            
            CommentsFactory.UpdateCommentThreadAnnotationData(generalTaskThread);

            // Unlike CreateCommentThreadAsync, this returns the created thread without adding it
            // to the local collection or raising events.
            var createdThread = await ApiProxy.CreateCommentThread(generalTaskThread);

            return createdThread != null ? CommentsFactory.CreateThread(createdThread) : null;
        }

        /// <summary>
        /// async void: the caller cannot await this or catch its exceptions.
        /// </summary>
        public override async void OnCreateTaskThread(CommentThread taskThread)
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }

            var threadId = taskThread.Properties["ThreadId"]?.ToString();
            // If this is a notification for an existing thread - pull the full thread
            if (!string.IsNullOrEmpty(threadId) && CommentThreads.ContainsKey(threadId))
            {
                // A thread already known locally is fetched again in full and passed on as an
                // update; anything else is handled by the base class as a new task thread.
                var extraThreadDetails = await ApiProxy.GetCommentThread(threadId.ToStrictID<AnnotationID>());
                var extraThreadInfo = CommentsFactory.CreateThread(extraThreadDetails);
                OnUpdateTaskThread(extraThreadInfo);
            }
            else
            {
                base.OnCreateTaskThread(taskThread);
            }
        }

        public override Task UpdateCommentThreadAsync(CommentThread thread)
        {
            if (!GuardApiProxyIsReady())
            {
                return Task.CompletedTask;
            }

            CommentsFactory.UpdateCommentThreadAnnotationData(thread);
            // Only these fields are sent; Drawing is added when the Comments 2.0 feature is
            // available.
            var fieldsToUpdate = new List<string> { "Data", "Type", "DocumentName" };
            if(IsComments20FeatureSupported)
                fieldsToUpdate.Add("Drawing");
            return ApiProxy.UpdateCommentThread(thread, fieldsToUpdate);
        }

        public override Task UpdateCommentThreadAsync(CommentThread thread, string fieldName)
        {
            // Sends a single named field, with no refresh of annotation data first.
            return !GuardApiProxyIsReady() ? Task.CompletedTask : ApiProxy.UpdateCommentThread(thread, new List<string> { fieldName });
        }

        public override async Task DeleteCommentThreadAsync(AnnotationID threadId)
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }

            // The local removal happens only after the server call completes; if that call throws,
            // the thread stays in memory.
            await ApiProxy.DeleteCommentThread(threadId);
            OnDeleteCommentThread(threadId.Value);
        }

        public override Task CreateCommentAsync(string threadId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            if (!GuardApiProxyIsReady())
            {
                return Task.CompletedTask;
            }
            // The string id is converted to a strict AnnotationID before the call.
            return ApiProxy.CreateComment(threadId.ToStrictID<AnnotationID>(), commentContent);
        }

        public override Task UpdateCommentAsync(Comment comment, IEnumerable<Mention> mentions)
        {
            return !GuardApiProxyIsReady() ? Task.CompletedTask : ApiProxy.UpdateComment(comment.ThreadId, comment.Id, comment.Content);
        }

        public override async Task DeleteCommentAsync(Comment comment)
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }
            
            await ApiProxy.DeleteComment(comment.ThreadId, comment.Id);
            // Same order as thread deletion: server first, then the local entry, found by thread
            // and comment Guids.
            OnDeleteComment(comment.ThreadGuid, comment.Guid);
        }

        public override async void PullCommentThread(string id)
        {
            if (!GuardApiProxyIsReady())
            {
                return;
            }

            var threadIDForPull = id.ToStrictID<AnnotationID>();
            // When a local copy exists, its server Id is used for the request instead of the given
            // string.
            if (TryGetCommentThread(id, out var localThread))
                threadIDForPull = localThread.Id;

            var pulledNotificationThread = CommentsFactory.CreateThread(await ApiProxy.GetCommentThread(threadIDForPull));
            if (pulledNotificationThread is null)
            {
                return;
            }
            
            // First check if it is an existing thread
            if (localThread is not null)
            {
                // TryUpdate replaces the entry only if it still holds localThread, so a change
                // made in the meantime is not overwritten.
                CommentThreads.TryUpdate(pulledNotificationThread.Guid, pulledNotificationThread, localThread);
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(new[] {pulledNotificationThread}, null));
            }
            // It is possible we got this change notification from server and the thread was excluded by the current filter results. 
            else if (!pulledNotificationThread.IsGeneralTask && TryAddCommentThread(pulledNotificationThread))
            {
                RaiseThreadChanged(
                    NotifyThreadChangedEventArgs.CreateAddChanged(new[] {pulledNotificationThread}));
            }
        }

        public override IEnumerable<string> GetUserIDs(bool includeComments)
        {
            return !isCommentThreadsLoaded ? Enumerable.Empty<string>() : base.GetUserIDs(includeComments);
        }

        protected override string[] GetFilteredUserIds(bool selectMany)
        {
            // A multi-select filter returns the stored user selection. Otherwise UserFrom decides:
            // all gives the logged-in user IDs, my gives the single UserFromID, and none or any
            // other value gives an empty array.
            if (selectMany)
            {
                return CommentsUserSettings.SelectedUsers;
            }

            switch (CommentsUserSettings.UserFrom)
            {
                case UsersFilter.all:
                    return ConnectionsProvider.GetLoggedInUserIDs();
                case UsersFilter.my:
                    return new[] { CommentsUserSettings.UserFromID };
                case UsersFilter.none:
                default:
                    return Array.Empty<string>();
            }
        }

        public Task<byte[]> GetDesignScreenshotAsync(string screenshotUrl, string threadGuid)
        {
            // When the proxy is not ready this returns a null task, not a completed one, so
            // callers must check before awaiting. The thread Guid is not used for the request.
            return !GuardApiProxyIsReady() ? null : ApiProxy.GetDesignScreenshot(screenshotUrl);
        }

        
        /// <summary>
        /// Shared projects always count as supported; otherwise the connection's feature support
        /// decides.
        /// </summary>
        public bool IsComments20FeatureSupported => 
            (ProjectInfo?.IsSharedWithMe ?? false) || ConnectionsProvider.IsCommentsFeatureSupported;

        public override void OnAddDocumentToProject(DocumentIdentity document)
        {
            // We're waiting for doc details from server
            if (!isCommentThreadsLoaded)
                return;

            base.OnAddDocumentToProject(document);
            
        }

        public override void OnRemoveDocumentFromProject(DocumentIdentity? document, string documentName)
        {
            // We're waiting for doc details from server
            if (!isCommentThreadsLoaded)
                return;

            base.OnRemoveDocumentFromProject(document, documentName);
        }

        /// <summary>
        /// Flags and threads are cleared and the old proxy is cleaned up first. The access-rights
        /// refresh then reads ApiProxy, which creates a fresh proxy at once.
        /// </summary>
        public override void Reset()
        {
            isCommentThreadsLoaded = false;
            isFilterSettingsLoaded = false;
            CommentThreads.Clear();
            
            apiProxy?.Cleanup();
            apiProxy = null;

            UpdateProjectAccessRights();
            base.Reset();
        }

        public override void Invalidate()
        {
            // Threads and the proxy are kept, but the cleared flag makes the next
            // GetCommentThreadsAsync fetch threads again. Filter settings are not reloaded.
            isCommentThreadsLoaded = false;
            ApiProxy?.ReSubscribeNotifications();
            UpdateProjectAccessRights();
            base.Invalidate();
        }

        public string GetCommentThreadLink(string selectedThreadID)
        {
            return ProjectSettings.GetCommentThreadLink(ProjectInfo, selectedThreadID);
        }

        public Task RestoreDetachedCommentsAsync(DocumentIdentity oldDocument, DocumentIdentity newDocument)
        {
            // ToArray takes a snapshot before the documents change below; afterwards these threads
            // no longer relate to oldDocument.
            var detachedThreads = Threads.Where(t => t.RelatesTo(oldDocument)).ToArray();
            if (!detachedThreads.Any())
            {
                return Task.CompletedTask;
            }
            
            foreach (var detachedThread in detachedThreads)
            {
                detachedThread.Document = newDocument;
            }
            
            // Listeners see the moved threads as added before the server updates, which include
            // DocumentName, run concurrently.
            RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateAddChanged(detachedThreads));
            
            var restoreTasks = new List<Task>();
            foreach (var thread in detachedThreads)
            {
                restoreTasks.Add(UpdateCommentThreadAsync(thread));
            }
                
            return Task.WhenAll(restoreTasks);
        }

        private IEnumerable<CommentThread> GetDetachedComments()
        {
            if (Threads.IsNullOrEmpty())
            {
                return Enumerable.Empty<CommentThread>();
            }

            // If the project's document list is unavailable, no thread counts as detached.
            var documentsInfo = EdpHelper.GetProjectDocumentsOrdered(ProjectInfo.ManagedProjectGUID);
            if (documentsInfo is null)
            {
                return Enumerable.Empty<CommentThread>();
            }

            // A thread is detached when no project document matches it; the query is evaluated
            // lazily.
            return Threads.Where(c => !documentsInfo.TryGetFor(c, out _));
        }

        private void WriteDetachedCommentsAnalytics()
        {
            // Prevent Analytics events duplications as GetCommentThreadsAsync can be called on project open process steps mulipcations
            
            var projectGuidHash = ProjectInfo.ManagedProjectGUID.GetHashCode();
            // This check uses the same hash that is stored later, so each project is reported at
            // most once while the process runs.
            if (TrackedProjects.Contains(projectGuidHash))
                return;

            var detachedThreads = GetDetachedComments().ToArray();
            
            if (!detachedThreads.Any())
                return;

            // The project is recorded only when detached threads exist, so a project with none is
            // checked again on later loads.
            TrackedProjects.Add(projectGuidHash);
            Analytics.TrackServerScopeFeature("Comments",  "ProjectGUIDHash.DetachedComments",
                projectGuidHash);
            // Groups by document type to send one count per type. For example, two detached
            // threads on type-A documents and one on type-B send A.Detached with 2 and B.Detached
            // with 1.
            var detachedData = detachedThreads.GroupBy(
                c => CommonHelper
                    .GetDocumentTypeForAnalytics(c.Document.DocumentName));
        
            foreach (var group in detachedData)
            {
                Analytics.TrackServerScopeFeature("Comments", $"{group.Key}.Detached", group.Count());
            }
        }
        
        public Task<string> UploadCommentAttachmentAsync(AnnotationID threadId, byte[] bytes)
        {
            // Without a ready proxy this gives an empty string; otherwise the bytes are sent as
            // base64 with a MIME type prefix.
            return !GuardApiProxyIsReady() ? Task.FromResult<string>(string.Empty) : ApiProxy.UploadImageAttachment(threadId, CommentsFactory.ToBase64StringWithMimeType(bytes));
        }

        public override void Cleanup()
        {
            // The base class is cleaned up before the proxy is dropped; the next ApiProxy access
            // creates a new one.
            base.Cleanup();
            apiProxy?.Cleanup();
            apiProxy = null;
        }

        public List<TaskProvider> GetAvailableTaskProviders()
        {
            // A missing proxy gives an empty list, not null.
            return ApiProxy?.GetTaskProviders() ?? new List<TaskProvider>();
        }

        public IProjectTasksProvider GetTaskProvider(TaskProvider providerType)
        {
            return ApiProxy?.GetTaskProvider(providerType);
        }



        protected override bool TaskProviderGuard(CommentThread thread)
        {
            // True only for a thread bound to a task whose source provider is available.
            return thread?.TaskBinding != null && TaskProviderGuard(thread.TaskBinding.Source);
        }

        protected override bool TaskProviderGuard(TaskProvider provider)
        {
            return GetTaskProvider(provider) != null;
        }

        private bool GuardApiProxyIsReady()
        {
            // A missing proxy counts as not ready.
            return ApiProxy?.IsReady ?? false;
        }

        private void UpdateProjectAccessRights()
        {
            // A missing proxy counts as no read access, so AccessGranted is set to false.
            var hasReadAccess = ApiProxy?.GetHasReadAccessOnProject() ?? false;
            ProjectInfo.UpdateAccessGranted(hasReadAccess);
        }
    }
}
