/*
 * Gives every typed comparator the untyped IComparator entry points by casting both arguments to T
 * and calling the typed Compare.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public abstract class Comparator<T> : IComparator
    {
        public abstract IEnumerable<IDifference> Compare(T obj1, T obj2, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null);

        IEnumerable<IDifference> IComparator.Compare(object obj1, object obj2, ComparisonPattern pattern) => Compare((T)obj1, (T)obj2, pattern);

        /// <summary>
        /// Two objects count as equal when a NotEqual comparison yields no differences; the parent
        /// arguments are not passed on.
        /// </summary>
        bool IComparator.IsEquals(object obj1, object obj2) => !Compare((T)obj1, (T)obj2, ComparisonPattern.NotEqual).Any();
    }
}
