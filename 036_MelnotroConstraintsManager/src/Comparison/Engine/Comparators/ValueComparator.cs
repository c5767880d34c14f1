/*
 * Decides whether two values differ under a comparison pattern, using the default equality
 * comparer for NotEqual and the default ordering comparer for MoreThan and LessThan.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public class ValueComparator<TValue>
    {
        public virtual bool IsValuesDiffer(TValue value1, TValue value2, ComparisonPattern pattern)
        {
            switch (pattern)
            {
                case ComparisonPattern.NotEqual:
                    return !EqualityComparer<TValue>.Default.Equals(value1, value2);
                case ComparisonPattern.MoreThan:
                    // Example: 5 and 3 give a positive comparison, so MoreThan is true;
                    // Comparer<T>.Default throws when the type has no ordering.
                    return Comparer<TValue>.Default.Compare(value1, value2) > 0;
                case ComparisonPattern.LessThan:
                    return Comparer<TValue>.Default.Compare(value1, value2) < 0;
                // Any other pattern, such as NotFound, throws rather than returning a result.
                default:
                    throw new NotImplementedException($"{pattern}");
            }
        }
    }
}
