namespace System.Collections.Generic
{
    /// <summary>The dictionary's TryAdd that newer frameworks have and net48 lacks.</summary>
    internal static class CollectionExtensions
    {
        /// <summary>Adds the value unless the key is there already; false then.</summary>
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
