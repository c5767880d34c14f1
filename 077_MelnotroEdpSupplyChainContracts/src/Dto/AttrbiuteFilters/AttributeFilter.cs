using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

/// <summary>
/// A filterable attribute with its values. SelectedCount and HasSelected scan Values on every read,
/// so Values must be set first, because LINQ rejects a null source.
/// </summary>
public class AttributeFilter
{
    public string Id { get; set; }

    public string Name { get; set; }

    public IList<AttributeFilterValue> Values { get; set; }

    public bool IsMostRelevant { get; set; }

    public bool IsRange { get; set; }

    public int SelectedCount => Values.Count(item => item.Selected);

    public bool HasSelected => Values.Any(item => item.Selected);
}
