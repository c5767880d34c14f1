using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// Collection helpers of the rule data: run an action on each item, add a range to a dictionary
    /// or list, copy a dictionary of lists.
    /// </summary>
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// A key already present takes the added value.
        /// </summary>
        public static void AddRage<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items)
            {
                dictionary[item.Key] = item.Value;
            }
        }

        /// <summary>
        /// The items, or none for a missing sequence.
        /// </summary>
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> items) => items ?? Enumerable.Empty<T>();

        /// <summary>
        /// The item at the index of the list, when the index is in it.
        /// </summary>
        public static bool TryGetValue<T>(this IList<T> list, int index, out T value)
        {
            var found = index >= 0 && index < list.Count;
            value = found ? list[index] : default;
            return found;
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// A new dictionary with a new list for each key (the items themselves are shared).
        /// </summary>
        public static Dictionary<TKey, List<TValue>> Copy<TKey, TValue>(this Dictionary<TKey, List<TValue>> dictionary)
        {
            return dictionary.ToDictionary(x => x.Key, x => x.Value.ToList());
        }
    }
}
