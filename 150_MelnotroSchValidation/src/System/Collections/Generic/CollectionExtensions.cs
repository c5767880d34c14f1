using System.Linq;

namespace System.Collections.Generic
{
    /// <summary>
    /// net48 lacks these newer collection members (HashSet.EnsureCapacity, Enumerable.MinBy/MaxBy)
    /// that the checks call; the same work in the framework's own terms.
    /// </summary>
    internal static class CollectionExtensions
    {
        // A hash set of net48 cannot be sized ahead; its count is what it holds.
        public static int EnsureCapacity<T>(this HashSet<T> set, int capacity) => set.Count;

        // The first element of the least key; an empty sequence gives the default.
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector) =>
            source.Select((item, index) => (item, key: keySelector(item), index))
                .OrderBy(entry => entry.key).ThenBy(entry => entry.index)
                .Select(entry => entry.item).FirstOrDefault();

        // The first element of the greatest key; an empty sequence gives the default.
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector) =>
            source.Select((item, index) => (item, key: keySelector(item), index))
                .OrderByDescending(entry => entry.key).ThenBy(entry => entry.index)
                .Select(entry => entry.item).FirstOrDefault();

        // A dictionary's entry taken apart in a foreach (net48's KeyValuePair has no Deconstruct).
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
