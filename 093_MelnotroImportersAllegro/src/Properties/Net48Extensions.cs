namespace System.Collections.Generic
{
    /// <summary>
    /// net48 lacks KeyValuePair's Deconstruct, which the rules translator's foreach loops use.
    /// </summary>
    internal static class KeyValuePairDeconstruct
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}

namespace System.Collections.Generic
{
    /// <summary>
    /// net48 lacks Dictionary's TryAdd and GetValueOrDefault, which the Allegro reader calls.
    /// </summary>
    internal static class DictionaryNet48Extensions
    {
        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }
    }
}
