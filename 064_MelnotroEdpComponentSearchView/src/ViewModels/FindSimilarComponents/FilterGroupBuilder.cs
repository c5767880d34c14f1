/*
 * Builds the FilterGroup objects that carry filter view model values into a search. It makes three
 * kinds: a single-value group with a given equality condition, a min/max range group, and a text
 * group. Dimensional values are converted to the descriptor's unit, and numbers are printed with
 * invariant culture.
 */
using System.Globalization;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

internal static class FilterGroupBuilder
{
    public static FilterGroup BuildSingleValueFilterGroup(ParameterFilterViewModel filter, FilterGroup availableGroup, EqualityCondition equalityCondition)
    {
        // Example: a value entered as 2 in a unit a thousand times larger than the descriptor's
        // unit is written as "2000". Without a DimValue, the raw text is used.
        var valueText = filter.Value.DimValue.HasValue
            ? filter.Value.DimValue.Value.ConvertTo(filter.ValueDescriptor.Unit.Id).Value.ToString(CultureInfo.InvariantCulture)
            : filter.ValueText;

        // Takes the id from the filter, but the name and Hrid from the available group.
        // IsMostRelevant is false, and the one value text serves as both value fields.
        return new FilterGroup(
            filter.Id,
            availableGroup.Name,
            availableGroup.Hrid,
            false,
            new[] { new ParameterFilterValue(valueText, valueText, equalityCondition) },
            availableGroup.ValueDescriptor);
    }
    
    public static FilterGroup BuildRangedValueFilterGroup(ParameterFilterViewModel filter, FilterGroup availableGroup)
    {
        var unitId = availableGroup.ValueDescriptor.Unit.Id;

        
        // A missing bound falls back to the available group's own bound, so an empty side spans
        // the whole available range. Conversion targets the available group's unit.
        var min = filter.MinValue.DimValue?.ConvertTo(unitId).Value ?? availableGroup.Min;
        var max = filter.MaxValue.DimValue?.ConvertTo(unitId).Value ?? availableGroup.Max;
        
        return new FilterGroup(
            availableGroup.Id,
            availableGroup.Name,
            availableGroup.Hrid,
            availableGroup.IsMostRelevant,
            min,
            max,
            availableGroup.ValueDescriptor);
    }

    public static FilterGroup BuildTextFilterGroup(TextFilterViewModel filter)
    {
        // Only Same maps to Equal; every other accuracy, Any included, maps to NotEqual.
        var filterValue = new ParameterFilterValue(filter.ValueText, filter.ValueText,
            filter.SearchAccuracy == SearchAccuracy.Same ? EqualityCondition.Equal : EqualityCondition.NotEqual);

        return new FilterGroup(
            filter.Id,
            filter.DisplayName,
            filter.Name,
            false,
            new[] { filterValue },
            ValueDescriptor.Text
        );
    }
}
