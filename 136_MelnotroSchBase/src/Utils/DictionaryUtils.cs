/*
 * Compares two read-only dictionaries by content rather than by reference.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Base.Utils
{
    public static class DictionaryUtils
    {
        public static bool Equals<TKey, TValue>(IReadOnlyDictionary<TKey, TValue> dictionary1, IReadOnlyDictionary<TKey, TValue> dictionary2)
        {
            var isEquals = true;
            // With the same key comparer, equal counts plus every key of dictionary1 found in
            // dictionary2 with an equal value mean the key sets match. For example, {a:1, b:2}
            // against {a:1, c:2} passes the count test but fails at b.
            if (dictionary1.Count != dictionary2.Count)
            {
                isEquals = false;
            }
            else
            {
                foreach (var keyValuePair in dictionary1)
                {
                    if (dictionary2.TryGetValue(keyValuePair.Key, out var value) && keyValuePair.Value.Equals(value))
                    {
                        continue;
                    }

                    isEquals = false;
                    break;
                }
            }

            return isEquals;
        }
    }
}
