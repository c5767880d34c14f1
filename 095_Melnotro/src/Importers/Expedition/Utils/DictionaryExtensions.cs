using DXP;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importers.Expedition.Utils
{
    /// <summary>
    /// Defines extensions for <see cref="Dictionary{TKey, TValue}"/> class.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Gets string from dictionaty.
        /// </summary>
        /// <param name="dictionary">Dictionary.</param>
        /// <param name="key">Key.</param>
        /// <returns>Value.</returns>
        public static string GetString(this Dictionary<string, object> dictionary, string key)
        {
            // A missing key throws KeyNotFoundException; a present key whose value is null or not
            // a string yields the Unnull result instead.
            return StringUtils.Unnull(dictionary[key] as string);
        }
    }
}
