/*
 * Picks the item in a collection whose dimensional value is nearest to a given one. If the
 * collection is empty, or the value lies more than a threshold above the collection's largest
 * value, a caller-supplied fallback computes the result instead. GetEnumValueByDimValueOrDefault
 * runs the range check first and then the nearest-item search.
 */
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Implementation.Editors;

public static class DimValueExtensions
{
    public static bool IsDimValueOutOfEnumRange<T>(
        this IEnumerable<T> enumValues,
        Func<T, DimValue> dimValueGetter,
        DimValue weight,
        DimValue threshold)
    {
        // An empty collection counts as out of range, so the fallback runs instead of the search.
        if (!enumValues.Any())
        {
            return true;
        }

        // Only the upper bound is checked; values below the smallest entry count as in range and
        // snap to that entry.
        var max = enumValues.Select(dimValueGetter).Max();

        // The comparison is strictly greater, so a value exactly one threshold above the maximum
        // is still in range.
        return weight - max > threshold;
    }

    public static TResult GetEnumValueByDimValueOrDefault<T, TResult>(
        this IEnumerable<T> enumValues,
        Func<T, DimValue> dimValueGetter,
        DimValue dimValue,
        DimValue threshold,
        Func<DimValue, TResult> getDefaultResult,
        Func<T, TResult> resultFromEnum)
    {
        if (IsDimValueOutOfEnumRange(enumValues, dimValueGetter, dimValue, threshold))
        {
            return getDefaultResult(dimValue);
        }

        var enumValue = GetEnumValueFromRange(enumValues, dimValueGetter, dimValue);

        return resultFromEnum(enumValue);
    }

    public static T GetEnumValueFromRange<T>(
        this IEnumerable<T> enumValues,
        Func<T, DimValue> weightGetter,
        DimValue weight)
    {
        var weights = enumValues
            .Select(v => new { Weight = weightGetter(v), EnumValue = v })
            .OrderBy(x => (x.Weight - weight).Abs())
            .ToArray();

        if (!weights.Any())
        {
            // Not reached from GetEnumValueByDimValueOrDefault, because empty input has already
            // taken the fallback there.
            return default;
        }

        return weights.First().EnumValue;
    }

    public static DimValue Round(this DimValue value, DimUnitId dimUnitId)
    {
        // Rounds to a whole number in the target unit, for example 2.6 to 3; midpoints go to the
        // even neighbour.
        return new DimValue(Math.Round(value.ConvertTo(dimUnitId).Value), dimUnitId);
    }
}
