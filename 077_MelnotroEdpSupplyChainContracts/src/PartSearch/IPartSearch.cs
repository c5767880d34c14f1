/*
 * Part search contract with one blocking call and two asynchronous overloads, only one of which
 * accepts a cancellation token.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface IPartSearch
{
  SearchResult Search(SearchRequest request);

  Task<SearchResult> SearchAsync(SearchRequest request);

  Task<SearchResult> SearchAsync(SearchRequest request, CancellationToken cancellationToken);
}
