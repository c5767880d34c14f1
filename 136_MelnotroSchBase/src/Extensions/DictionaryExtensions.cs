/*
 * Dictionary helpers for lazily creating reference-type values, reading with a fallback value, and
 * finding a key by its value. The one-argument GetValueOrDefault forwards to the two-argument
 * overload with default(TValue).
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Melnotro.Sch.Base.Extensions
{
    public static class DictionaryExtensions
    {
        public static TValue GetOrAddNew<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
            TKey key)
            where TValue : class, new()
        {
            dictionary.TryGetValue(key, out TValue value);
            // A key that is present but mapped to null is handled like a missing key, and its null
            // value is replaced by a new instance.
            if (value == null)
            {
                value = new TValue();

                dictionary[key] = value;
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.GetValueOrDefault(key, default);
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
            TValue defaultValue)
        {
            // When lock is active and dictionary is being altered from Multithreads, this might not be threadsafe.
            // In this case we should check access of dictionaries, for now we only use lock where needed.
            if (dictionary.TryGetValue(key, out var value))
            {
                return value;
            }

            return defaultValue;
        }

        public static bool TryGetKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value,
            out TKey key)
            => TryGetKey(dictionary, value, EqualityComparer<TValue>.Default, out key);

        public static bool TryGetKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value,
            IEqualityComparer<TValue> comparer, out TKey key)
        {
            // Linear scan in the dictionary's enumeration order; with duplicate values, the key
            // returned is whichever one that order reaches first.
            foreach (var kvp in dictionary)
            {
                if (comparer.Equals(kvp.Value, value))
                {
                    key = kvp.Key;
                    return true;
                }
            }

            // When no value matches, key is set to default and the result is false.
            key = default;
            return false;
        }
    }
}
