/*
 * Looks up alternative parts for a request, in blocking and task-based forms that share the same
 * request and result types.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface IAlternativesSearch
{
  AlternativesResult GetAlternatives(AlternativesRequest request);

  Task<AlternativesResult> GetAlternativesAsync(AlternativesRequest request);
}
