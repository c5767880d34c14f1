/*
 * Orders values by their GetHashCode results, so values with equal hash codes compare as equal.
 */
using System.Collections.Generic;

namespace EDP
{
    public class HashCodeComparer<T> : Comparer<T>
    {
        public HashCodeComparer() : base() { }

        public override int Compare(T obj1, T obj2)
        {
            return obj1.GetHashCode().CompareTo(obj2.GetHashCode());
        }
    }
}
