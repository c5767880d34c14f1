/*
 * Adds a dictionary lookup that returns a fallback instead of throwing when the key is missing.
 */
using System.Collections.Generic;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs
{
    internal static class CollectionExtensions
    {
        public static TValue GetOrDefault<TKey, TValue>(
            this IReadOnlyDictionary<TKey, TValue> dictionary,
            TKey key,
            TValue defaultValue = default)
        {
            // Testing key for null first avoids the ArgumentNullException Dictionary's TryGetValue
            // throws, so a null key simply yields defaultValue.
            if (key != null && dictionary.TryGetValue(key, out var value))
            {
                return value;
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
