namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// The filter of one parameter: its id, display name and stored name, whether it is among the most
/// relevant, and either the values a result may take (any one of them passes) or an inclusive
/// range [Min, Max] in the standard unit.
/// </summary>
public class FilterGroup
{
    public FilterGroup(string id, string name, string hrid, bool isMostRelevant, IEnumerable<ParameterFilterValue> values, ValueDescriptor valueDescriptor)
    {
        Id = id;
        Name = name;
        Hrid = hrid;
        IsMostRelevant = isMostRelevant;
        Values = values ?? Enumerable.Empty<ParameterFilterValue>();
        ValueDescriptor = valueDescriptor ?? ValueDescriptor.Default;
    }

    public FilterGroup(string id, string name, string hrid, bool isMostRelevant, double min, double max, ValueDescriptor valueDescriptor)
        : this(id, name, hrid, isMostRelevant, null, min, max, true, valueDescriptor)
    {
    }

    public FilterGroup(string id, string name, string hrid, bool isMostRelevant, IEnumerable<ParameterFilterValue> values, double min, double max, bool isRange, ValueDescriptor valueDescriptor)
        : this(id, name, hrid, isMostRelevant, values, valueDescriptor)
    {
        Min = min;
        Max = max;
        IsRange = isRange;
    }

    public string Id { get; }

    public string Name { get; }

    public string Hrid { get; }

    public bool IsMostRelevant { get; }

    public IEnumerable<ParameterFilterValue> Values { get; set; }

    public bool IsRange { get; set; }

    public double Min { get; }

    public double Max { get; }

    public ValueDescriptor ValueDescriptor { get; }

    public FilterGroup Copy()
    {
        return new FilterGroup(Id, Name, Hrid, IsMostRelevant, Values.ToList(), Min, Max, IsRange, ValueDescriptor);
    }
}
