using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Helpers
{
    internal static class Extensions
    {
        /// <summary>
        /// Checks if two collections contain the same items the same number of times, regardless of order
        /// </summary>
        public static bool ScrambledEquals<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            // Counts each item in source, then subtracts those in other. For example {a,a,b} vs
            // {a,b,a} ends at zero counts, so the result is true.
            var templateDictionary = new Dictionary<T, int>();
            foreach (var item in source)
            {
                if (templateDictionary.ContainsKey(item))
                {
                    templateDictionary[item]++;
                }
                else
                {
                    templateDictionary.Add(item, 1);
                }
            }

            // An item that does not appear in source returns false right away. Null items make the
            // dictionary throw.
            foreach (var item in other)
            {
                if (templateDictionary.ContainsKey(item))
                {
                    templateDictionary[item]--;
                }
                else
                {
                    //we're out of the given item
                    return false;
                }
            }

            // Any non-zero count means the multiplicities differ, for example {a,a} vs {a} leaves
            // a count of 1.
            return templateDictionary.Values.All(c => c == 0);
        }
    }
}
