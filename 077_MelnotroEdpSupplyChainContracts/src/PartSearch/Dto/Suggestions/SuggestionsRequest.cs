/*
 * Carries the search string and requested size for a suggestions lookup.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;

public class SuggestionsRequest
{
    public string? SearchString { get; set; }

    public int Size { get; set; }
}
