/*
 * Extension method that reads a dictionary entry or returns a fallback value.
 */
using System.Collections.Generic;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Utils
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// Returns defaultValue, which is default(TValue) unless one is given, when the key is
        /// absent; for map {a:1}, key "b" with default 5 gives 5.
        /// </summary>
        public static TValue TryGetValue<TKey, TValue>(
            this IReadOnlyDictionary<TKey, TValue> map,
            TKey key,
            TValue defaultValue = default)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
