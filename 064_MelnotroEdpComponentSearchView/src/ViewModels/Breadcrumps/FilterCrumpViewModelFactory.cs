/*
 * Builds breadcrumb view models for an applied filter group, each carrying display text and the
 * commands executor. A discrete filter yields one crumb per selected value. A range filter yields
 * a single crumb showing "min...max". Numeric values are formatted through
 * ValueToDisplayValueConverter using the descriptor's unit, and other values keep their raw text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Converters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps;

internal static class FilterCrumpViewModelFactory
{
    public static FilterCrumpViewModel Create(FilterGroup filter, BreadcrumpsCommandsExecutor commandsExecutor)
    {
        var valuesViewModels = filter.IsRange ? GetRangeValuesViewModels(filter, commandsExecutor) : GetValuesViewModels(filter, commandsExecutor);
        return new FilterCrumpViewModel(filter.Name, valuesViewModels);
    }

    private static List<CrumpValueViewModel> GetValuesViewModels(FilterGroup filter, BreadcrumpsCommandsExecutor commandsExecutor)
    {
        return filter.Values.Select(value => ToViewModel(filter, value, commandsExecutor)).ToList();
    }
        
    private static List<CrumpValueViewModel> GetRangeValuesViewModels(FilterGroup filter, BreadcrumpsCommandsExecutor commandsExecutor)
    {
        return new List<CrumpValueViewModel> { ToRangeValueViewModel(filter, commandsExecutor) };
    }

    private static CrumpValueViewModel ToViewModel(FilterGroup filter, ParameterFilterValue value, BreadcrumpsCommandsExecutor commandsExecutor)
    {
        var valueText = GetValueCrumpText(filter, value);
        return new FilterValueCrumpViewModel(filter, value, valueText, commandsExecutor);
    }

    private static CrumpValueViewModel ToRangeValueViewModel(FilterGroup filter, BreadcrumpsCommandsExecutor commandsExecutor)
    {
        var valueText = GetRangeValueCrumpText(filter);
        // A range crumb carries ParameterFilterValue.Empty in place of a single value, since it
        // stands for the whole min/max pair.
        return new FilterValueCrumpViewModel(filter, ParameterFilterValue.Empty, valueText, commandsExecutor);
    }

    private static string GetValueCrumpText(FilterGroup filter, ParameterFilterValue value)
    {
        if (filter.ValueDescriptor.ValueKind == ValueKind.Numeric)
        {
            // The normalized value is tried first and parsed with the invariant culture. For
            // example, "0.001" parses regardless of the user's locale and is then shown in the
            // descriptor's unit.
            if (!string.IsNullOrEmpty(value.NormalizedValue) && double.TryParse(value.NormalizedValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var numericValue))
            {
                return ValueToDisplayValueConverter.Convert(numericValue, filter.ValueDescriptor.Unit, false);
            }

            // If there is no parseable normalized value, the raw text is parsed as a dimensional
            // value in the descriptor's unit id. This path requires a unit.
            if (filter.ValueDescriptor.Unit != null && DimValue.TryParse(value.Value, filter.ValueDescriptor.Unit.Id, out var dimValue))
            {
                return ValueToDisplayValueConverter.Convert(dimValue, filter.ValueDescriptor.PreventUnitConversion);
            }
        }

        // Reached for non-numeric filters and for numeric values that neither parse succeeds on.
        // The value's raw text is shown.
        return value.Value;
    }

    private static string GetRangeValueCrumpText(FilterGroup filter)
    {
        // A descriptor without a unit falls back to the dimensionless unit, so both bounds are
        // still formatted.
        var unitId = filter.ValueDescriptor.Unit?.Id ?? DimensionlessUnit.UnitId;
        var minText = ValueToDisplayValueConverter.Convert(new DimValue(filter.Min, unitId), filter.ValueDescriptor.PreventUnitConversion);
        var maxText = ValueToDisplayValueConverter.Convert(new DimValue(filter.Max, unitId), filter.ValueDescriptor.PreventUnitConversion);

        return $"{minText}...{maxText}";
    }
}
