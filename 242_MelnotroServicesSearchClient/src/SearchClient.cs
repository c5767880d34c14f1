/*
 * Sends facet queries to the search service by posting the request to a path under the ad search
 * route through the base client's PostAsync. Both constructors reach the same base setup with a
 * fixed unversioned API version, and the string constructor wraps its session id in a function.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Melnotro.Services.Search.Client.Dto.AdSearch;

namespace Melnotro.Services.Search.Client;

public class SearchClient : RestHttpClient, ISearchClient, IAdSearchClient
{
	private const string AdSearchPath = "v1.0/adsearch";

	private readonly Func<string> _getSessionId;

	public SearchClient(string serviceUrl, string sessionId, HttpClient? httpClient = null) : this(serviceUrl, () => sessionId, httpClient)
	{
	}

	public SearchClient(string serviceUrl, Func<string> getSessionIdFunction, HttpClient? httpClient = null) : base(new()
	{
		ServiceUrl = serviceUrl,
		ApiVersion = "unversioned",
	}, httpClient)
	{
		_getSessionId = getSessionIdFunction;
	}

	public Task<QueryComponentTypeFacetsResponse?> QueryComponentTypeFacetsAsync(
		QueryComponentTypeFacetsRequest request,
		CancellationToken cancellationToken = default)
	{
		var path = $"{AdSearchPath}/querycomponenttypefacets";
		// The session id function runs on every call, so an id that changes between calls is read
		// fresh each time.
		return PostAsync<QueryComponentTypeFacetsRequest, QueryComponentTypeFacetsResponse>(path, request, _getSessionId(), cancellationToken: cancellationToken);
	}
}
