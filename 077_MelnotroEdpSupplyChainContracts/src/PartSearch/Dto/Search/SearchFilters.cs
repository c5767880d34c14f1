/*
 * Boolean filters a search can apply, all off by default.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

public class SearchFilters
{
    public bool RoHSCompliant { get; set; }
    public bool InStock { get; set; }
    public bool LeadFree { get; set; }
    public bool ExcludeInvalidSPN { get; set; }
}
