using System.Collections.Generic;

namespace Melnotro.Infrastructure.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value under the key, or defaultValue when the key is not there.
        /// </summary>
        public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key,
            TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
