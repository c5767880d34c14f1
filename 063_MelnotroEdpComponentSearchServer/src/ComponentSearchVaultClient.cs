using System.Collections.Concurrent;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.Search;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
    /// <summary>
    /// The vault client of a server whose components are found through its search service: the
    /// searches (with their facets, also by component type), the server's lifecycle states and
    /// the actions the user may take, and the revisions' files kept under the data folder. The
    /// documents found are kept in memory by their id, so the client knows whether it holds
    /// components; clearing the cache forgets them.
    /// </summary>
    public class ComponentSearchVaultClient : VaultClientSM, IDisposable
    {
        private const string ComponentTypeField = "ComponentType";

        private readonly SearchRestClientSM searchClient;
        private readonly ILogger? logger;
        private readonly ConcurrentDictionary<string, DtoScoredDocument> foundDocuments = new ConcurrentDictionary<string, DtoScoredDocument>();
        private readonly ConcurrentDictionary<string, ICollection<string>> actionPermissions = new ConcurrentDictionary<string, ICollection<string>>();
        private _ALU_LifeCycleStateList? lifeCycleStates;

        public ComponentSearchVaultClient(string baseDataPath, string serviceUrl, string searchServiceUrl, string vaultGuid, string vaultName,
            string userGuid, bool enableBackgroundCaching, int backgroundCachingThreads, IAfsConnectionInfo connectionInfo, ILogger? logger = null)
            : base(serviceUrl)
        {
            searchClient = new SearchRestClientSM(searchServiceUrl, "1.0");
            this.logger = logger;
            VaultGuid = vaultGuid;
            VaultName = vaultName;
            RevisionCachingService = new RevisionFileCachingService(baseDataPath);
        }

        public string VaultGuid { get; }

        public string VaultName { get; }

        public IRevisionCachingService RevisionCachingService { get; }

        /// <summary>The lifecycle states last retrieved from the server; null before.</summary>
        public _ALU_LifeCycleStateList? LifeCycleStates => lifeCycleStates;

        /// <summary>
        /// One page of the documents the request's condition selects. The categories and filter
        /// groups are those the condition was made of.
        /// </summary>
        public async Task<SearchResponse> SearchAsync(SearchRequest request, List<string>? categories, CancellationToken cancellationToken, List<FilterGroup>? filterGroups)
        {
            searchClient.SessionId = SessionID;
            var response = await searchClient.SearchAsync(request, cancellationToken).ConfigureAwait(false);
            if (!response.Success)
            {
                logger?.Debug("Search failed: " + response.Error);
                throw new InvalidOperationException(response.Error);
            }

            foreach (var document in response.Documents ?? new DtoScoredDocument[0])
            {
                var id = document.Fields.FirstOrDefault(f => f.Name == "Id")?.Value;
                if (id != null)
                    foundDocuments[id] = document;
            }

            return response;
        }

        /// <summary>
        /// The facets of all components (under the empty key) and of each component type's (under
        /// the type).
        /// </summary>
        public async Task<IDictionary<string, IEnumerable<DtoFacet>>> SearchFacetsAsync(CancellationToken cancellationToken)
        {
            var all = await FacetsAsync(null, cancellationToken).ConfigureAwait(false);
            var result = new Dictionary<string, IEnumerable<DtoFacet>> { [string.Empty] = all };
            var componentTypes = all.FirstOrDefault(f => f.FacetName == ComponentTypeField)?.Counters ?? new DtoFacetCounter[0];
            foreach (var componentType in componentTypes)
            {
                var condition = new DtoSearchConditionTerm { Field = ComponentTypeField, Value = componentType.Value };
                result[componentType.Value] = await FacetsAsync(condition, cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        private async Task<DtoFacet[]> FacetsAsync(DtoSearchCondition? condition, CancellationToken cancellationToken)
        {
            var request = new SearchRequest { Condition = condition, Limit = 0, IncludeFacets = true, ReturnFields = new string[0], TrackTotalHits = true };
            searchClient.SessionId = SessionID;
            return (await searchClient.SearchAsync(request, cancellationToken).ConfigureAwait(false)).FacetedCounters ?? new DtoFacet[0];
        }

        /// <summary>Whether the client holds components found on the server.</summary>
        public bool HasCachedComponents() => !foundDocuments.IsEmpty;

        public void RetrieveLifeCycleStates()
        {
            lifeCycleStates = GetLifeCycleStates(new List<string>());
        }

        /// <summary>The actions the user may take on objects of the kind, asked of the server once.</summary>
        public ICollection<string> GetActionPermissions(string entityType) =>
            actionPermissions.GetOrAdd(entityType, kind =>
            {
                CheckActionPermissions(kind, out var actions, null);
                return actions;
            });

        public void ClearMemoryCache()
        {
            actionPermissions.Clear();
            lifeCycleStates = null;
        }

        public void InvalidateCache()
        {
            ClearMemoryCache();
            foundDocuments.Clear();
        }

        /// <summary>The found components kept in the changed folders are forgotten.</summary>
        public void OnServerFoldersUpdated(List<string>? guids)
        {
            if (guids == null)
                return;
            foreach (var found in foundDocuments.Where(d => d.Value.Fields.Any(f => f.Name.StartsWith("FolderGUID") && guids.Contains(f.Value, StringComparer.OrdinalIgnoreCase))).ToList())
                foundDocuments.TryRemove(found.Key, out _);
        }

        public void Dispose()
        {
            InvalidateCache();
        }
    }
}
