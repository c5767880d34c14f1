/*
 * Copies a read-only collection into a new array, or returns null when it has no items.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Extensions
{
    public static class CollectionExtensions
    {
        public static T[] ToNonEmptyArrayOrNull<T>(this IReadOnlyCollection<T> list)
        {
            return list.Count == 0 ? null : list.ToArray();
        }
    }
}
