/*
 * Provides the abstract base for a comparison result: it stores the pattern the comparison used
 * and leaves the compared objects, text and nested differences to subclasses.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Differences
{
    public abstract class Difference : IDifference
    {
        public Difference(ComparisonPattern comparisonPattern)
        {
            ComparisonPattern = comparisonPattern;
        }

        public ComparisonPattern ComparisonPattern { get; }

        public abstract object Object1 { get; }

        public abstract object Object2 { get; }

        public abstract string Description { get; }

        public abstract IEnumerable<IDifference> InternalDifferences { get; }
    }
}
