/*
 * Turns the attribute filters of a faceted search result into view filter groups keyed by filter
 * id, and turns a group the user has set back into a selected filter for the next search.
 * ConvertAll and ConvertSelected both run ConvertToFilterGroups, with different selectors. For
 * each filter, that method finds a unit through MelnotroUnitsBySourceUnitIdMap, using the id of
 * the first value with non-empty text, builds the value list, and for range filters the min and
 * max. ConvertBackSelected goes the other way, sending back checked values for list groups or a
 * widened range for range groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    internal static class AttributeFilterConverter
    {
        /// <summary>
        /// The category filter carries this id and is left out of every converted dictionary.
        /// </summary>
        private const string CategoryFilterId = "_Category";
        /// <summary>
        /// A unit id equal to this marks the values as text, so no unit is looked up for them.
        /// </summary>
        private const string TextUnitId = "9";

        /// <summary>
        /// Fallback unit for values whose unit id has no mapping but whose real value still parses
        /// as a number.
        /// </summary>
        private static readonly IDimUnit DimensionlessUnit =
            DimUnitRepository.GetDefaultUnit(Dimension.Dimensionless, null, null);

        /// <summary>
        /// Drops the category filter, keeps the filters passing selector and builds one group per
        /// filter; ToDictionary throws if two kept filters share an id. valueSelector limits both
        /// the min and max and the listed values.
        /// </summary>
        private static IDictionary<string, FilterGroup> ConvertToFilterGroups(FacetedSearchResult result,
            Func<AttributeFilter, bool> selector,
            Func<AttributeFilterValue, bool> valueSelector)
        {
            return result.AttributeFilters.Where(filter => filter.Id != CategoryFilterId)
                .Where(selector)
                .ToDictionary(f => f.Id, f =>
                {
                    ValueDescriptor valueDescriptor = null;

                    double minValue = 0;
                    double maxValue = 0;

                    // The returned flag is ignored and only unit is used; unit can be null even
                    // when the call returns true.
                    TryGetMelnotroUnit(f, out var unit);

                    if (f.IsRange)
                    {
                        minValue = f.Values.Where(valueSelector).Min(v => Convert.ToDouble(v.RealValue));
                        maxValue = f.Values.Where(valueSelector).Max(v => Convert.ToDouble(v.RealValue));

                        // Range filters are numeric only when a unit was found; without one they
                        // are described as text.
                        valueDescriptor = new ValueDescriptor(
                            unit == null ? ValueKind.Text : ValueKind.Number,
                            unit,
                            true
                        );
                    }
                    else
                    {
                        // List filters are always described as text but still carry any unit that
                        // was found.
                        valueDescriptor = new ValueDescriptor(
                            ValueKind.Text,
                            unit,
                            true
                        );
                    }

                    return new FilterGroup(
                        f.Id,
                        f.Name,
                        f.Name,
                        f.IsMostRelevant,
                        ConvertValues(valueSelector, f),
                        minValue,
                        maxValue,
                        f.IsRange,
                        valueDescriptor
                    );
                });
        }

        /// <summary>
        /// Takes the first non-empty part of a colon-separated value id, e.g. "12:3.5" gives "12",
        /// while ":3.5" gives "3.5" because empty parts are dropped; null, empty or colon-free ids
        /// give false.
        /// </summary>
        private static bool TryGetUnitId(string valueId, out string unitId)
        {
            unitId = null;

            if (string.IsNullOrEmpty(valueId) || !valueId.Contains(':'))
            {
                return false;
            }

            unitId = valueId.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault();
            return unitId != null;
        }

        /// <summary>
        /// Keeps each value's id, text and count, and stores the string form of its real value as
        /// the normalized value.
        /// </summary>
        private static IEnumerable<ParameterFilterValue> ConvertValues(
            Func<AttributeFilterValue, bool> valueSelector, AttributeFilter f)
        {
            return f.Values.Where(valueSelector).Select(v => new ParameterFilterValue(v.Id, v.Value, v.Count)
            {
                NormalizedValue = v.RealValue.ToString(),
            });
        }

        /// <summary>
        /// Only the first value with non-empty text decides the unit for the whole filter. Returns
        /// false when there is no such value, its id has no unit part, or the unit is text;
        /// otherwise it returns true, with unit set from the map, from the dimensionless fallback,
        /// or left null.
        /// </summary>
        private static bool TryGetMelnotroUnit(AttributeFilter filter, out IDimUnit unit)
        {
            unit = null;

            var firstNoEmptyValue = filter.Values.FirstOrDefault(x => !string.IsNullOrEmpty(x.Value));
            if (firstNoEmptyValue == null)
            {
                return false;
            }

            if (!TryGetUnitId(firstNoEmptyValue.Id, out var unitId))
            {
                return false;
            }

            if (unitId == TextUnitId)
            {
                return false;
            }

            var melnotroUnit = MelnotroUnitsBySourceUnitIdMap.Get(unitId);

            // The real value is formatted with the invariant culture, so the number check does not
            // depend on the current locale.
            if (melnotroUnit == null && NumericParser.TryParseToDoubleInvariant(firstNoEmptyValue.RealValue.ToString(System.Globalization.CultureInfo.InvariantCulture), out _))
            {
                melnotroUnit = DimensionlessUnit;
            }

            unit = melnotroUnit;
            return true;
        }

        /// <summary>
        /// Keeps only filters that have a selection and, inside them, only the selected values.
        /// </summary>
        public static IDictionary<string, FilterGroup> ConvertSelected(FacetedSearchResult result)
        {
            return ConvertToFilterGroups(result, f => f.HasSelected, f => f.Selected);
        }

        public static IDictionary<string, FilterGroup> ConvertAll(FacetedSearchResult result)
        {
            return ConvertToFilterGroups(result, f => true, f => true);
        }

        /// <summary>
        /// List groups send back every shown value as checked. Range groups send Min minus and Max
        /// plus the value from DoublePrecisionHelper.GetPrecision, written as invariant-culture
        /// strings.
        /// </summary>
        public static SelectedAttributeFilter ConvertBackSelected(FilterGroup group)
        {
            var selectedFilter = new SelectedAttributeFilter
            {
                Id = group.Id,
            };

            selectedFilter.ValuesSet = group.IsRange == false
                ? new AttributeFilterValuesSet()
                {
                    CheckedValues = group.Values.OfType<ParameterFilterValue>()
                        .Select(ConvertToFilterGroups)
                        .ToList()
                }
                : new AttributeFilterValuesSet()
                {
                    IsRangeSelected = true,
                    RangeStart = ConvertValueBack(group.Min
                                                       - Melnotro.Edp.Search.Common.Interfaces.Utils.DoublePrecisionHelper.GetPrecision(group.Min)),

                    RangeEnd = ConvertValueBack(group.Max
                                                      + Melnotro.Edp.Search.Common.Interfaces.Utils.DoublePrecisionHelper.GetPrecision(group.Max)),
                };

            return selectedFilter;
        }

        private static string ConvertValueBack(double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This overload, picked by the method group in ConvertBackSelected, turns a shown value
        /// back into a selected filter value; a null id becomes an empty string.
        /// </summary>
        private static AttributeFilterValue ConvertToFilterGroups(ParameterFilterValue value)
        {
            return new AttributeFilterValue
            {
                Id = value.Id?.ToString() ?? string.Empty,
                Value = value.Value,
                Selected = true,
            };
        }
    }
}
