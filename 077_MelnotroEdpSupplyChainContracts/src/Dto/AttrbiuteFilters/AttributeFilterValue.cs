namespace Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

/// <summary>
/// One value of an attribute filter: its id and text, the number (RealValue) for a numeric
/// attribute, how many parts have it and whether it is checked.
/// </summary>
public class AttributeFilterValue
{
    public string Id { get; set; }

    public string Value { get; set; }

    public decimal RealValue { get; set; }

    public int Count { get; set; }

    public bool Selected { get; set; }
}
