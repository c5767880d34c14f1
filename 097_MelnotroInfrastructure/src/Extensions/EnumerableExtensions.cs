using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The position of the first item that matches, or -1.
        /// </summary>
        public static int FirstIndexWhere<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// The position of the last item that matches, or -1.
        /// </summary>
        public static int LastIndexWhere<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            var found = -1;
            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item))
                    found = index;
                index++;
            }

            return found;
        }

        /// <summary>
        /// The position of the first item that matches with its position, or -1.
        /// </summary>
        public static int FirstIndexWhere<T>(this IEnumerable<T> items, Func<T, int, bool> predicate)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item, index))
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// The position of the last item that matches with its position, or -1.
        /// </summary>
        public static int LastIndexWhere<T>(this IEnumerable<T> items, Func<T, int, bool> predicate)
        {
            var found = -1;
            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item, index))
                    found = index;
                index++;
            }

            return found;
        }

        /// <summary>
        /// Empties the collection, then disposes each item it held.
        /// </summary>
        public static void ClearAndDispose<T>(this ICollection<T> items)
        {
            var removed = new List<T>(items);
            items.Clear();
            foreach (var item in removed)
                (item as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Runs the action on each item with its position in the sequence (0 first).
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T, int> action)
        {
            var index = 0;
            foreach (var item in items)
                action(item, index++);
        }
    }
}
