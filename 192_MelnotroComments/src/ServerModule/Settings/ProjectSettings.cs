using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Rt_EDMS;

namespace Melnotro.Comments.ServerModule.Settings
{
    /// <summary>
    /// Where a project's comments live: the design server's services as its discovery service names
    /// them (empty when the host is connected to none), the server's session, and the web pages of
    /// a project's threads, tasks, revisions and releases below the server's projects UI.
    /// </summary>
    internal class ProjectSettings : IProjectSettings
    {
        public const string CommentsService = "COMMENTS";
        public const string AnnotationsService = "ANNOTATIONS";
        public const string ProjectsService = "PROJECTS";
        public const string LwTasksService = "LWTASKS";
        public const string ProjectHistoryService = "PROJECTHISTORY";
        public const string NotificationsService = "NOTIFICATIONS";
        public const string ProjectsUiService = "PROJECTSUI";

        private static IEDMS_DiscoveryServiceManager Discovery => DXP.Edms.GetDxpServerManager()?.GetDiscoveryService();

        private static string GetServiceUrl(string serviceType) => Discovery?.GetServiceURL(serviceType) ?? string.Empty;

        public string GetCommentServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(CommentsService);

        public string GetAnnotationsServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(AnnotationsService);

        public string GetSessionId(IProjectInfo projectInfo) => DXP.Edms.GetDxpServerManager()?.GetSessionID() ?? string.Empty;

        public string GetIDSServiceUrl(IProjectInfo projectInfo) => Discovery?.IDServiceUrl() ?? string.Empty;

        public string GetProjectsServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(ProjectsService);

        public string GetLwTaskServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(LwTasksService);

        public string GetProjectHistoryServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(ProjectHistoryService);

        public string GetNotificationServiceUrl(IProjectInfo projectInfo) => GetServiceUrl(NotificationsService);

        public string GetCommentThreadLink(IProjectInfo projectInfo, string threadGuid) => GetProjectPage(projectInfo, "comments", threadGuid);

        public string GetProjectTaskLink(TaskProvider taskProvider, IProjectInfo projectInfo, string issueKey) => GetProjectPage(projectInfo, "tasks", issueKey);

        public string GetProjectRevisionSnapshotUrl(IProjectInfo projectInfo, string revisionID) => GetProjectPage(projectInfo, "revisions", revisionID);

        public string GetProjectReleaseUrl(IProjectInfo projectInfo, string releaseID) => GetProjectPage(projectInfo, "releases", releaseID);

        public bool GetLwTasksSupport(IProjectInfo project, IUserConnectionsProvider connectionsProvider) => connectionsProvider.IsLightWeightTasksFeatureAvailable;

        /// <summary>A page of the project below the projects UI, empty without it.</summary>
        private static string GetProjectPage(IProjectInfo projectInfo, string kind, string id)
        {
            var projectsUi = GetServiceUrl(ProjectsUiService);
            if (string.IsNullOrEmpty(projectsUi))
                return string.Empty;
            return $"{projectsUi.TrimEnd('/')}/projects/{projectInfo?.ManagedProjectGUID}/{kind}/{id}";
        }
    }
}
