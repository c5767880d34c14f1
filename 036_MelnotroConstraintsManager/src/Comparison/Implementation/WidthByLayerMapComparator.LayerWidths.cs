/*
 * Compares two maps from a uint key to WidthByLayerData. The code walks only the keys of the first
 * map; a key absent from the second map gives a NotFound difference, and a key present in both
 * gets its Minimum, Maximum and Preferred values compared under the pattern. Each differing value
 * becomes its own difference, named after that field and holding the key as both objects.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Engine.Comparators;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Comparison.Implementation
{
    public class WidthByLayerMapComparator : ObjectComparator<Dictionary<uint, WidthByLayerData>>
    {
        /// <summary>
        /// Used as the property name only for NotFound differences; value differences use the field
        /// names instead.
        /// </summary>
        private const string PropertyName = "WidthByLayerMap";
        /// <summary>
        /// One shared value comparator is used for all three LengthValue fields.
        /// </summary>
        private ValueComparator<LengthValue> lengthValueComparator = new();

        public WidthByLayerMapComparator(ComparatorsFactory factory, IEnumerable<string> propertyNames = null) : base(factory, propertyNames)
        {
        }

        /// <summary>
        /// The name filter and parent arguments are ignored; as an iterator, this runs only when
        /// the result is enumerated.
        /// </summary>
        public override IEnumerable<IDifference> Compare(Dictionary<uint, WidthByLayerData> obj1, Dictionary<uint, WidthByLayerData> obj2, IEnumerable<string> propertyNames = null, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
        {
            foreach (var r1 in obj1)
            {
                var key = r1.Key;
                if (!obj2.ContainsKey(key))
                {
                    // The key stands in for both objects, and the second value is null because the
                    // second map has no entry for it.
                    yield return new PropertiesDifference<uint, WidthByLayerData>(PropertyName, key, key, r1.Value, null, ComparisonPattern.NotFound);
                    continue;
                }

                var value1 = r1.Value;
                var value2 = obj2[key];
                // Example: for key 3, if Minimum and Preferred differ but Maximum does not, two
                // differences named Minimum and Preferred are yielded, each with 3 as both
                // objects.
                if (IsValuesDiffer(value1.Minimum, value2.Minimum, "Minimum", out var difference))
                {
                    yield return difference;
                }

                if (IsValuesDiffer(value1.Maximum, value2.Maximum, "Maximum", out difference))
                {
                    yield return difference;
                }

                if (IsValuesDiffer(value1.Preferred, value2.Preferred, "Preferred", out difference))
                {
                    yield return difference;
                }

                // Captures key and pattern from the loop; with a pattern outside NotEqual,
                // MoreThan and LessThan, the value comparator throws.
                bool IsValuesDiffer(LengthValue value1, LengthValue value2, string propertyName, out IDifference difference)
                {
                    if (lengthValueComparator.IsValuesDiffer(value1, value2, pattern))
                    {
                        difference = new PropertiesDifference<uint, LengthValue>(propertyName, key, key, value1, value2, pattern);
                        return true;
                    }

                    difference = null;
                    return false;
                }
            }
        }
    }
}
