/*
 * Contract for querying component-type facets asynchronously; the result may be null and
 * cancellation is optional.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.Search.Client.Dto.AdSearch;

namespace Melnotro.Services.Search.Client;

public interface IAdSearchClient
{
	Task<QueryComponentTypeFacetsResponse?> QueryComponentTypeFacetsAsync(QueryComponentTypeFacetsRequest request, CancellationToken cancellationToken = default);
}
