using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Alternatives;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;

public class AlternativesResult
{
    public IList<AlternativePart> Parts { get; set; }

    /// <summary>
    /// This instance is shared, and so is its zero-capacity list.
    /// </summary>
    public static AlternativesResult Empty { get; } = new() { Parts = new List<AlternativePart>(0) };
}
