/*
 * Builds the comment-thread API layer for one project: it gets its history, design-review and
 * projects repositories from RepositoryFactory, while derived classes supply the comments
 * repository and the task providers. Each public command first reads the project's session id and
 * quietly returns null, an empty result or a finished task when there is none. Threads that are
 * read get extra data from the other services: revision tags or release details from the project
 * history, and names and links from design reviews. Cleanup unsubscribes the task providers and
 * drops the repositories, after which IsReady reports false.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.LocalApi;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Dxp.Classes;
using Microsoft.Practices.ObjectBuilder2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Comments.DataProvider.API
{
    internal abstract class ApiProxyBase
    {
        /// <summary>
        /// Project, settings and connections provider are set once in the constructor and read by
        /// every command to get the entity id, session id and service URLs.
        /// </summary>
        protected readonly IProjectInfo Project;
        protected readonly IProjectSettings Settings;
        protected readonly IUserConnectionsProvider ConnectionsProvider;
        /// <summary>
        /// Never assigned here except to null in Cleanup, so IsReady and every command depend on a
        /// derived class setting it.
        /// </summary>
        protected ICommentsRepository CommentsRepository { get; set; }
        protected IProjectsRepository ProjectsRepository;
        private IProjectHistoryRepository projectHistoryRepository;
        private IDesignReviewRepository designReviewRepository;
        
        /// <summary>
        /// Filled by the derived LoadTaskProviders; Cleanup unsubscribes and empties it.
        /// </summary>
        protected readonly Dictionary<TaskProvider, IProjectTasksProvider> TaskProviders = new Dictionary<TaskProvider, IProjectTasksProvider>();

        protected ApiProxyBase(IProjectInfo project, IProjectSettings settings, IUserConnectionsProvider connectionsProvider)
        {
            Project = project;
            Settings = settings;
            ConnectionsProvider = connectionsProvider;
            CreateRepositories();
        }

        /// <summary>
        /// Runs from the base constructor, so an override executes before the derived constructor
        /// body. Repositories whose service URL is empty come back null, and the Fill methods then
        /// skip their enrichment.
        /// </summary>
        protected virtual void CreateRepositories()
        {
            projectHistoryRepository = RepositoryFactory.CreateHistoryRepository(Project, Settings);
            designReviewRepository = RepositoryFactory.CreateDesignReviewRepository();
            ProjectsRepository = RepositoryFactory.CreateProjectsRepository(Project, Settings);

            LoadTaskProviders();
        }

        protected abstract Task LoadTaskProviders();

        public virtual bool IsReady => CommentsRepository != null;

        /// <summary>
        /// Projects shared with the current user count as supported whatever the connection
        /// reports; this gates the user-settings and screenshot commands.
        /// </summary>
        protected bool IsComments20Supported => Project.IsSharedWithMe || ConnectionsProvider.IsCommentsFeatureSupported;

        #region Common commands

        public List<TaskProvider> GetTaskProviders()
        {
            return TaskProviders.Keys.ToList();
        }

        /// <summary>
        /// Returns null for a provider type that was never loaded, or after Cleanup.
        /// </summary>
        public IProjectTasksProvider GetTaskProvider(TaskProvider providerType)
        {
            TaskProviders.TryGetValue(providerType, out var provider);
            return provider;
        }

        public abstract Task<List<AnnotationModel>> GetCommentThreads();

        /// <summary>
        /// Returns null when there is no session or the service finds no thread; otherwise the
        /// single thread gets both history and design-review data before it is returned.
        /// </summary>
        public async Task<AnnotationModel> GetCommentThread(AnnotationID annotationID)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return null;
            }

            var annotation = await CommentsRepository.GetCommentThread(sessionId, Project.EntityId, annotationID);

            if (annotation == null)
            {
                return null;
            }

            await FillProjectHistoryData(sessionId, new[] { annotation });
            // forceReload is false, so a review missing from the batch lookup is fetched on its
            // own.
            await FillDesignReviewData(sessionId, new List<AnnotationModel>{annotation }, forceReload: false);

            return annotation;
        }

        public Task<AnnotationModel> CreateCommentThread(CommentThread commentThread)
        {
            return CreateCommentThread(Project.EntityId, commentThread);
        }

        public Task<AnnotationModel> CreateCommentThread(EntityID entityID, CommentThread commentThread)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.FromResult<AnnotationModel>(null);
            }

            // Overwrites any source metadata the caller set, so every thread created through this
            // path carries the same source tag.
            commentThread.SourceMetadata = new AnnotationSourceMetadata { Source = "a365-comments" };

            return CommentsRepository.CreateCommentThread(sessionId, entityID, commentThread);
        }

        public Task CreateComment(AnnotationID threadId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            // A new comment is built with an empty CommentID, whereas UpdateComment passes the id
            // of the existing comment.
            var commentModel = Serialization.CommentsFactory.CreateAnnotationComment(StrictIDFactory.Empty<CommentID>(), commentContent);

            return CreateComment(Project.EntityId, threadId, commentModel);
        }

        public Task CreateComment(EntityID entityId, AnnotationID threadId, Comment comment)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            return CommentsRepository.CreateComment(sessionId, entityId, threadId, comment);
        }

        public Task UpdateAnnotationProperties(AnnotationID threadId, AnnotationPropertiesDictionary updateData)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            return CommentsRepository.UpdateCommentThread(sessionId, Project.EntityId, threadId, updateData);
        }

        public Task UpdateComment(AnnotationID threadId, CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            var commentData = Serialization.CommentsFactory.CreateAnnotationComment(commentId, commentContent);

            return CommentsRepository.UpdateComment(sessionId, Project.EntityId, threadId, commentData);
        }

        public Task DeleteCommentThread(AnnotationID threadId)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            return CommentsRepository.DeleteCommentThread(sessionId, Project.EntityId, threadId);
        }

        public Task DeleteComment(AnnotationID threadId, CommentID commentId)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            return CommentsRepository.DeleteComment(sessionId, Project.EntityId, threadId, commentId);
        }

        public virtual Task<List<UserSetting>> GetUserSettings()
        {
            // Evaluation order matters: the session id is only read when Comments 2.0 is
            // supported; either failure yields an empty list, never null.
            if (!IsComments20Supported || !GuardSessionId(out var sessionId))
            {
                return Task.FromResult(Enumerable.Empty<UserSetting>().ToList());
            }

            return CommentsRepository.GetUserSettings(sessionId, Project.EntityId);
        }

        public virtual void UpdateUserSetting(UserSetting[] userSettings)
        {
            if (!IsComments20Supported || !GuardSessionId(out var sessionId))
            {
                return;
            }

            CommentsRepository.UpdateUserSetting(sessionId, Project.EntityId, userSettings);
        }

        /// <summary>
        /// Unlike the other commands, this does not need a session id, only Comments 2.0 support.
        /// </summary>
        public Task<byte[]> GetDesignScreenshot(string screenshotUrl)
        {
            if (!IsComments20Supported)
            {
                return Task.FromResult<byte[]>(null);
            }

            return CommentsRepository.GetDesignScreenshot(screenshotUrl);
        }

        public virtual Task<string> UploadImageAttachment(AnnotationID threadId, string imageData)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.FromResult(string.Empty);
            }

            return CommentsRepository.UploadImageAttachment(sessionId, Project.EntityId, threadId, imageData);
        }

        /// <summary>
        /// Only annotations whose bindings include a VcsRevisionBindingModel are enriched, and the
        /// project history is fetched at most once per call, and not at all when no annotation
        /// qualifies.
        /// </summary>
        protected async Task FillProjectHistoryData(string sessionId, IEnumerable<AnnotationModel> annotations)
        {
            if (projectHistoryRepository == null)
            {
                return;
            }

            var bindAnnotations = annotations.Where(annotation => annotation.Bindings.FirstOrDefault<VcsRevisionBindingModel>() != null).ToList();

            if (bindAnnotations.Count == 0)
            {
                return;
            }

            var projectHistory = await projectHistoryRepository.GetProjectHistory(sessionId, Project.EntityId);

            if (projectHistory == null)
            {
                return;
            }

            FillVcsRevisionsInfo(projectHistory, bindAnnotations);
        }

        /// <summary>
        /// Takes the first design-review binding of each annotation, fetches every distinct review
        /// id in one batch, then copies the name and URL onto each binding. For example, A and B
        /// bound to r1 and C bound to r2 request {r1, r2}; if only r1 returns, A and B get r1's
        /// data and r2 is fetched alone unless forceReload is set.
        /// </summary>
        protected async Task FillDesignReviewData(string sessionId, List<AnnotationModel> annotations, bool forceReload)
        {
            if (designReviewRepository == null)
            {
                return;
            }

            var designReviewBindings = (
                from annotation in annotations
                select annotation.Bindings.FirstOrDefault<DesignReviewBindingModel>()
                into b
                where b != null
                select b)
                .ToList();

            if (designReviewBindings.Count == 0)
            {
                return;
            }

            var designReviewIdArray = designReviewBindings.Select(b => b.DesignReviewId).Distinct().ToArray();
            var designReviews = await designReviewRepository.GetDesignReviews(sessionId, Project.EntityId, designReviewIdArray, forceReload);

            // An empty batch result ends the method, so the per-review fallback lookup is never
            // tried in that case.
            if (designReviews.Count == 0)
            {
                return;
            }

            foreach (var groupedBindings in designReviewBindings.GroupBy(dr => dr.DesignReviewId))
            {
                // Review ids are compared with CommonHelper.SameText rather than plain equality.
                var linkedDesignReview = designReviews.FirstOrDefault(dr => CommonHelper.SameText(dr.DesignReviewId, groupedBindings.Key));
                if (linkedDesignReview == null)
                {
                    // With forceReload the batch result is taken as final and unmatched bindings
                    // keep their current values.
                    if (forceReload)
                    {
                        continue;
                    }

                    linkedDesignReview = await designReviewRepository.GetDesignReview(sessionId, Project.EntityId, groupedBindings.Key);

                    if (linkedDesignReview == null)
                    {
                        continue;
                    }

                    // Adding the fetched review to the list means later groups with a matching id
                    // can find it there without another request.
                    designReviews.Add(linkedDesignReview);
                }

                foreach (var binding in groupedBindings)
                {
                    binding.DesignReviewName = linkedDesignReview.DesignReviewName;
                    binding.DesignReviewUrl = linkedDesignReview.DesignReviewUrl;
                }
            }
        }

        /// <summary>
        /// An empty session id becomes null, so both missing and empty ids make the guard fail.
        /// </summary>
        protected bool GuardSessionId(out string sessionId)
        {
            sessionId = CommonHelper.AsNullIfEmpty(Settings.GetSessionId(Project));
            return sessionId != null;
        }

        /// <summary>
        /// After this, ReSubscribeNotifications has no providers to resubscribe until the
        /// dictionary is refilled.
        /// </summary>
        public virtual void Cleanup()
        {
            foreach (var taskProvider in TaskProviders.Values)
            {
                taskProvider.Unsubscribe();
            }
            TaskProviders.Clear();

            CommentsRepository = null;
            projectHistoryRepository = null;
            designReviewRepository = null;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// For each distinct revision guid, a matching history event supplies its first tag to the
        /// RevisionBindingModel bindings; when no event matches, a released item with that guid
        /// supplies version data to the ReleaseBindingModel bindings instead.
        /// </summary>
        void FillVcsRevisionsInfo(ProjectHistoryModel projectHistory, IEnumerable<AnnotationModel> annotations)
        {
            var vcsIds = annotations
                .Select(annotation => annotation.Bindings.FirstOrDefault<VcsRevisionBindingModel>().VcsRevisionGuid)
                .Distinct();

            foreach (var revisionId in vcsIds)
            {
                var projectEvent = projectHistory.Events.FirstOrDefault(@event => @event.VcsRevision.SameText(revisionId));

                if (projectEvent != null)
                {
                    var tag = projectEvent.Tags.FirstOrDefault();

                    if (tag != null)
                    {
                        var revisionUrl = Settings.GetProjectRevisionSnapshotUrl(Project, revisionId);

                        annotations.Select(annotation => annotation.Bindings.FirstOrDefault<RevisionBindingModel>(binding => binding.VcsRevisionGuid.SameText(revisionId)))
                            .Where(bindFound => bindFound != null)
                            .ForEach(vcsBinding => FillVcsRevisionTagInfo(vcsBinding, tag, revisionUrl)
                            );
                    }
                    
                    // A matching event ends the lookup for that revision even when it has no tag,
                    // so the released-items search runs only when no event matches.
                    continue;
                }

                // Released items are searched across all events, with null lists treated as empty.
                var releasedItem = projectHistory.Events
                                                 .SelectMany(@event => @event.ReleasedItems.AsEmptyIfNull())
                                                 .FirstOrDefault(item => item.ItemRevisionGuid.SameText(revisionId));

                if (releasedItem != null)
                {
                    var revisionUrl = Settings.GetProjectReleaseUrl(Project, revisionId);

                    annotations.Select(annotation => annotation.Bindings.FirstOrDefault<ReleaseBindingModel>(binding => binding.VcsRevisionGuid.SameText(revisionId)))
                        .Where(bindFound => bindFound != null)
                        .ForEach(thread => FillVcsRevisionReleaseInfo(thread, releasedItem, revisionUrl)
                        );
                }
            }

        }

        void FillVcsRevisionTagInfo(RevisionBindingModel vcsBinding, TagItemModel tagItem, string revisionUrl)
        {
            vcsBinding.RevisionUrl = revisionUrl;
            vcsBinding.Author = tagItem.CreatedByDisplayName;
            vcsBinding.Name = tagItem.Name;
            // DateTime.Parse throws FormatException if CreatedAt is not a recognizable date, which
            // would abort the whole enrichment.
            vcsBinding.DateLocal = DateTime.Parse(tagItem.CreatedAt).ToLocalTime();
            // Tag bindings carry no version, so any earlier version name is cleared.
            vcsBinding.VersionName = string.Empty;
        }

        void FillVcsRevisionReleaseInfo(ReleaseBindingModel vcsBinding, ReleasedItemModel releasedItem, string releaseUrl)
        {
            vcsBinding.RevisionUrl = releaseUrl;
            vcsBinding.VersionName = releasedItem.Version;
            vcsBinding.Name = releasedItem.Hrid;
        }

        public void ReSubscribeNotifications()
        {
            foreach (var taskProvider in TaskProviders.Values)
            {
                taskProvider.Subscribe();
            }
        }

        public bool GetHasReadAccessOnProject()
        {
            // Returns false when the projects service URL was empty or there is no session.
            if (ProjectsRepository == null || !GuardSessionId(out var sessionId))
            {
                return false;
            }

            return ProjectsRepository.GetHasReadAccessOnProject(sessionId, Project.EntityId);
        }
        #endregion

    }
}
