/*
 * Small LINQ-style helpers: a dictionary lookup with a fallback, plain and indexed ForEach, range
 * adds for IList, and cached empty arrays and dictionaries that avoid allocating a new empty
 * instance on each call.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Altimade.UI.Infrastructure.Extensions
{
    public static class CollectionExtensions
    {
        public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
        {
            TValue value;
            // A null key returns the fallback without calling TryGetValue.
            return (key != null) && dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem> func)
        {
            foreach (TItem obj in collection)
                func(obj);
        }

        public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem, int> func)
        {
            int num = 0;
            foreach (TItem obj in collection)
            {
                // The index is zero for the first element and rises by one per element in
                // enumeration order.
                func(obj, num);
                ++num;
            }
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection)
        {
            foreach (T obj in collection)
                list.Add(obj);
        }

        public static void ClearAndAddRange<T>(this IList<T> list, IEnumerable<T> collection)
        {
            list.Clear();
            foreach (T obj in collection)
                list.Add(obj);
        }

        /// <summary>
        /// The receiver is ignored and serves only to infer the element type; the result is the
        /// shared empty array for T.
        /// </summary>
        public static IEnumerable<T> Empty<T>(this IEnumerable<T> enumerable)
        {
            return EmptyArray<T>.Value;
        }

        public static T[] Empty<T>()
        {
            return EmptyArray<T>.Value;
        }

        public static Dictionary<TKey, TValue> Empty<TKey, TValue>()
        {
            return EmptyDictionary<TKey, TValue>.Value;
        }

        public static class EmptyArray<T>
        {
            public static readonly T[] Value = new T[0];
        }

        public static class EmptyDictionary<TKey, TValue>
        {
            /// <summary>
            /// One dictionary per type pair is shared by every caller of Empty&lt;TKey, TValue&gt;.
            /// </summary>
            public static readonly Dictionary<TKey, TValue> Value = new Dictionary<TKey, TValue>(0);
        }
    }
}
