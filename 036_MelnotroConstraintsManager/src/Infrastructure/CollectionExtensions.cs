using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Infrastructure
{
    /// <summary>
    /// Collection helpers of the views: an empty sequence to stand for a missing one, a
    /// dictionary's value or the default for a missing key.
    /// </summary>
    public static class CollectionExtensions
    {
        public static T[] Empty<T>() => System.Array.Empty<T>();

        public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key) =>
            dictionary.TryGetValue(key, out var value) ? value : default;
    }
}
