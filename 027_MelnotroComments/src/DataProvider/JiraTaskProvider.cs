/*
 * Adds the Jira details to the shared task-provider base: the "jira" source name, a
 * 20000-character comment limit, task actions enabled whenever a repository is present, and
 * mapping of UI field names to Jira field keys before updates. Project status comes from the
 * repository unless a cached status may be used.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Rest.Http;


namespace Melnotro.Comments.DataProvider
{
    using Contracts = Melnotro.Comments.Contracts.DataProvider;

    internal class JiraTaskProvider : AnnotationTaskProviderBase, Contracts.IProjectTasksProvider, Contracts.INotificationSubscriber
    {
        protected override string TaskProviderSourceName { get; } = "jira";

        private const int commentTextLengthLimit = 20000;

        public JiraTaskProvider(IProjectInfo project, Contracts.IProjectSettings settings, Contracts.ITasksRepository repository, string icon, IUserConnectionsProvider connectionsProvider)
            : base(project, settings, repository, icon, connectionsProvider)
        {
        }

        protected override TaskProvider ProviderType { get; } = TaskProvider.Jira;

        public string DisplayName  => "Jira";

        /// <summary>
        /// A null repository disables every gated base operation.
        /// </summary>
        protected override bool IsTaskActionAllowed => Repository != null;

        public int MaxCommentLength => commentTextLengthLimit;

        public override Task UpdateTaskField(TaskID taskId, string fieldName, PropertyModel fieldValue)
        {
            var issueFieldName = FixTaskFieldKey(fieldName);

            return base.UpdateTaskField(taskId, issueFieldName, fieldValue);
        }

        /// <summary>
        /// Matching is case-sensitive: "TaskAssignee" or "ThreadAssignee" becomes "assignee" and
        /// "Status" becomes "status", but "status" or any other name passes through unchanged.
        /// </summary>
        internal static string FixTaskFieldKey(string propertyField)
        {
            switch (propertyField)
            {
                case "ThreadAssignee":
                case "TaskAssignee":
                    return "assignee";
                case "Status":
                case "Priority":
                    return propertyField.ToLower();
                default:
                    return propertyField;
            }
        }

        /// <summary>
        /// The cached status is used only when allowed and already set; otherwise no session gives
        /// Unauthorized, and the repository's answer is returned without being stored in
        /// TasksAuthStatus.
        /// </summary>
        public async ValueTask<ProjectTasksStatus> GetProjectStatus(bool allowCached)
        {
            if (allowCached && TasksAuthStatus != null)
            {
                return TasksAuthStatus;
            }

            if (!GuardSessionId(out var sessionId))
            {
                return ProjectTasksStatus.Unauthorized;
            }

            return await Repository.GetProjectStatus(sessionId, Project.EntityId);
        }

        /// <summary>
        /// Links the user's account through the repository; without a session it completes and does
        /// nothing.
        /// </summary>
        public Task AuthorizeUser()
        {
            if (!GuardSessionId(out var sessionId))
            {
                return Task.CompletedTask;
            }

            return Repository.LinkUserAccount(sessionId);
        }
    }
}
