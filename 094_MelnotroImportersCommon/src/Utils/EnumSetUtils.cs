using RT_PCB;

namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// Sets of enum values as the importers use them (Pascal's sets): made from a range or from
    /// lists of values, tested and walked in ascending order.
    /// </summary>
    public static class EnumSetUtils
    {
        public static bool HasFlag<T>(ISet<T> set, T value)
        {
            return set.Contains(value);
        }

        /// <summary>
        /// The declared values from first to last (both included).
        /// </summary>
        public static ISet<T> CreateFromRange<T>(T first, T last) where T : struct, Enum
        {
            long from = Convert.ToInt64(first), to = Convert.ToInt64(last);
            return new HashSet<T>(Enum.GetValues(typeof(T)).Cast<T>().Where(v => Convert.ToInt64(v) >= from && Convert.ToInt64(v) <= to));
        }

        public static IEnumerable<T> AsEnumerable<T>(ISet<T> set) where T : struct, Enum
        {
            return set.OrderBy(v => Convert.ToInt64(v));
        }

        public static TLayerPartitionSet CreateSet(IEnumerable<TLayerPartition> values)
        {
            return new TLayerPartitionSet(values.ToArray());
        }

        public static TLayerPartitionSet Extend(TLayerPartitionSet set, IEnumerable<TLayerPartition> values)
        {
            return set + new TLayerPartitionSet(values.ToArray());
        }
    }
}
