/*
 * Extension helpers for dictionaries, sequences and lists, plus empty arrays and dictionaries
 * cached once per type argument and shared by all callers.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.UI.Infrastructure;

public static class CollectionExtensions
{
    /// <summary>
    /// A null key returns defaultValue without querying the dictionary, so a dictionary that
    /// rejects null keys is never asked.
    /// </summary>
    public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
    {
        if (key != null && dictionary.TryGetValue(key, out var item))
        {
            return item;
        }
        return defaultValue;
    }

    public static void ForEach<TItem>(this IEnumerable<TItem> collection, System.Action<TItem> func)
    {
        foreach (var item in collection)
        {
            func(item);
        }
    }

    /// <summary>
    /// Passes each item with its zero-based position in enumeration order; items A and B give (A,
    /// 0) and (B, 1).
    /// </summary>
    public static void ForEach<TItem>(this IEnumerable<TItem> collection, System.Action<TItem, int> func)
    {
        int i = 0;
        foreach (var item in collection)
        {
            func(item, i);
            i++;
        }
    }

    public static void AddRange<T>(this IList<T> list, IEnumerable<T> collection)
    {
        foreach (var item in collection)
        {
            list.Add(item);
        }
    }

    public static void ClearAndAddRange<T>(this IList<T> list, IEnumerable<T> collection)
    {
        // The list is cleared before the collection is enumerated, so a lazy query over this same
        // list sees it already empty and adds nothing.
        list.Clear();
        foreach (var item in collection)
        {
            list.Add(item);
        }
    }

    /// <summary>
    /// The receiver is ignored apart from letting T be inferred; the shared empty array for T is
    /// returned.
    /// </summary>
    public static IEnumerable<T> Empty<T>(this IEnumerable<T> enumerable)
    {
        return EmptyArray<T>.Value;
    }

    public static T[] Empty<T>()
    {
        return EmptyArray<T>.Value;
    }

    /// <summary>
    /// Returns one Dictionary instance shared by every caller for that pair of types, so callers
    /// must not add entries to it.
    /// </summary>
    public static Dictionary<TKey, TValue> Empty<TKey, TValue>()
    {
        return EmptyDictionary<TKey, TValue>.Value;
    }

    public static class EmptyArray<T>
    {
        /// <summary>
        /// A static readonly field in a generic class gives one instance per closed type, created
        /// once.
        /// </summary>
        public static readonly T[] Value = new T[0];
    }

    public static class EmptyDictionary<TKey, TValue>
    {
        public static readonly Dictionary<TKey, TValue> Value = new Dictionary<TKey, TValue>(0);
    }
}
