using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM
{
    /// <summary>
    /// Compares the components of two BOMs, the target (the newer one) and the source. Components
    /// are matched by their UniqueId parameter (by designator when it is empty): one only in the
    /// target is Added, one only in the source Deleted, and a pair whose compared parameters differ
    /// in value is Updated, with the differing (target, source) parameters; equal pairs give no
    /// difference.
    /// </summary>
    internal sealed class BomComparer
    {
        private readonly IComparableBom target;
        private readonly IComparableBom source;
        private readonly IReadOnlyList<string> compareParameters;

        public BomComparer(IComparableBom target, IComparableBom source, IEnumerable<string> compareParameters)
        {
            this.target = target;
            this.source = source;
            this.compareParameters = (compareParameters ?? Enumerable.Empty<string>()).ToList();
        }

        /// <summary>
        /// The differences for the target's current variant, or, with
        /// <paramref name="compareWithAllSourceVariants"/>, once for each variant of the source.
        /// </summary>
        public IEnumerable<IBomDifference> GetDifference(bool compareWithAllSourceVariants)
        {
            var variants = compareWithAllSourceVariants && source.Variants.Any()
                ? source.Variants.ToList()
                : new List<string> { target.CurrentVariant ?? string.Empty };
            return variants.SelectMany(GetDifference).ToList();
        }

        private IEnumerable<IBomDifference> GetDifference(string variant)
        {
            var sourceByKey = new Dictionary<string, IBomComponent>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in source.Components)
            {
                sourceByKey[KeyOf(component)] = component;
            }

            var matched = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in target.Components)
            {
                var key = KeyOf(component);
                if (!sourceByKey.TryGetValue(key, out var sourceComponent))
                {
                    yield return new BomDifference(component, BomCompareState.Added, variant);
                    continue;
                }
                matched.Add(key);
                var differences = compareParameters
                    .Select(name => Tuple.Create(Find(component, name), Find(sourceComponent, name)))
                    .Where(pair => !string.Equals(pair.Item1?.StrValue ?? string.Empty, pair.Item2?.StrValue ?? string.Empty, StringComparison.Ordinal))
                    .ToList();
                if (differences.Count > 0)
                {
                    yield return new BomDifference(component, BomCompareState.Updated, variant, differences);
                }
            }

            foreach (var pair in sourceByKey.Where(pair => !matched.Contains(pair.Key)))
            {
                yield return new BomDifference(pair.Value, BomCompareState.Deleted, variant);
            }
        }

        private static IBomParameter Find(IBomComponent component, string name) =>
            component.Parameters.TryGet(name, out IBomParameter parameter) ? parameter : null;

        private static string KeyOf(IBomComponent component)
        {
            var uniqueId = Find(component, ParameterName.UniqueId)?.StrValue;
            return string.IsNullOrEmpty(uniqueId) ? Find(component, ParameterName.PhysicalDesignator)?.StrValue ?? string.Empty : uniqueId;
        }
    }
}
