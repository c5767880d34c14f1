/*
 * Pairs a filter's Id with the values chosen for it.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;

public class SelectedAttributeFilter
{
    public string Id { get; set; }

    public AttributeFilterValuesSet ValuesSet { get; set; }

    /// <summary>
    /// Copies only Id from source and keeps the given set by reference. A null source throws on
    /// source.Id.
    /// </summary>
    public static SelectedAttributeFilter Create(AttributeFilter source, AttributeFilterValuesSet valuesSet)
    {
        return new SelectedAttributeFilter
        {
            Id = source.Id,
            ValuesSet = valuesSet
        };
    }
}
