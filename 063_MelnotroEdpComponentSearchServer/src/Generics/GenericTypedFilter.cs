/*
 * Immutable named filter of a given FilterType holding its values and a footprint flag; ToString
 * renders it for display or logging.
 */
using System;
using System.Linq;
using Melnotro.GenericComponents.Contracts;
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;

public class GenericTypedFilter : IGenericTypedFilter
{
    public string Name { get; }
    public IReadOnlyCollection<IGenericTypedFilterValue> Values { get; }
    public FilterType Type { get; }
    public bool IsFootPrintsFilter { get; }

    public GenericTypedFilter(string name, FilterType type, bool isFootPrintsFilter, IReadOnlyCollection<GenericTypedFilterValue> values)
    {
        Name = name;
        Type = type;
        Values = values;
        IsFootPrintsFilter = isFootPrintsFilter;
    }

    public override string ToString()
    {
        // For example, a Range filter named "Voltage" renders as "Voltage (Range): " followed by
        // each value's ToString, separated by ", ".
        return $"{Name} ({Type}): {string.Join(", ", Values)}";
    }
}
