namespace System.Collections.Generic
{
    /// <summary>
    /// The deconstruction of a key-value pair and the dictionary's TryAdd and Remove(key, out value)
    /// that newer frameworks have and net48 lacks.
    /// </summary>
    internal static class KeyValuePairExtensions
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }

        /// <summary>
        /// Removes the key and hands back its value; false when the key is not there.
        /// </summary>
        public static bool Remove<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, out TValue value) =>
            dictionary.TryGetValue(key, out value) && dictionary.Remove(key);

        /// <summary>
        /// Adds the value unless the key is there already; false then.
        /// </summary>
        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }
            dictionary.Add(key, value);
            return true;
        }
    }
}
