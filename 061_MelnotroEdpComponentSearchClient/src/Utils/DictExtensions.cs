/*
 * Returns the value stored under a key in any read-only dictionary, or a fallback when the key is
 * absent.
 */
namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

using System.Collections.Generic;

internal static class DictExtensions
{
    /// <summary>
    /// A key that is missing yields defaultValue. If the caller passes nothing, that is
    /// default(TValue), so null for reference types and 0 for int.
    /// </summary>
    public static TValue GetValueOrDefault<TKey, TValue>(
        this IReadOnlyDictionary<TKey, TValue> dict,
        TKey key,
        TValue defaultValue = default) =>
        dict.TryGetValue(key, out var value)
            ? value
            : defaultValue;
}
