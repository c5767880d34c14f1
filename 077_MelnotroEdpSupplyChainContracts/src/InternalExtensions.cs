/*
 * Appends a sequence to any collection, using List AddRange or set union where possible and
 * otherwise adding items one by one.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts
{
    internal static class InternalExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            // A null sequence is a no-op rather than an error.
            if (items == null)
            {
                return;
            }

            var list = collection as List<T>;
            if (list != null)
            {
                list.AddRange(items);
                return;
            }
            // For sets, UnionWith skips items already present, as Add would.
            var set = collection as ISet<T>;
            if (set != null)
            {
                set.UnionWith(items);
                return;
            }
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
