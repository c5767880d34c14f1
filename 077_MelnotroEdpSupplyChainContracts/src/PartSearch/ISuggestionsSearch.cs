/*
 * Fetches search suggestions for a request, either blocking or as a task, using the same request
 * and result types.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface ISuggestionsSearch
{
  SuggestionsResult GetSuggestions(SuggestionsRequest request);

  Task<SuggestionsResult> GetSuggestionsAsync(SuggestionsRequest request);
}
