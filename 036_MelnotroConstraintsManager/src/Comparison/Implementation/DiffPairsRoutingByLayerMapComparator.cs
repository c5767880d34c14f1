/*
 * Reports per-key differences between two maps of differential-pair routing data keyed by unsigned
 * integer. The walk follows the first map. A key missing from the second map yields one NotFound
 * difference carrying the whole entry with a null counterpart, and keys only in the second map
 * yield nothing. For keys in both maps, six length fields are compared through a local helper,
 * which yields one difference for each field that differs under the requested pattern.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Comparison.Implementation;

public class DiffPairsRoutingByLayerMapComparator : ObjectComparator<Dictionary<uint, DiffPairsRoutingByLayerData>>
{
    private const string PropertyName = "DiffPairsRoutingByLayerMap";
    private ValueComparator<LengthValue> lengthValueComparator = new();

    public DiffPairsRoutingByLayerMapComparator(ComparatorsFactory factory, IEnumerable<string> propertyNames = null)
        : base(factory, propertyNames)
    {
    }

    public override IEnumerable<IDifference> Compare(Dictionary<uint, DiffPairsRoutingByLayerData> obj1, Dictionary<uint, DiffPairsRoutingByLayerData> obj2,
        IEnumerable<string> propertyNames = null, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
    {
        foreach (var item1 in obj1)
        {
            var key = item1.Key;
            if (!obj2.ContainsKey(key))
            {
                yield return
                    new PropertiesDifference<uint, DiffPairsRoutingByLayerData>(PropertyName, key, key, item1.Value, null, ComparisonPattern.NotFound);
                continue;
            }
            var data1 = item1.Value;
            var data2 = obj2[key];

            // Fields are checked in a fixed order, gaps (maximum, minimum, preferred) before
            // widths, so the differences for one key come out in that order.
            if (CheckAndGetDifference(data1.MaximumGap, data2.MaximumGap, nameof(data1.MaximumGap), out var difference))
            {
                yield return difference;
            }
            if (CheckAndGetDifference(data1.MinimumGap, data2.MinimumGap, nameof(data1.MinimumGap), out difference))
            {
                yield return difference;
            }
            if (CheckAndGetDifference(data1.PreferredGap, data2.PreferredGap, nameof(data1.PreferredGap), out difference))
            {
                yield return difference;
            }
            if (CheckAndGetDifference(data1.MaximumWidth, data2.MaximumWidth, nameof(data1.MaximumWidth), out difference))
            {
                yield return difference;
            }
            if (CheckAndGetDifference(data1.MinimumWidth, data2.MinimumWidth, nameof(data1.MinimumWidth), out difference))
            {
                yield return difference;
            }
            if (CheckAndGetDifference(data1.PreferredWidth, data2.PreferredWidth, nameof(data1.PreferredWidth), out difference))
            {
                yield return difference;
            }

            // The local function captures the current key and the Compare pattern, so each
            // difference records the entry it came from. The out variable is reused across the six
            // checks and is set to null when the values match.
            bool CheckAndGetDifference(LengthValue value1, LengthValue value2, string propertyName, out IDifference difference)
            {
                if (lengthValueComparator.IsValuesDiffer(value1, value2, pattern))
                {
                    // Each field difference is named by the field alone, with the same key on both
                    // sides.
                    difference = new PropertiesDifference<uint, LengthValue>(propertyName, key, key, value1, value2, pattern);
                    return true;
                }
                difference = null;
                return false;
            }
        }
    }
}
