/*
 * Search result listing the matching components. CreateEmpty sets an empty list, while a plain new
 * instance leaves Components null.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public class PartChoiceSearchResult
{
    public IReadOnlyCollection<ComponentInfo> Components { get; set; }

    public static PartChoiceSearchResult CreateEmpty()
    {
        return new PartChoiceSearchResult
        {
            Components = new List<ComponentInfo>()
        };
    }
}
