/*
 * Declares the asynchronous building of search-service SearchRequest messages from a
 * VaultSearchRequest, and a separate revisions query for given item GUIDs. The search state
 * argument of Build is optional and defaults to null.
 */
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Messages;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Model.Requests;

using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Extensions;
using VaultExplorer.Datalayer.Logging;

namespace VaultExplorer.Datalayer.Services.ItemsSearch;

interface ISearchServiceRequestBuilder
{
    Task<SearchRequest> Build(VaultSearchRequest searchRequest, SearchServiceSearchState state = null);
    Task<SearchRequest> BuildRevisionsQuery(IEnumerable<string> itemsGuids, VaultSearchRequest request);
}
