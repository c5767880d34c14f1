using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Melnotro.Edp.Interfaces.Extenstions
{
    /// <summary>
    /// Extension methods for <see cref="IEnumerable{T}"/>.
    /// </summary>
    [PublicAPI]
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Performs the specified action on each element of the <see cref="T:System.Collections.Generic.List`1" />.
        /// </summary>
        /// <param name="action">
        /// The <see cref="Action{T}"/> delegate to perform on each element of the source <see cref="IEnumerable{T}"/>.
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="action"/> is <b>null</b>.</exception>
        public static void ForEach<T>(this IEnumerable<T> source, System.Action<T> action)
        {
            // Runs eagerly, unlike LINQ operators, and an empty source never calls action.
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.IEnumerable`1" /> is empty.
        /// </summary>
        /// <typeparam name="T">Type of items in the input.</typeparam>
        /// <param name="source">The source.</param>
        /// <returns>
        ///   <c>true</c> if the source is empty; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="source"/> is <b>null</b>.</exception>
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            // The count interfaces are checked first so collections are not enumerated; otherwise
            // Any() pulls at most one element from the source.
            if (source is ICollection<T> sourceCollection)
                return sourceCollection.Count == 0;

            if (source is IReadOnlyCollection<T> readOnlySourceCollection)
                return readOnlySourceCollection.Count == 0;

            return !source.Any();
        }

        /// <summary>
        /// Lazy: getItem runs only as the result is enumerated, and again on every re-enumeration.
        /// A count of zero or less yields nothing.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this int count, System.Func<int, T> getItem)
        {
            for (var i = 0; i < count; i++)
                yield return getItem(i);
        }
    }
}
