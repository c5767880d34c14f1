namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// What a filter's values are: text, numbers of a kind, or values measured in a unit.
/// </summary>
public enum ValueKind
{
    Undefined,
    String,
    PlainString,
    Numeric,
    Double,
    Decimal,
    Quantity,
    MeasuredValue,
    // The part search views' (069) names for a number and a text.
    Number = Numeric,
    Text = String
}
