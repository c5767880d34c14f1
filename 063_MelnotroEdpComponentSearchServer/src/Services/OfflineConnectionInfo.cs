/*
 * Implements `IAfsConnectionInfo` for a server used without a live connection. It returns a fixed
 * session id of "-1" synchronously and ignores any dispatcher. "RestSearchSupport" is the only
 * feature it reports, and it reports no projects service, harness features, content vault or
 * global library.
 */
using Melnotro.Edp.Search.Common.Interfaces;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    public class OfflineConnectionInfo : IAfsConnectionInfo
    {
        private const string OfflineSessionId = "-1";

        public OfflineConnectionInfo(string serverUrl, string searchServiceUrl, string id, string serverName, string userGuid)
        {
            ServerUrl = serverUrl;
            SearchServiceUrl = searchServiceUrl;
            Id = id;
            Name = serverName;
            UserGuid = userGuid;
        }

        public string ServerUrl { get; }
        public string SearchServiceUrl { get; }
        public string ProjectsServiceUrl => string.Empty;
        public string Id { get; }
        public string Name { get; }
        public string UserGuid { get; }

        public bool IsFeatureSupported(string featureName)
        {
            // Uses static `object.Equals`, so the comparison is ordinal and case-sensitive and a
            // null name simply returns false. Because of this, search sources built on it report
            // facet-count support.
            return Equals(featureName, "RestSearchSupport");
        }

        public bool IsHarnessFeatureAvailable()
        {
            return false;
        }

        public bool IsContentVault => false;

        public string GetSessionId()
        {
            return OfflineSessionId;
        }

        public Task<string> GetSessionIdAsync()
        {
            return Task.FromResult(GetSessionId());
        }

        /// <summary>
        /// The dispatcher is unused because no interactive login is needed; the task is already
        /// completed when returned.
        /// </summary>
        public Task<string> GetSessionIdAsync(Search.Common.Interfaces.Gui.IUiDispatcher dispatcher)
        {
            return GetSessionIdAsync();
        }

        public bool IsOffline => true;
        public bool IsGlobalLibrary => false;
    }
}
