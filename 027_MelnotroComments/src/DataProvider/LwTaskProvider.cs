/*
 * Adds the lightweight-task details to the shared task-provider base: the "lwtasks" source, a
 * 2000-character comment limit, one property-definition set for every issue, field names
 * translated through the comments API proxy, and a per-project dashboard notification channel. For
 * projects shared with the current user, Subscribe creates a private notification service at the
 * URL from the settings and keeps it in a field until Unsubscribe disconnects and deletes it;
 * other projects use the base's shared service. Status is built locally from repository presence,
 * so AuthorizeUser has nothing to do.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Rest.Http;
using Autofac;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.Comments.DataProvider
{
    using Contracts = Melnotro.Comments.Contracts.DataProvider;

    internal class LwTaskProvider : AnnotationTaskProviderBase, Contracts.IProjectTasksProvider, Contracts.INotificationSubscriber
    {
        protected override string TaskProviderSourceName { get; } = "lwtasks";

        const string LwTasksDashboardChannelPrefix = "LwTasks.Dashboard";

        /// <summary>
        /// Assigned only by Subscribe on a shared project, and reset to null by Unsubscribe.
        /// </summary>
        private Rt_EDMS.IEDMS_NotificationService customNotificationService;

        public LwTaskProvider(IProjectInfo project, Contracts.IProjectSettings settings, Contracts.ITasksRepository repository, string icon, IUserConnectionsProvider connectionsProvider)
            : base(project, settings, repository, icon, connectionsProvider)
        {
        }

        protected override TaskProvider ProviderType { get; } = TaskProvider.LwTask;

        public string DisplayName => "LwTask";

        /// <summary>
        /// The channel is "LwTasks.Dashboard." followed by the project's ManagedProjectGUID.
        /// </summary>
        protected override string NotificationsWebSocketChannel => $"{LwTasksDashboardChannelPrefix}.{Project.ManagedProjectGUID}";

        protected override bool IsTaskActionAllowed => Repository != null;

        public int MaxCommentLength => 2000;

        public override ValueTask<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(AnnotationID annotationId, string issueType)
        {
            // Both arguments are ignored: the base key becomes the enum name "LwTask" and the
            // annotation id is empty, so a single cached list serves every issue.
            return base.GetTaskPropertyDefinitions(StrictIDFactory.Empty<AnnotationID>(), ProviderType.ToString());
        }

        public override Task UpdateTaskField(TaskID taskId, string fieldName, PropertyModel fieldValue)
        {
            var issueFieldName = API.Comments.CommentsApiProxy.GetFieldPath(fieldName);

            // A field with no API path is silently dropped instead of being sent.
            if (string.IsNullOrEmpty(issueFieldName))
                return Task.CompletedTask;

            return base.UpdateTaskField(taskId, issueFieldName, fieldValue);
        }

        public override bool Subscribe()
        {
            if (!Project.IsSharedWithMe)
                return base.Subscribe();

            // Without a login no service is created and the subscription fails quietly without
            // logging.
            if (!ConnectionsProvider.IsLoggedIn)
                return false;

            var notificationServiceUrl = Settings.GetNotificationServiceUrl(Project);
            customNotificationService = DXP.Edms.GetDxpServerManager()?.CreateCustomSharedNotificationService(
                notificationServiceUrl,
                Project.ServerGUID,
                Project.ManagedProjectGUID);

            // A service that exists but is disconnected gets one Connect attempt; if that fails,
            // the created service stays in the field while false is returned.
            if (customNotificationService == null || (!customNotificationService.GetConnected() && !customNotificationService.Connect(out _)))
            {
                LogNotificationServiceFailure("Subscribe to", NotificationsWebSocketChannel, customNotificationService != null);

                return false;
            }

            return customNotificationService.IsSubscribed(NotificationsWebSocketChannel)
                    || customNotificationService.Subscribe(NotificationsWebSocketChannel);
        }

        /// <summary>
        /// For shared projects the channel is not unsubscribed; the whole private service is
        /// disconnected and deleted, and true is returned even when there was none.
        /// </summary>
        public override bool Unsubscribe()
        {
            if (!Project.IsSharedWithMe)
                return base.Unsubscribe();

            if (customNotificationService != null)
            {
                customNotificationService.Disconnect();
                DXP.Edms.GetDxpServerManager()?.DeleteCustomSharedNotificationService(ref customNotificationService);
                // Cleared even if the delete call was skipped because no server manager was
                // available.
                customNotificationService = null;
            }

            return true;
        }

        public ValueTask<ProjectTasksStatus> GetProjectStatus(bool allowCached)
        {
            // Built once from repository presence and then kept, so allowCached has no effect and
            // later changes are not reflected.
            TasksAuthStatus ??= new ProjectTasksStatus { IsProjectAuthorized = IsTaskActionAllowed, IsUserAuthorized = IsTaskActionAllowed };

            return new ValueTask<ProjectTasksStatus>(TasksAuthStatus);
        }

        public Task AuthorizeUser()
        {
            return Task.CompletedTask;
        }
    }
}
