/*
 * Creates the comments API proxy and the repositories it uses, each pointed at a service URL taken
 * from the project settings. CreateApiProxy prefers the annotations proxy when the connection
 * supports annotations and that URL is set. Otherwise it falls back to the comments proxy when a
 * comment service URL exists, and returns null when neither applies. The repository factories
 * return null whenever their URL is null or empty, except the design-review repository, which
 * takes no URL.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.DataProvider.API.Annotations;
using Melnotro.Comments.DataProvider.API.Comments;
using Melnotro.Comments.DataProvider.API.DesignReview;
using Melnotro.Comments.DataProvider.API.ProjectHistory;
using Melnotro.Comments.DataProvider.API.Projects;
using Melnotro.Comments.DataProvider.API.Tasks;
using Melnotro.Comments.Helpers;
using System.Net.Http;
using System.Net.Sockets;

namespace Melnotro.Comments.DataProvider.API
{
    internal static class RepositoryFactory
    {
        public static IApiProxy CreateApiProxy(IUserConnectionsProvider connectionsProvider, IProjectInfo projectInfo, IProjectSettings projectSettings)
        {
            // An empty URL is turned into null so that a blank setting counts as absent.
            var serviceUrl = projectSettings.GetAnnotationsServiceUrl(projectInfo).AsNullIfEmpty();
            if (connectionsProvider.IsAnnotationsFeatureSupported && serviceUrl != null)
            {
                return new AnnotationsApiProxy(projectInfo, projectSettings, connectionsProvider);
            }

            // Reached when annotations are unsupported or their URL is blank; for example, support
            // with an empty annotations URL but a set comments URL yields the comments proxy.
            serviceUrl = projectSettings.GetCommentServiceUrl(projectInfo).AsNullIfEmpty();
            if (serviceUrl != null)
            {
                return new CommentsApiProxy(projectInfo, projectSettings, connectionsProvider);
            }

            return null;
        }

        public static ICommentsRepository CreateCommentsRepository(IProjectInfo projectInfo, IProjectSettings projectSettings)
        {
            var serviceUrl = projectSettings.GetCommentServiceUrl(projectInfo);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return null;
            }

            return new CommentsRepository(serviceUrl);
        }

        public static ICommentsRepository CreateAnnotationsRepository(IProjectInfo projectInfo, IProjectSettings projectSettings)
        {
            var serviceUrl = projectSettings.GetAnnotationsServiceUrl(projectInfo);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return null;
            }

            return new AnnotationsRepository(serviceUrl);
        }

        public static IProjectHistoryRepository CreateHistoryRepository(IProjectInfo projectInfo, IProjectSettings projectSettings)
        {
            var serviceUrl = projectSettings.GetProjectHistoryServiceUrl(projectInfo);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return null;
            }

            return new ProjectHistoryRepository(serviceUrl);
        }

        /// <summary>
        /// The apiVersion is passed unchanged to the repository; only the URL decides whether one
        /// is created.
        /// </summary>
        public static ITasksRepository CreateLwTasksRepository(IProjectInfo projectInfo, IProjectSettings projectSettings, string apiVersion)
        {
            var serviceUrl = projectSettings.GetLwTaskServiceUrl(projectInfo);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return null;
            }

            return new ProjectLwTaskRepository(serviceUrl, apiVersion);
        }

        public static IDesignReviewRepository CreateDesignReviewRepository()
        {
            return new DesignReviewRepository();
        }

        public static IProjectsRepository CreateProjectsRepository(IProjectInfo projectInfo, IProjectSettings projectSettings)
        {
            var serviceUrl = projectSettings.GetProjectsServiceUrl(projectInfo);
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return null;
            }

            return new ProjectsRepository(serviceUrl);
        }
    }
}
