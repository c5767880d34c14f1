using System.Collections.Generic;

namespace Melnotro.DesignReuse.ServerModule.Helpers
{
    /// <summary>
    /// The dictionary's TryAdd of newer frameworks, which net48 lacks: adds the pair only when the
    /// key is not there yet and tells whether it did.
    /// </summary>
    internal static class DictionaryExtensions
    {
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
