using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Melnotro.Sch.Base.Extensions
{
    /// <summary>
    /// An empty dictionary yields a shared empty array; otherwise Values is a point-in-time
    /// snapshot, so later additions or removals are not seen by the caller.
    /// </summary>
    public static class ConcurrentDictionaryExtensions
    {
        /// <summary>
        /// Performs best if the dictionary often (not always) empty. Returns an Empty array avoiding
        /// the creation of an Enumerator.
        /// </summary>
        /// <returns>The values as IEnumerable. If the dictionary is empty an empty Array is returned.</returns>
        public static IEnumerable<TValue> ValuesAsEnumerableWhenOftenEmpty<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary) =>
            dictionary.Count == 0 ? [] : dictionary.Values;
    }
}
