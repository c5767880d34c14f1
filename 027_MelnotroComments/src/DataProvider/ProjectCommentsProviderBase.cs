/*
 * Keeps an in-memory cache of a project's comment and task threads, keyed case-insensitively by
 * thread GUID, and turns incoming project and document events into ThreadChanged notifications.
 * Event handlers look threads up through TryGetCommentThread, which falls back to matching a task
 * binding id. They then change the cached thread and raise the notification through the
 * overridable RaiseThreadChanged. Filter combines the user settings, the document set by
 * SetActiveDocument, the provider kind and user ids from the derived class to decide what
 * GetLoadedCommentThreads returns. Changes to user settings and temporary per-document visibility
 * both surface as FilterChanged events, while derived classes supply storage calls, counts,
 * task-provider guards and the user ids to filter by.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using RT_Workspace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Comments.DataProvider
{
    /// <summary>
    /// Provides unified cross probe functionality for all standard Melnotro place<->comment data transitions.
    /// </summary>
    internal abstract class ProjectCommentsProviderBase
    {
        protected readonly IProjectSettings ProjectSettings;
        protected readonly IUserConnectionsProvider ConnectionsProvider;
        protected readonly IDesignScreenshotService DesignScreenshotService;

        /// <summary>
        /// Thread cache keyed by thread Guid with an OrdinalIgnoreCase comparer, so "AB12" and
        /// "ab12" are one entry; TryAdd on an existing key returns false instead of throwing.
        /// </summary>
        protected readonly ConcurrentDictionary<string, CommentThread> CommentThreads;

        /// <summary>
        /// Documents whose comments stay visible while the global ShowCommentsOnDocument setting is
        /// off. The list can hold the same document more than once, because adding never checks for
        /// an existing entry.
        /// </summary>
        private readonly IList<DocumentIdentity> forceDisplayComments;

        /// <summary>
        /// Contains all comments from the project.
        /// </summary>
        /// <param name="project">Comments project info.</param>
        public ProjectCommentsProviderBase(IProjectInfo project, IProjectSettings settings, IUserConnectionsProvider connectionsProvider,
            IDesignScreenshotService designScreenshotService)
        {
            ProjectInfo = project;
            ProjectSettings = settings;
            ConnectionsProvider = connectionsProvider;
            DesignScreenshotService = designScreenshotService;

            // The ignore-case comparer lets event payloads that differ only in GUID casing still
            // find the cached thread.
            CommentThreads = new ConcurrentDictionary<string, CommentThread>(StringComparer.OrdinalIgnoreCase);
            forceDisplayComments = new List<DocumentIdentity>();

            CommentsUserSettings = new UserSettings();
            // With this subscription every user-setting change reaches
            // CommentsUserSettings_UserSettingsChanged and from there listeners of FilterChanged.
            CommentsUserSettings.UserSettingChanged += CommentsUserSettings_UserSettingsChanged;
        }

        /// <summary>
        /// true only after LoadCommentsCommand/LoadDataAndProcessDeferredChangeCommand has been executed in mf.
        /// </summary>
        public abstract bool IsLoaded { get; }

        public IProjectInfo ProjectInfo { get; }

        public UserSettings CommentsUserSettings { get; }

        public abstract bool IsNativeAnnotationAPI { get; }
        /// <summary>
        /// Total comment/task threads count 
        /// </summary>
        public abstract int TotalThreadsCount { get; }
        /// <summary>
        /// Comment count with CommentStatus.Posted
        /// </summary>
        public abstract int PostedThreadsCount { get; }
        /// <summary>
        /// The derived class returns the user ids to filter by; an empty array turns the user
        /// filter off in FilterByUsers, and selectMany is true there when either task provider
        /// guard holds.
        /// </summary>
        protected abstract string[] GetFilteredUserIds(bool selectMany);

        public abstract Task<CommentThread> CreateCommentThreadAsync(CommentThread thread);

        public abstract Task UpdateCommentThreadAsync(CommentThread thread);

        public abstract Task UpdateCommentThreadAsync(CommentThread thread, string fieldName);

        public abstract Task DeleteCommentThreadAsync(AnnotationID threadId);

        public abstract Task CreateCommentAsync(string threadId, AnnotationItemsList<ContentBlockModel> commentContent);

        public abstract Task UpdateCommentAsync(Comment comment, IEnumerable<Mention> mentions);

        public abstract Task DeleteCommentAsync(Comment comment);

        /// <summary>
        /// Provider guards supplied by inheritors; FilterByUsers calls the provider overload with
        /// LwTask and Jira to choose between single-id and participant matching.
        /// </summary>
        protected abstract bool TaskProviderGuard(CommentThread thread);

        protected abstract bool TaskProviderGuard(TaskProvider provider);

        /// <summary>
        /// shared access to comment threads collection for inheritors
        /// </summary>
        protected ICollection<CommentThread> Threads
        {
            get
            {
                return CommentThreads.Values;
            }
        }

        /// <summary>
        /// Nullable to cover the situation where comments are available but there is no active document (e.g. no design open at all down the road)
        /// was broken with a47bce2 and has been adapted by use of DocumentIdentity.Undefined, which is equivalent to "docak.Owner == null"
        /// </summary>
        public DocumentIdentity ActiveDocument
        {
            get
            {
                // The field is read once, so the null check and the identity lookup see the same
                // document even if SetActiveDocument replaces it in between; no document gives
                // DocumentIdentity.Undefined.
                var activeDoc = this.activeDocument;
                return activeDoc == null ? DocumentIdentity.Undefined : DocumentIdentityRules.GetIdentity(activeDoc);
            }
        }

        public bool ShowCommentsOnDocument
        {
            get
            {
                return CommentsUserSettings.ShowCommentsOnDocument;
            }
        }

        public bool IsInvitationFeatureSupported => ConnectionsProvider.IsInvitationFeatureSupported;

        #region Notifications
        public event EventHandler<NotifyThreadChangedEventArgs> ThreadChanged;

        public event EventHandler<FilterChangedEventArgs> FilterChanged;

        public event EventHandler<DocumentActivatedEventArgs> ActiveDocumentChanged;

        public event EventHandler<DocumentRemovedEventArgs> DocumentRemoved;
        #endregion

        #region User settings subscription processing
        protected virtual void CommentsUserSettings_UserSettingsChanged(object sender, UserSettingChangedEventArgs e)
        {
            // Only switching the global setting off clears the temporary list; switching it on
            // leaves the list alone, and AreCommentsVisibleOn returns true for every document
            // anyway while the setting is on.
            if (e.SettingName == nameof(UserSettings.ShowCommentsOnDocument) && !CommentsUserSettings.ShowCommentsOnDocument)
            {
                forceDisplayComments.Clear();
            }

            // The sender is cast to UserSettings, so this handler expects the event to come from a
            // UserSettings instance; otherwise the cast throws InvalidCastException.
            FilterChanged?.Invoke(this, new FilterChangedEventArgs((UserSettings)sender, e.SettingName));
        }
        #endregion

        #region Overridable raise ThreadChanged
        /// <summary>
        /// Every add, update, remove, reset and invalidate notification in this class passes
        /// through here, so an override can intercept or reshape all of them in one place.
        /// </summary>
        protected virtual void RaiseThreadChanged(NotifyThreadChangedEventArgs args) => ThreadChanged?.Invoke(this, args);
        #endregion

        public virtual void Reset()
        {
            RaiseThreadChanged(new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Reset));
        }

        public virtual void Invalidate()
        {
            RaiseThreadChanged(new NotifyThreadChangedEventArgs(NotifyThreadChangedAction.Invalidate));
        }

        /// <summary>
        /// The base class always allows placing a comment; derived providers can override this to
        /// veto it.
        /// </summary>
        public virtual bool PreviewPlaceComment() => true;

        #region Document settings
        public void ShowCommentsOnDocumentTemporary(DocumentIdentity document, bool visibility)
        {
            if (visibility)
            {
                // Duplicates are kept: showing the same document twice adds two entries, and both
                // are removed by a single hide call below.
                forceDisplayComments.Add(document);
            }
            else
            {
                // Walking backwards lets RemoveAt drop matches without shifting entries that have
                // not been checked yet, so every entry equal to the document is removed.
                for (var i = forceDisplayComments.Count - 1; i >= 0; i--)
                {
                    if (DocumentIdentityRules.IsTheSameAs(forceDisplayComments[i], document))
                    {
                        forceDisplayComments.RemoveAt(i);
                    }
                }
            }

            // The event is raised under the ShowCommentsOnDocument setting name, so listeners
            // re-check visibility exactly as for a global toggle. It fires even when nothing was
            // removed.
            FilterChanged?.Invoke(this, new FilterChangedEventArgs(CommentsUserSettings, nameof(UserSettings.ShowCommentsOnDocument)));
        }

        IDocumentInfo? activeDocument;
        public void SetActiveDocument(IDocumentInfo? document)
        {
            // Filter reads this raw field directly, while ActiveDocument converts it to an
            // identity on each read.
            activeDocument = document;
            ActiveDocumentChanged?.Invoke(this, new DocumentActivatedEventArgs(document));
        }

        /// <summary>
        /// Checks run cheapest first: a disabled filter passes everything, then the
        /// current-document and unresolved checks, and only then provider and user checks. For
        /// example, with UnresolvedOnly set, a resolved thread is rejected before
        /// GetFilteredUserIds is ever called.
        /// </summary>
        public virtual bool Filter(CommentThread thread)
        {
            if (!CommentsUserSettings.IsFilterEnabled)
            {
                return true;
            }

            if (CommentsUserSettings.CurrentDocumentOnly && !thread.RelatesTo(activeDocument))
            {
                return false;
            }

            if (CommentsUserSettings.UnresolvedOnly && thread.IsResolved)
            {
                return false;
            }

            // A thread counts as a task only when its binding carries an Id; a binding without an
            // Id is filtered as a plain comment.
            var isTaskThread = thread.TaskBinding?.Id != null;

            return FilterByProvider(thread, isTaskThread) && FilterByUsers(thread, isTaskThread);
        }
        #endregion

        private bool FilterByProvider(CommentThread thread, bool isTaskThread)
        {
            // Example: with ProviderFrom set to jira, a thread bound to LwTask gives false and a
            // plain comment thread gives false. ProviderFrom all and any other enum value let
            // every thread through.
            switch (CommentsUserSettings.ProviderFrom)
            {
                case ProvidersFilter.comment: return !isTaskThread;
                case ProvidersFilter.lwtask: return isTaskThread && thread.TaskBinding.Source == TaskProvider.LwTask;
                case ProvidersFilter.jira: return isTaskThread && thread.TaskBinding.Source == TaskProvider.Jira;
                case ProvidersFilter.all:
                default: return true;
            }
        }

        private bool FilterByUsers(CommentThread thread, bool isTaskThread)
        {
            // When either task provider guard holds, each thread is matched by one id only, its
            // assignee for tasks or its creator for comments; otherwise any participant can match.
            bool FilterByAssigneeOrCreatedBy = TaskProviderGuard(TaskProvider.LwTask) || TaskProviderGuard(TaskProvider.Jira);
            var filteredUserIds = GetFilteredUserIds(FilterByAssigneeOrCreatedBy);
            if (filteredUserIds.Length == 0)
            {
                return true;
            }

            if (FilterByAssigneeOrCreatedBy)
            {
                var id = isTaskThread ? thread.AssignedTo : thread.CreatedBy;
                return filteredUserIds.Contains(id);
            }

            // Plain comment threads also count comment authors, editors and mentioned users, but
            // task threads count only creator and assignee. Example: a comment mentions "bob" and
            // the filter holds "BOB"; the ignore-case intersection finds a match.
            return GetThreadUsers(thread, !isTaskThread).Intersect(filteredUserIds, StringComparer.OrdinalIgnoreCase).Any();
        }
        #region GetComments
        /// <summary>
        /// A null documentFilter accepts every document, while an empty one matches nothing because
        /// Any on an empty sequence is false. ignoreUserSettings bypasses Filter, and ToArray fixes
        /// the result at the time of the call.
        /// </summary>
        public virtual ICollection<CommentThread> GetLoadedCommentThreads(IEnumerable<DocumentIdentity> documentFilter = null, bool ignoreUserSettings = false)
        {
            return Threads
                .Where(t => (documentFilter == null || documentFilter.Any(t.RelatesTo)) && (ignoreUserSettings || Filter(t)))
                .ToArray();
        }

        public CommentThread GetCommentThread(string threadId)
        {
            // Gives null when neither the Guid key nor any task binding id matches.
            TryGetCommentThread(threadId, out var thread);
            return thread;
        }

        #endregion

        public IEnumerable<string> GetUserIDs() => GetUserIDs(true);

        public virtual IEnumerable<string> GetUserIDs(bool includeComments)
        {
            // The set uses the default comparer, so ids differing only in case are returned as
            // separate entries.
            var result = new HashSet<string>();
            foreach (var item in Threads)
            {
                result.UnionWith(GetThreadUsers(item, includeComments));
            }

            return result;
        }

        private IEnumerable<string> GetThreadUsers(CommentThread thread, bool includeComments)
        {
            if (thread is null)
            {
                return Enumerable.Empty<string>();
            }

            // The set merges a creator who is also the assignee into one entry; null or empty ids
            // can enter here and are dropped by the final Where.
            HashSet<string> result = new HashSet<string>()
            {
                thread.CreatedBy,
                thread.AssignedTo
            };

            if (includeComments)
            {
                foreach (var item in thread.Comments.SelectMany(c => GetCommentUsers(c)))
                {
                    result.Add(item);
                }
            }

            return result.Where(id => !string.IsNullOrEmpty(id));
        }

        /// <summary>
        /// Iterator that yields nothing for a null comment; CreatedBy and ModifiedBy may be empty,
        /// and GetThreadUsers removes those afterwards.
        /// </summary>
        private IEnumerable<string> GetCommentUsers(Comment comment)
        {
            if (comment is null)
            {
                yield break;
            }

            yield return comment.CreatedBy;
            yield return comment.ModifiedBy;
            foreach (var item in comment.GetMentions().Select(m => m.Id))
            {
                yield return item;
            }
        }

        public string GetLoggedInProjectUserId()
        {
            // Projects shared with the user are identified by the portal account, all others by
            // the server account.
            return ProjectInfo.IsSharedWithMe
                ? ConnectionsProvider.GetPortalUserID()
                : ConnectionsProvider.GetServerUserID();
        }

        #region Project events processing
        public virtual void OnCreateCommentThread(CommentThread thread)
        {
            // A duplicate Guid makes TryAdd fail and suppresses the event. A new thread outside
            // the project's documents stays cached but is not announced, unless its document kind
            // is "BOM".
            if (TryAddCommentThread(thread) && RelatesToProjectDocuments(ProjectInfo.ManagedProjectGUID, thread))
            {
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateAddChanged(thread));
            }
        }

        public virtual void OnUpdateCommentThread(CommentThread sourceThread)
        {
            // Updates never create threads: an unknown Guid, with no matching task binding id
            // either, is ignored.
            if (!TryGetCommentThread(sourceThread.Guid, out var threadToUpdate))
            {
                return;
            }

            // Scalar fields are copied first, then the comment list is merged, and only then are
            // listeners told so they see the finished state.
            threadToUpdate.CopyFrom(sourceThread);
            threadToUpdate.UpdateComments(sourceThread.Comments);

            RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(threadToUpdate));
        }

        public virtual void OnDeleteCommentThread(string threadGuid)
        {
            if (TryRemoveCommentThread(threadGuid, out var removedThread))
            {
                // The out value is checked as well, so the remove event is only raised with a
                // thread that was actually taken out of the cache.
                if (removedThread is not null)
                {
                    RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateRemoveChanged(removedThread));
                }
            }
        }

        public virtual void OnCreateComment(CommentThread thread, Comment newComment)
        {
            // A known thread gets the comment appended, but listeners hear of it only when the
            // incoming thread relates to a project document.
            if (TryGetCommentThread(thread.Guid, out var threadToUpdate))
            {
                threadToUpdate.AddComment(newComment);

                if (RelatesToProjectDocuments(ProjectInfo.ManagedProjectGUID, thread))
                {
                    RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(threadToUpdate));
                }
            }
            else
            {
                // For an unknown thread the comment is attached to the incoming thread, which then
                // takes the normal creation path with its duplicate and relevance checks.
                thread.AddComment(newComment);
                OnCreateCommentThread(thread);
            }
        }

        public virtual void OnDeleteComment(string threadGuid, string commentGuid)
        {
            CommentThread thread;
            // Without a usable thread Guid, every cached thread is scanned for one holding the
            // comment Guid.
            if (string.IsNullOrEmpty(threadGuid) || !TryGetCommentThread(threadGuid, out thread))
            {
                thread = Threads.FirstOrDefault(t => t.HasComment(commentGuid));
            }

            if (thread is null)
            {
                return;
            }

            thread.RemoveComment(commentGuid);
            // Deleting the last comment deletes the whole thread, so listeners get a remove event
            // instead of an update.
            if (!thread.Comments.Any())
            {
                // removed last comment in thread
                OnDeleteCommentThread(thread.Guid);
                return;
            }

            RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(thread));
        }

        public virtual void OnCreateTaskThread(CommentThread taskThread)
        {
            // Unlike OnCreateCommentThread, task threads are announced without checking whether
            // they relate to project documents.
            if (TryAddCommentThread(taskThread))
            {
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateAddChanged(taskThread));
            }
        }

        // for YouTrack and Redmine tasks
        public void OnUpdateTaskThread(CommentThread updatedTaskThread)
        {
            // The thread is found by its "ThreadId" extra property when that is non-empty,
            // otherwise by its Guid. The lookup can also hit a task binding id.
            var threadId = updatedTaskThread.GetExtraProperty("ThreadId").AsNullIfEmpty() ?? updatedTaskThread.Guid;
            CommentThread taskThread;
            if (TryGetCommentThread(threadId, out taskThread))
            {
                // Only assignee, modification info and resolution are taken over; other thread
                // fields keep their cached values.
                taskThread.AssigneeUserInfo = updatedTaskThread.AssigneeUserInfo;
                taskThread.ModifiedAt = updatedTaskThread.ModifiedAt;
                taskThread.ModifiedByUserInfo = updatedTaskThread.ModifiedByUserInfo;
                taskThread.IsResolved = updatedTaskThread.IsResolved;
                // generalTask thread on first establish does not have any binding object
                if (taskThread.TaskBinding is not null && updatedTaskThread.TaskBinding is not null)
                {
                    taskThread.TaskBinding.Description = updatedTaskThread.TaskBinding.Description;
                    taskThread.TaskBinding.Hrid = updatedTaskThread.TaskBinding.Hrid;
                    taskThread.TaskBinding.Summary = updatedTaskThread.TaskBinding.Summary;
                    taskThread.TaskBinding.Status = updatedTaskThread.TaskBinding.Status;
                    taskThread.TaskBinding.Priority = updatedTaskThread.TaskBinding.Priority;
                }

                // ACCS doesn't send notification about change in task that also includes task comment notification, so as WA, copy first comment (if any was sent in thread) to incoming thread 
                // when on sync client
                if (taskThread.IsGeneralTask)
                {
                    // The earliest comment by CreatedAt on each side is treated as the task
                    // message. Its content is copied only when both threads have at least one
                    // comment.
                    var oldTaskComment = taskThread.Comments.OrderBy(c => c.CreatedAt).FirstOrDefault();
                    var newTaskComment = updatedTaskThread.Comments.OrderBy(c => c.CreatedAt).FirstOrDefault();
                    if (oldTaskComment is not null && newTaskComment is not null)
                    {
                        oldTaskComment.CopyFrom(newTaskComment);
                    }
                }

                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(taskThread));
            }
        }

        public void OnUpdateGeneralTaskComment(string taskGuid, Comment taskMessage)
        {
            if (taskMessage is null)
            {
                return;
            }

            if (TryGetCommentThread(taskGuid, out var taskThread))
            {
                // Upsert by comment Guid: an existing message is updated in place, an unknown one
                // is appended. Either way an update event follows.
                if (taskThread.HasComment(taskMessage.Guid))
                {
                    taskThread.UpdateComment(taskMessage);
                }
                else
                {
                    taskThread.AddComment(taskMessage);
                }
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(taskThread));
            }
        }

        private bool RelatesToProjectDocuments(string managedProjectGUID, CommentThread thread)
        {
            // BOM threads count as project-related without querying the project's document list.
            if (thread.Document.DocumentKind == "BOM") return true;

            // Threads of other document kinds relate to the project when they match any document
            // returned for the managed project GUID.
            var projectDocuments = EdpHelper.GetProjectDocuments(managedProjectGUID);
            return projectDocuments.Any(thread.RelatesTo);
        }

        /// <summary>
        /// Base implementation does nothing, so a pull request on a provider without an override
        /// has no effect.
        /// </summary>
        public virtual void PullCommentThread(string id)
        {
            // empty, implement in supported dataprovider-s
        }

        public void OnReleaseCommentThreadActiveDialogLock(string threadID)
        {
            if (TryGetCommentThread(threadID, out var commentThread))
            {
                // The lock flag is cleared before the update event, so listeners see the thread as
                // unlocked.
                commentThread.IsLockedByActiveDialog = false;
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateUpdateChanged(commentThread));
            }
        }
        #endregion

        /// <summary>
        /// Example: with the global setting off and document D added once through
        /// ShowCommentsOnDocumentTemporary, only D and documents equal to it under IsTheSameAs
        /// report true.
        /// </summary>
        public bool AreCommentsVisibleOn(DocumentIdentity document) => ShowCommentsOnDocument || forceDisplayComments.Any(doc => DocumentIdentityRules.IsTheSameAs(doc, document));

        #region Document events processing
        public virtual void OnAddDocumentToProject(DocumentIdentity document)
        {
            // Threads hidden by the current filter are not announced when a document is added, and
            // no event is raised when none remain.
            var documentComments = Threads.Where(t => t.RelatesTo(document) && Filter(t)).ToArray();
            if (documentComments.Any())
            {
                RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateAddChanged(documentComments));
            }
        }

        public virtual void OnRemoveDocumentFromProject(DocumentIdentity? document, string documentName)
        {
            if (document != null)
            {
                // Unlike the add path, removal ignores the filter, so listeners clear every thread
                // tied to the document, hidden ones included.
                var threads = Threads.Where(thread => thread.RelatesTo(document.Value)).ToArray();
                if (threads.Any())
                {
                    RaiseThreadChanged(NotifyThreadChangedEventArgs.CreateDocumentClearedArgs(document.Value, threads));
                }
            }
            else if (!string.IsNullOrEmpty(documentName))
            {
                // With no identity but a name, only a DocumentRemoved event carrying the name and
                // project GUID is raised; with neither, nothing happens.
                DocumentRemoved?.Invoke(this, new DocumentRemovedEventArgs(documentName, ProjectInfo.ManagedProjectGUID));
            }
        }
        #endregion

        public virtual void Cleanup()
        {
            // empty, implement in supported dataprovider-s 
        }

        protected bool TryGetCommentThread(string id, out CommentThread commentThread)
        {
            // A direct Guid hit is tried first; otherwise every cached thread is scanned for a
            // task binding whose Id matches the given id through SameText.
            if (CommentThreads.TryGetValue(id, out commentThread))
            {
                return true;
            }

            commentThread = Threads.FirstOrDefault(thread =>
            {
                var taskBinding = thread.TaskBinding;
                return taskBinding is null ? false : taskBinding.Id.Value.SameText(id);
            });

            return commentThread is not null;
        }

        /// <summary>
        /// Tries to remove comment thread from cache
        /// </summary>
        /// <param name="id">thread ID to remove</param>
        /// <param name="commentThread">removed comment thread, if succeeded</param>
        /// <returns>true, if comment thread with given ID existed and was removed, otherwise false</returns>
        protected bool TryRemoveCommentThread(string id, out CommentThread commentThread)
        {
            commentThread = null;
            // A direct Guid key is removed first; otherwise the thread whose task binding id
            // matches is looked up, and its own Guid is used for the removal.
            if (CommentThreads.ContainsKey(id))
            {
                return CommentThreads.TryRemove(id, out commentThread);
            }

            var thread = Threads.FirstOrDefault(thread =>
            {
                var taskBinding = thread.TaskBinding;
                return taskBinding is null ? false : taskBinding.Id.Value.SameText(id);
            });

            return thread is null ? true : CommentThreads.TryRemove(thread.Guid, out commentThread);
        }

        /// <summary>
        /// Tries to add comment thread to local comments cache
        /// </summary>
        /// <param name="commentThread">comment thread to save</param>
        /// <returns>true, if comment thread was saved in cache, otherwise false</returns>
        protected bool TryAddCommentThread(CommentThread commentThread)
        {
            // Threads are cached under their Guid, so adding a second thread with the same Guid in
            // any casing returns false and keeps the first one.
            return CommentThreads.TryAdd(commentThread.Guid, commentThread);
        }

    }
}
