using System.Collections.Generic;

namespace System.Linq
{
    /// <summary>
    /// Enumerable members of newer frameworks that net48 lacks, in the framework's own terms.
    /// </summary>
    internal static class EnumerableExtensions
    {
        public static IEnumerable<(TFirst First, TSecond Second)> Zip<TFirst, TSecond>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second)
            => first.Zip(second, (a, b) => (a, b));

        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
        {
            foreach (var item in source)
                return item;
            return defaultValue;
        }
    }
}
