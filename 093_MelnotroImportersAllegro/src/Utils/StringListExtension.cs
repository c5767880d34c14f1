/*
 * Treats a list of string-keyed pairs as a lookup matched by SameText: the first matching pair
 * wins, a missing key gives -1 or default(T), and Add appends without checking for duplicates.
 */
using System.Collections.Generic;
using DXP;

namespace Melnotro.Importers.Allegro.Utils
{
    public static class StringListExtension
    {
        public static int IndexOfKey<T>(this List<KeyValuePair<string, T>> list, string key)
        {
            return list.FindIndex((KeyValuePair<string, T> item) => StringUtils.SameText(key, item.Key));
        }

        public static T FindValueByKey<T>(this List<KeyValuePair<string, T>> list, string key)
        {
            var index = list.IndexOfKey(key);
            if (index != -1)
            {
                return list[index].Value;
            }

            return default(T);
        }

        public static void Add<T>(this List<KeyValuePair<string, T>> list, string key, T value) => list.Add(new KeyValuePair<string, T>(key, value));
    }
}
