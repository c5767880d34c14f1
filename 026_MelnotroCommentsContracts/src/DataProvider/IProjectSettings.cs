/*
 * Resolves service URLs, the session ID, web links and LwTasks support for a project. Every member
 * takes an IProjectInfo, and it comes first in all of them except GetProjectTaskLink, which leads
 * with the TaskProvider. The link, snapshot and release methods add a thread GUID, an issue key, a
 * revision ID or a release ID, and GetLwTasksSupport also takes an IUserConnectionsProvider.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IProjectSettings
    {
        string GetCommentServiceUrl(IProjectInfo projectInfo);
        string GetAnnotationsServiceUrl(IProjectInfo projectInfo);
        string GetSessionId(IProjectInfo projectInfo);
        string GetIDSServiceUrl(IProjectInfo projectInfo);
        string GetProjectsServiceUrl(IProjectInfo projectInfo);
        string GetLwTaskServiceUrl(IProjectInfo projectInfo);
        string GetCommentThreadLink(IProjectInfo projectInfo, string threadGuid);
        string GetProjectTaskLink(TaskProvider taskProvider, IProjectInfo projectInfo, string issueKey);
        string GetProjectHistoryServiceUrl(IProjectInfo projectInfo);
        string GetProjectRevisionSnapshotUrl(IProjectInfo projectInfo, string revisionID);
        string GetProjectReleaseUrl(IProjectInfo projectInfo, string releaseID);
        bool GetLwTasksSupport(IProjectInfo project, IUserConnectionsProvider connectionsProvider);
        string GetNotificationServiceUrl(IProjectInfo projectInfo);
    }
}
