using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Small collection helpers of the system designer.
    /// </summary>
    public static class CollectionHelper
    {
        public static void AddIfNotNull<T>(ICollection<T> collection, T item)
        {
            if (item != null)
                collection.Add(item);
        }

        public static bool IsNullOrEmpty<T>(IEnumerable<T> collection)
        {
            return collection == null || !collection.Any();
        }

        /// <summary>
        /// True when both are null, or both hold equal items in the same order.
        /// </summary>
        public static bool SequenceEqual<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null)
                return false;
            return first.SequenceEqual(second);
        }
    }
}
