/*
 * Holds the chosen values for one attribute filter: either a range or a set of checked values.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

public class AttributeFilterValuesSet
{
    public bool IsRangeSelected { get; set; }

    public string RangeStart { get; set; }

    public string RangeEnd { get; set; }

    public IList<AttributeFilterValue> CheckedValues { get; set; }

    /// <summary>
    /// The check short-circuits, so CheckedValues may be null when a range is selected but must be
    /// set otherwise.
    /// </summary>
    public bool HasSelection => IsRangeSelected || CheckedValues.Any(item => item.Selected);
}
