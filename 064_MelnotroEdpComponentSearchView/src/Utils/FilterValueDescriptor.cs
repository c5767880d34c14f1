using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

/// <summary>
/// A made-up parameter filter of the unmanaged category: its name (also its id), the kind and unit
/// of its values, how many values to draw between the bounds, or the values to list.
/// </summary>
public record FilterValueDescriptor(string Key, ValueKind ValueKind, IDimUnit Unit, int Count, long MinValue, long MaxValue, List<string> PossibleValues)
{
    public string Id => Key;

    public string Hrid => Key;
}
