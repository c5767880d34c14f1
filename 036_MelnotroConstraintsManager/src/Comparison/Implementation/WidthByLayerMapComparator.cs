/*
 * Reports per-key differences between two width maps keyed by unsigned integer, walking the first
 * map only. A key missing from the second map yields a single NotFound difference carrying the
 * whole entry and a null counterpart, and that key is then skipped. For keys in both maps, the
 * maximum, minimum and preferred widths are each compared under the requested pattern, in that
 * order.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Comparison.Implementation;

public class WidthByLayerMapComparator : ObjectComparator<Dictionary<uint, WidthByLayerData>>
{
    private const string PropertyName = "WidthByLayerMap";
    private ValueComparator<LengthValue> lengthValueComparator = new();

    public WidthByLayerMapComparator(ComparatorsFactory factory, IEnumerable<string> propertyNames = null)
        : base(factory, propertyNames)
    {
    }

    /// <summary>
    /// Compare ignores propertyNames and both parents; pattern is forwarded to every value
    /// comparison.
    /// </summary>
    public override IEnumerable<IDifference> Compare(Dictionary<uint, WidthByLayerData> obj1, Dictionary<uint, WidthByLayerData> obj2,
        IEnumerable<string> propertyNames = null, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
    {
        foreach (var item1 in obj1)
        {
            var key = item1.Key;
            if (!obj2.ContainsKey(key))
            {
                yield return
                    new PropertiesDifference<uint, WidthByLayerData>(PropertyName, key, key, item1.Value, null, ComparisonPattern.NotFound);
                continue;
            }
            //Value1
            var valueCurrent = item1.Value;
            //Value2
            var valueOther = obj2[key];

            // Each differing width yields its own difference named after the field, so one key can
            // produce up to three results; for example, if only MinimumWidth changed, exactly one
            // is yielded.
            if (lengthValueComparator.IsValuesDiffer(valueCurrent.MaximumWidth, valueOther.MaximumWidth, pattern))
                yield return new PropertiesDifference<uint, LengthValue>(nameof(valueCurrent.MaximumWidth),
                    key, key, valueCurrent.MaximumWidth, valueOther.MaximumWidth, pattern);

            if (lengthValueComparator.IsValuesDiffer(valueCurrent.MinimumWidth, valueOther.MinimumWidth, pattern))
                yield return new PropertiesDifference<uint, LengthValue>(nameof(valueCurrent.MinimumWidth),
                    key, key, valueCurrent.MinimumWidth, valueOther.MinimumWidth, pattern);

            if (lengthValueComparator.IsValuesDiffer(valueCurrent.PreferredWidth, valueOther.PreferredWidth, pattern))
                yield return new PropertiesDifference<uint, LengthValue>(nameof(valueCurrent.PreferredWidth),
                    key, key, valueCurrent.PreferredWidth, valueOther.PreferredWidth, pattern);
        }
    }
}
