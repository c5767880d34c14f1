/*
 * Builds web links to a project's history page and to a manufacturing portal page, each tagged
 * with an openedFrom=ProjectHistoryReport query parameter while existing query parameters are
 * kept. Both builders drop an explicit port 80 before producing the string.
 */
using System;
using System.Web;
using EDP;

namespace Melnotro.ProjectHistory.Export.Helpers
{
    public static class UriHelper
    {
        public const string ProjectHistoryReport = "ProjectHistoryReport";
        public const int DefaultPort = 80;
        public const string Manufacture = "manufacture";
        public const string OpenedFrom = "openedFrom";
        public const string ProjectSourceGuid = "projectSourceGuid";

        public static string ConstructHistoryUrl(string projectUrl)
        {
            if (string.IsNullOrEmpty(projectUrl))
            {
                return string.Empty;
            }

            var uriBuilder = new UriBuilder(projectUrl);
            uriBuilder.Path = $"{uriBuilder.Path}/history";

            var queryParameters = HttpUtility.ParseQueryString(uriBuilder.Query ?? string.Empty);
            queryParameters[OpenedFrom] = ProjectHistoryReport;

            uriBuilder.Query = queryParameters.ToString();

            FixBuilderDefaultPort(uriBuilder);

            return uriBuilder.ToString();
        }

        /// <summary>
        /// Unlike ConstructHistoryUrl, a null or empty base is returned as is, and the base path is
        /// replaced, not extended; projectSourceGuid is added only when a release ID is given.
        /// </summary>
        public static string ConstructReleaseUrl(string baseUrl, string projectID, string releaseID)
        {
            if (string.IsNullOrEmpty(baseUrl))
            {
                return baseUrl;
            }

            var uriBuilder = new UriBuilder(baseUrl)
            {
                Path = $"/designs/Manufacturing-Portal-{projectID}"
            };

            var queryParameters = HttpUtility.ParseQueryString(uriBuilder.Query ?? string.Empty);
            if (!string.IsNullOrEmpty(releaseID))
            {
                queryParameters[ProjectSourceGuid] = releaseID;
            }
            queryParameters[OpenedFrom] = ProjectHistoryReport;

            uriBuilder.Query = queryParameters.ToString();

            FixBuilderDefaultPort(uriBuilder);

            return uriBuilder.ToString();
        }

        public static void FixBuilderDefaultPort(this UriBuilder uriBuilder)
        {
            if (uriBuilder.Port == DefaultPort)
            {
                uriBuilder.Port = -1;
            }
        }

        public static string GetManufacturePageURL(this IProject project)
        {
            return project.DM_GetWebURL(Manufacture, string.Empty, false);
        }
    }
}
