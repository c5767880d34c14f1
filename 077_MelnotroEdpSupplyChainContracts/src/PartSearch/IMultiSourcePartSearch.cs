/*
 * Extends part search with an overload that takes a predicate over part providers, so a caller can
 * narrow which providers a search covers.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface IMultiSourcePartSearch : IPartSearch
{
  Task<SearchResult> SearchAsync(SearchRequest request, Func<IPartProvider, bool> partSearchFilter, CancellationToken cancellationToken);
}
