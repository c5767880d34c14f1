/*
 * Gives Jira and lightweight-task providers one shared base for task and comment calls, cached
 * property definitions and notification-channel subscription for a single project. Before calling
 * the repository, most operations call GuardSessionId, which reads the session id for the project
 * from the settings. Without one they return a neutral result (a completed task, null or an empty
 * list). Calls that change or list tasks also require the subclass's IsTaskActionAllowed. Property
 * definitions are cached per key in a concurrent dictionary, and a one-slot semaphore lets only
 * one repository fetch run at a time. Subscribe and Unsubscribe use the server's shared
 * notification service with the channel the subclass names.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;
using Melnotro.Dxp.Classes.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UserProfileInfo = Melnotro.Comments.Contracts.Model.UserProfileInfo;

namespace Melnotro.Comments.DataProvider
{
    using Contracts = Melnotro.Comments.Contracts.DataProvider;

    internal abstract class AnnotationTaskProviderBase
    {
        protected readonly IProjectInfo Project;
        protected readonly Contracts.IProjectSettings Settings;
        protected readonly IUserConnectionsProvider ConnectionsProvider;
        protected readonly Contracts.ITasksRepository Repository;
        /// <summary>
        /// Read by the subclasses' GetProjectStatus; it stays null until a subclass assigns it, and
        /// this base never does.
        /// </summary>
        protected ProjectTasksStatus TasksAuthStatus;

        protected abstract TaskProvider ProviderType { get; }
        protected abstract string TaskProviderSourceName { get; }
        /// <summary>
        /// Gate for the task-changing and task-listing calls below; when false they return without
        /// touching the repository.
        /// </summary>
        protected abstract bool IsTaskActionAllowed { get; }

        /// <summary>
        /// Count of one serialises every property-definition fetch, across all keys, so concurrent
        /// callers for the same uncached key do not each reach the repository.
        /// </summary>
        private readonly SemaphoreSlim getDefinitionsSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Keyed by issue type, or else by annotation id; nothing here removes entries, and the
        /// cached list itself is handed to every caller.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<PropertyDefinitionModel>> tasksPropertyDefinitions = new ConcurrentDictionary<string, List<PropertyDefinitionModel>>();

        public AnnotationTaskProviderBase(IProjectInfo project, Contracts.IProjectSettings settings, Contracts.ITasksRepository repository, string providerIcon, IUserConnectionsProvider connectionsProvider)
        {
            Project = project;
            Settings = settings;
            Repository = repository;
            ProviderIcon = providerIcon;
            ConnectionsProvider = connectionsProvider;
        }

        public string ProviderIcon { get; }

        /// <summary>
        /// The empty default makes the base Subscribe return false without contacting any service.
        /// </summary>
        protected virtual string NotificationsWebSocketChannel => string.Empty;

        /// <summary>
        /// Uses the binding's own URL first and falls back to a link built from the settings for
        /// this provider type and issue key; if both are empty, nothing is opened.
        /// </summary>
        public virtual void OpenTaskPage(TaskBindingModel taskBinding)
        {
            var issueUrl = taskBinding.Url;

            if (string.IsNullOrEmpty(issueUrl) && !TryGetTaskLink(taskBinding.IssueKey, out issueUrl))
                return;

            ProcessHelper.SafeStartProcess(issueUrl);
        }

        /// <summary>
        /// The field name is passed on unchanged, so subclasses translate it before calling this; a
        /// null value is skipped rather than sent.
        /// </summary>
        public virtual Task UpdateTaskField(TaskID taskId, string fieldName, PropertyModel fieldValue)
        {
            if (!IsTaskActionAllowed
                || !GuardSessionId(out var sessionId)
                || fieldValue == null)
                return Task.CompletedTask;

            var properties = AnnotationPropertiesDictionary.Create();
            properties.AddOrUpdate(fieldName, fieldValue);

            return Repository.UpdateGeneralTaskField(sessionId, Project.EntityId, taskId, properties);
        }

        /// <summary>
        /// Returns null when the gate fails but an empty array when the repository returns null, so
        /// callers can tell "not allowed" from "no tasks".
        /// </summary>
        public async Task<AnnotationModel[]> GetGeneralTasks()
        {
            if (!IsTaskActionAllowed || !GuardSessionId(out var sessionId))
                return null;

            var generalTasks = await Repository.GetGeneralTasks(sessionId, Project.EntityId, true);

            return generalTasks.AsEmptyIfNull().ToArray();
        }

        public Task DeleteGeneralTask(TaskID taskId)
        {
            if (!IsTaskActionAllowed || !GuardSessionId(out var sessionId))
                return Task.CompletedTask;

            return Repository.DeleteGeneralTask(sessionId, Project.EntityId, taskId);
        }

        public virtual async ValueTask<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(AnnotationID annotationId, string issueType)
        {
            List<PropertyDefinitionModel> propertyDefinitions;

            // The issue type is the key unless AsNullIfEmpty yields null for it; then the
            // annotation id's value is used if it has one. For example, issue type "Bug" gives key
            // "Bug" whatever the annotation, while an empty type with annotation value "a1" gives
            // "a1".
            var propertyDefinitionsKey = issueType.AsNullIfEmpty() ?? (annotationId.HasValue ? annotationId.Value : null);

            // Lock-free fast path for a key that is already cached.
            if (propertyDefinitionsKey != null
                && tasksPropertyDefinitions.TryGetValue(propertyDefinitionsKey, out propertyDefinitions))
            {
                return propertyDefinitions;
            }

            // Without a session a fresh empty list is returned and nothing is cached, so a later
            // call with a session still fetches.
            if (!GuardSessionId(out var sessionId))
                return new List<PropertyDefinitionModel>();

            try
            {
                await getDefinitionsSemaphore.WaitAsync();

                // Checked again after acquiring the semaphore because another caller may have
                // stored this key while this one waited.
                if (propertyDefinitionsKey != null
                    && tasksPropertyDefinitions.TryGetValue(propertyDefinitionsKey, out propertyDefinitions))
                {
                    return propertyDefinitions;
                }

                // When the key is null this fetch happens on every call, because the result is
                // never stored.
                propertyDefinitions = await Repository.GetTaskPropertyDefinitions(sessionId, Project.EntityId, TaskProviderSourceName, annotationId, issueType);

                if (propertyDefinitionsKey != null)
                {
                    // The update delegate ignores the existing value, so the freshly fetched list
                    // always replaces it.
                    tasksPropertyDefinitions.AddOrUpdate(propertyDefinitionsKey, propertyDefinitions, (key, value) => propertyDefinitions);
                }
            }
            finally
            {
                getDefinitionsSemaphore.Release();
            }

            return propertyDefinitions;
        }

        public Task<List<UserProfileInfo>> SearchUsers(string query)
        {
            if (!GuardSessionId(out var sessionId))
                return Task.FromResult(Enumerable.Empty<UserProfileInfo>().ToList());

            return Repository.SearchUsers(sessionId, Project.EntityId, TaskProviderSourceName, query);
        }

        public Task<List<SearchItemModel>> SearchTasks(string query)
        {
            if (!GuardSessionId(out var sessionId))
                return Task.FromResult(Enumerable.Empty<SearchItemModel>().ToList());

            return Repository.SearchTasks(sessionId, Project.EntityId, TaskProviderSourceName, query);
        }

        /// <summary>
        /// Has no IsTaskActionAllowed check, and it changes the caller's thread: it sets the source
        /// metadata first so the factory's annotation update sees the provider source. The
        /// repository's reply is then converted into the returned thread.
        /// </summary>
        public async Task<CommentThread> CreateTaskThread(CommentThread commentThread)
        {
            if (!GuardSessionId(out var sessionId))
                return null;

            commentThread.SourceMetadata = new AnnotationSourceMetadata { Source = TaskProviderSourceName };
            CommentsFactory.UpdateCommentThreadAnnotationData(commentThread);

            var apiThreadModel = await Repository.CreateTaskThread(sessionId, Project.EntityId, commentThread);

            return CommentsFactory.CreateThread(apiThreadModel);
        }

        public Task AddTaskComment(TaskID taskId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            if (!IsTaskActionAllowed || !GuardSessionId(out var sessionId))
                return Task.CompletedTask;

            // A new comment carries an empty CommentID; the update below keeps the caller's id
            // instead.
            var commentModel = CommentsFactory.CreateAnnotationComment(StrictIDFactory.Empty<CommentID>(), commentContent);

            return Repository.AddCommentMessageToTask(sessionId, Project.EntityId, taskId, commentModel);
        }

        public Task UpdateTaskComment(TaskID taskId, CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent)
        {
            if (!IsTaskActionAllowed || !GuardSessionId(out var sessionId))
                return Task.CompletedTask;

            var commentModel = CommentsFactory.CreateAnnotationComment(commentId, commentContent);

            return Repository.UpdateTaskCommentMessage(sessionId, Project.EntityId, taskId, commentModel);
        }

        public Task DeleteTaskComment(TaskID taskId, CommentID commentId)
        {
            if (!IsTaskActionAllowed || !GuardSessionId(out var sessionId))
                return Task.CompletedTask;

            return Repository.DeleteTaskCommentMessage(sessionId, Project.EntityId, taskId, commentId);
        }

        /// <summary>
        /// Returns false at once for an empty channel; otherwise true if the shared service is
        /// connected and already subscribed or accepts the subscription.
        /// </summary>
        public virtual bool Subscribe()
        {
            if (string.IsNullOrEmpty(NotificationsWebSocketChannel))
            {
                return false;
            }

            var notificationService = DXP.Edms.GetDxpServerManager()?.GetNotificationService();

            if (notificationService != null && notificationService.GetConnected())
            {
                // Checking IsSubscribed first avoids a second subscription to the same channel.
                return notificationService.IsSubscribed(NotificationsWebSocketChannel)
                    || notificationService.Subscribe(NotificationsWebSocketChannel);
            }

            LogNotificationServiceFailure("Subscribe to", NotificationsWebSocketChannel, notificationService != null);

            return false;
        }

        /// <summary>
        /// Unlike Subscribe it does not test for an empty channel; with a connected service, a
        /// channel not subscribed counts as success.
        /// </summary>
        public virtual bool Unsubscribe()
        {
            var notificationService = DXP.Edms.GetDxpServerManager()?.GetNotificationService();

            if (notificationService != null && notificationService.GetConnected())
            {
                return !notificationService.IsSubscribed(NotificationsWebSocketChannel)
                    || notificationService.UnSubscribe(NotificationsWebSocketChannel);
            }

            LogNotificationServiceFailure("Unsubscribe from", NotificationsWebSocketChannel, notificationService != null);

            return false;
        }

        /// <summary>
        /// An empty session id is treated the same as none.
        /// </summary>
        protected bool GuardSessionId(out string sessionId)
        {
            sessionId = Settings.GetSessionId(Project).AsNullIfEmpty();

            return sessionId != null;
        }

        private bool TryGetTaskLink(string issueKey, out string result)
        {
            result = Settings.GetProjectTaskLink(ProviderType, Project, issueKey).AsNullIfEmpty();

            return result != null;
        }

        protected void LogNotificationServiceFailure(string action, string channel, bool isNotificationServiceAvailable)
        {
            // For example, action "Subscribe to", channel X and an unavailable service give
            // "Cannot Subscribe to websocket channel X as NotificationsService is Null".
            Logger.Warn($"Cannot {action} websocket channel {channel} as NotificationsService {(isNotificationServiceAvailable ? "is Not connected" : "is Null")}");
        }
    }
}
