using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Small collection helpers of the system designer.
    /// </summary>
    public static class CollectionHelper
    {
        public static void AddIfNotNull<T>(this ICollection<T> collection, T item)
        {
            if (item != null)
                collection.Add(item);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> collection)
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

        public static T[] Empty<T>()
        {
            return Array.Empty<T>();
        }

        public static bool InSet<T>(T value, IEnumerable<T> set)
        {
            return set.Contains(value);
        }

        public static T[] Concat<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            return first.Concat(second).ToArray();
        }

        /// <summary>
        /// The length items of the array from index on.
        /// </summary>
        public static T[] SubArray<T>(T[] array, int index, int length)
        {
            var result = new T[length];
            Array.Copy(array, index, result, 0, length);
            return result;
        }

        public static void Foreach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// The items and, after each, all of its descendants (depth first) as getChildren gives them.
        /// </summary>
        public static IEnumerable<T> RecursiveSelector<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> getChildren)
        {
            foreach (var item in items)
            {
                yield return item;
                foreach (var descendant in RecursiveSelector(getChildren(item) ?? Enumerable.Empty<T>(), getChildren))
                    yield return descendant;
            }
        }
    }
}
