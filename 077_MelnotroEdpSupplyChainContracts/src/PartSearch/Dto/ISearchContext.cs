namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

/// <summary>
/// Where a paged search over several part sources stands; a search hands it back with its result
/// and takes it again for the next page. Its content belongs to the supply chain that made it.
/// </summary>
public interface ISearchContext
{
}
