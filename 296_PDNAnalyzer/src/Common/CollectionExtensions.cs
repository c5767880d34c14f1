/*
 * Extension methods that return the element of a sequence whose selector value is smallest or
 * largest, or null when the sequence is empty. Each method scans the whole sequence once, keeping
 * the best value and its element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Common
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// The selector is called once per element, plus once more for the first element. Ties keep
        /// the earliest element because the comparison is strict: for values 3, 1, 1 the element at
        /// index 1 wins.
        /// </summary>
        public static T MinimumOrDefault<T>(this IEnumerable<T> source, Func<T, double> getValueToCompare) where T : class
        {
            // An empty source returns null here, because the class constraint makes default null.
            if (!source.Any())
                return default;

            var enumerable = source;
            // The first element seeds the running minimum. The loop then sees it again but cannot
            // replace it with itself.
            var minValue = getValueToCompare(enumerable.First());
            var minObject = enumerable.First();

            foreach (var item in enumerable)
            {
                var valueToCompare = getValueToCompare(item);

                if (minValue > valueToCompare)
                {
                    minValue = valueToCompare;
                    minObject = item;
                }
            }

            return minObject;
        }

        /// <summary>
        /// This mirrors MinimumOrDefault with the comparison reversed. For values 2, 5, 5 the
        /// element at index 1 is returned, since a later equal value never replaces it.
        /// </summary>
        public static T MaximumOrDefault<T>(this IEnumerable<T> source, Func<T, double> getValueToCompare) where T : class
        {
            if (!source.Any())
                return default;

            var enumerable = source;
            var maxValue = getValueToCompare(enumerable.First());
            var maxObject = enumerable.First();

            foreach (var item in enumerable)
            {
                var valueToCompare = getValueToCompare(item);

                if (maxValue < valueToCompare)
                {
                    maxValue = valueToCompare;
                    maxObject = item;
                }
            }

            return maxObject;
        }
    }
}
