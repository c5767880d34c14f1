using System.Collections.Generic;

namespace Melnotro.Infrastructure.Extensions
{
    public static class CollectionAddRangeExtensions
    {
        /// <summary>Adds the items to the collection one by one, in their order.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
