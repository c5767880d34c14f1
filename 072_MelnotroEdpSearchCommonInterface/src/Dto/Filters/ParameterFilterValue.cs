namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// One value of a parameter filter: its id, the text shown and matched, the normalized (numeric)
/// text where the server gives one, how many results carry it, and whether a parameter must equal
/// or differ from it. Two values are equal when their ids are.
/// </summary>
public class ParameterFilterValue : IEquatable<ParameterFilterValue>
{
    public static readonly ParameterFilterValue Empty = new(string.Empty, string.Empty, (long?)null);

    public ParameterFilterValue(object id, string value, long? resultsCount)
    {
        Id = id;
        Value = value;
        ResultsCount = resultsCount;
    }

    public ParameterFilterValue(object id, string value, EqualityCondition equalityCondition)
        : this(id, value, (long?)null)
    {
        EqualityCondition = equalityCondition;
    }

    public object Id { get; }

    public string Value { get; protected set; }

    public string NormalizedValue { get; set; }

    public long? ResultsCount { get; }

    public EqualityCondition EqualityCondition { get; }

    public bool Equals(ParameterFilterValue other)
    {
        return other is not null && Equals(Id, other.Id);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as ParameterFilterValue);
    }

    public override int GetHashCode()
    {
        return Id?.GetHashCode() ?? 0;
    }

    /// <summary>A copy of the value with all its fields, of the same type.</summary>
    public virtual ParameterFilterValue Copy() => (ParameterFilterValue)MemberwiseClone();

    public override string ToString()
    {
        return Value;
    }
}
