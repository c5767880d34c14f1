using System.Collections.Generic;
using JetBrains.Annotations;
using System.Runtime.CompilerServices;

namespace Melnotro.Edp.Interfaces.Extenstions
{
    /// <summary>
    /// Extension methods for <see cref="IDictionary{TKey,TValue}"/>.
    /// </summary>
    [PublicAPI]
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Unwraps or returns default for TValue type.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <returns><typeparamref name="TValue"/></returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) => dictionary.GetValueOrDefault(key, default(TValue));

        /// <summary>
        /// Unwraps or returns default for TValue type or speceified defaultValue.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns><typeparamref name="TValue"/></returns>
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) => dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        /// <summary>
        /// Returns an empty string when the key is missing, but a key stored with a null value
        /// still yields null.
        /// </summary>
        public static string GetValueOrEmpty<TKey>(this IDictionary<TKey, string> dictionary, TKey key) => dictionary.GetValueOrDefault(key, string.Empty);

        /// <summary>
        /// Trying to get value by key, otherwise returns false.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">Value associated with the specified key.</param>
        /// <returns>
        /// <c>true</c> if the <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the specified key; otherwise, <c>false</c>.
        /// </returns>
        public static bool TryGetValueOfType<TKey, TValue, TCastValue>(this Dictionary<TKey, TValue> dictionary, TKey key, out TCastValue value)
            where TCastValue : class => TryGetValueOfType((IReadOnlyDictionary<TKey, TValue>) dictionary, key, out value);

        /// <summary>
        /// Trying to get value by key, otherwise returns false.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">Value associated with the specified key.</param>
        /// <returns>
        /// <c>true</c> if the <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the specified key; otherwise, <c>false</c>.
        /// </returns>
        public static bool TryGetValueOfType<TKey, TValue, TCastValue>(this IDictionary<TKey, TValue> dictionary, TKey key, out TCastValue value)
            where TCastValue : class => TryGetValueOfType((IReadOnlyDictionary<TKey, TValue>) dictionary, key, out value);

        /// <summary>
        /// Trying to get value by key, otherwise returns false.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">Value associated with the specified key.</param>
        /// <returns>
        /// <c>true</c> if the <see cref="T:System.Collections.Generic.IDictionary`2" /> contains an element with the specified key; otherwise, <c>false</c>.
        /// </returns>
        public static bool TryGetValueOfType<TKey, TValue, TCastValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, out TCastValue value)
            where TCastValue : class
        {
            // A key whose value is null or not a TCastValue also returns false, so false does not
            // prove the key is absent.
            if (dictionary.TryGetValue(key, out var val))
            {
                value = val as TCastValue;
                return value != null;
            }

            // For the class-constrained TCastValue this default is null.
            value = default(TCastValue);
            return false;
        }

        /// <summary>
        /// Adds the item into dictionary if key doesn't exist yet.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value to be added.</param>
        public static void AddIgnoreDuplicate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            // An existing entry is never overwritten, so the first value added for a key wins and
            // later duplicates are dropped silently.
            if (dictionary.ContainsKey(key))
                return;

            dictionary.Add(key, value);
        }
    }
}
