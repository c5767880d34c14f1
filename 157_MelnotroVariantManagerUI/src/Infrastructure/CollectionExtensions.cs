using System;
using System.Collections.Generic;

namespace Melnotro.VariantManager.UI.Infrastructure {

    /// <summary>
    /// Collection extension methods.
    /// </summary>
    internal static class CollectionExtensions {
        /// <summary>Retrieves a value from the dictionary by specified key; or default value.</summary>
        /// <returns>Value by specified key, if exists; otherwise <paramref name="defaultValue"/>.</returns>
        public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            TValue value;
            // A null key returns defaultValue without calling TryGetValue, which throws
            // ArgumentNullException on Dictionary. A stored value equal to defaultValue cannot be
            // told apart from a missing key.
            return ((key is null) || !dictionary.TryGetValue(key, out value))
                ? defaultValue
                : value;
        }

        /// <summary>Performs the specified action on each element of the collection.</summary>
        /// <typeparam name="TItem">Collection item type.</typeparam>
        /// <param name="collection">Collection with item for iteration.</param>
        /// <param name="func">An action to perform on each element of the collection.</param>
        public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem> func) {
            foreach (TItem item in collection) {
                func(item);
            }
        }

        /// <summary>Performs the specified action on each element of the collection.</summary>
        /// <typeparam name="TItem">Collection item type.</typeparam>
        /// <param name="collection">Collection with item for iteration.</param>
        /// <param name="func">An action to perform on each element of the collection and index.</param>
        public static void ForEach<TItem>(this IEnumerable<TItem> collection, Action<TItem, int> func) {
            // Index is zero-based and counts items in enumeration order, so the third item gets 2.
            var index = 0;
            foreach (TItem item in collection) {
                func(item, index);
                index++;
            }
        }

        /// <summary>Adds the specified items to the list.</summary>
        /// <typeparam name="T">List item type.</typeparam>
        /// <param name="list">List to add the items to.</param>
        /// <param name="collection">Items to add to the list.</param>
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection) {
            foreach (var item in collection) {
                list.Add(item);
            }
        }

        /// <summary>Clears the list and adds the specified items to it.</summary>
        /// <typeparam name="T">List item type.</typeparam>
        /// <param name="list">List to clear and fill.</param>
        /// <param name="collection">Items to add to the list.</param>
        public static void ClearAndAddRange<T>(this IList<T> list, IEnumerable<T> collection) {
            // Clearing comes first, so if collection is a lazy query over this same list, it sees
            // an empty list and nothing is added.
            list.Clear();
            foreach (var item in collection)
            {
                list.Add(item);
            }
        }

        /// <summary>Returns an empty IEnumerable.</summary>
        /// <returns>An empty IEnumerable which object is cached.</returns>
        public static IEnumerable<T> Empty<T>(this IEnumerable<T> enumerable)
            => EmptyArray<T>.Value;

        /// <summary>Returns an empty array.</summary>
        /// <returns>An empty array which object is cached.</returns>
        public static T[] Empty<T>()
            => EmptyArray<T>.Value;

        /// <summary>Returns an empty dictionary.</summary>
        /// <returns>An empty dictionary which object is cached.</returns>
        public static Dictionary<TKey, TValue> Empty<TKey, TValue>()
            => EmptyDictionary<TKey, TValue>.Value;

        /// <summary>Returns an empty array.</summary>
        /// <typeparam name="T">Item type.</typeparam>
        /// <returns>An empty array which object is cached.</returns>
        /// <remarks>Without this shortcut, Linq methods are 4x times slower on empty sequences because it always allocates one empty array for each call.</remarks>
        public static class EmptyArray<T> {
            /// <summary>
            /// A zero-length array cannot change, so one instance per T is shared by all callers.
            /// Both Empty&lt;T&gt; overloads return it, and the extension overload uses its
            /// receiver only to fix T.
            /// </summary>
            public static readonly T[] Value = [];
        }

        /// <summary>Returns an empty dictionary.</summary>
        /// <returns>An empty dictionary which object is cached.</returns>
        public static class EmptyDictionary<TKey, TValue> {
            /// <summary>
            /// There is also one instance per TKey and TValue pair, shared by all callers, so
            /// entries added to it would be seen by every later caller.
            /// </summary>
            public static readonly Dictionary<TKey, TValue> Value = new(0);
        }
    }
}
