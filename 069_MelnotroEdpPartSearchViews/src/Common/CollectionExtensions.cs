using System;
using System.Collections.Generic;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    internal static class CollectionExtensions
    {
        /// <summary>A dictionary of the items by key; of items with the same key the first is kept.</summary>
        public static Dictionary<TKey, TValue> ToDictionarySkipDuplicates<TItem, TKey, TValue>(this IEnumerable<TItem> items, Func<TItem, TKey> key, Func<TItem, TValue> value)
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var item in items)
            {
                var itemKey = key(item);
                if (!result.ContainsKey(itemKey))
                    result.Add(itemKey, value(item));
            }

            return result;
        }

        /// <summary>A pair's key and value (net48's KeyValuePair has no Deconstruct).</summary>
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }

        /// <summary>Replaces the collection's items by the given ones.</summary>
        public static void Assign<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            collection.Clear();
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
