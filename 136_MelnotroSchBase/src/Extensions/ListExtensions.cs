/*
 * List helpers that walk IReadOnlyList by index instead of through an enumerator. Also adds and
 * removes items with a given comparer, and compares lists with or without regard to order. Each
 * search returns at its first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Extensions
{
    public static class ListExtensions
    {
        public static bool AddIfNotExists<T>(this List<T> source, T value, IEqualityComparer<T> comparer)
        {
            // Linear Contains with the given comparer, so each add costs O(n) and suits only small
            // lists.
            if (!source.Contains(value, comparer))
            {
                source.Add(value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Garants indexing look ups, i.e. no IEnumerator or foreach allocation for O(1) data structures.
        /// </summary>
        public static bool All<T>(this IReadOnlyList<T> list, Func<T, bool> predicate)
        {
            // The count is read once, so the list must not change while the predicate runs; an
            // empty list returns true.
            for (int i = 0, n = list.Count; i < n; i++)
            {
                if (!predicate(list[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Garants indexing look ups, i.e. no IEnumerator or foreach allocation for O(1) data structures.
        /// </summary>
        public static T FirstOrDefault<T>(this IReadOnlyList<T> list, Func<T, bool> predicate)
        {
            for (int i = 0, n = list.Count; i < n; i++)
            {
                var element = list[i];
                if (predicate(element))
                {
                    return element;
                }
            }

            // Returns default when nothing matches, which cannot be told apart from a matching
            // default element.
            return default;
        }

        /// <summary>
        /// Garants indexing look ups, i.e. no IEnumerator or foreach allocation for O(1) data structures.
        /// </summary>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T value)
        {
            int n = list.Count;

            if (n == 0) return -1;

            var cp = EqualityComparer<T>.Default;

            for (int i = 0; i < n; i++)
            {
                if (cp.Equals(list[i], value))
                {
                    return i;
                }
            }

            return -1;
        }

        public static int FindFirstIndex<T>(this IReadOnlyList<T> list, Predicate<T> predicate)
        {
            int n = list.Count;

            if (n == 0) return -1;

            for (int i = 0; i < n; i++)
            {
                if (predicate(list[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        public static bool Remove(this List<string> list, string item, StringComparison comparisonType)
        {
            // Removes only the first match; every element checked before it must be non-null,
            // since Equals is called on the element.
            var index = list.FindIndex(element => element.Equals(item, comparisonType));
            if (index != -1)
            {
                list.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        ///  Faster then SequenceEqual, but it requires the list to have the same order.
        /// </summary>
        public static bool ListEqual<T>(this IReadOnlyList<T> listA, IReadOnlyList<T> listB,
            IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            int n = listA.Count;
            // Lists of different length fail at once, before any element is compared.
            if (n != listB.Count)
            {
                return false;
            }

            for (int i = 0; i < n; i++)
            {
                if (!comparer.Equals(listA[i], listB[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Except works on sets, so repeats are ignored: [a,a,b] and [a,b,b] count as equal, since
        /// the counts match and no element of A is missing from B.
        /// </summary>
        public static bool SequenceEqualIgnoreOrder<T>(this IReadOnlyList<T> sequenceA, IReadOnlyList<T> sequenceB) =>
            sequenceA.Count == sequenceB.Count && !sequenceA.Except(sequenceB).Any();

        public static bool SequenceEqualIgnoreOrder<T>(
            this IReadOnlyList<T> sequenceA, IReadOnlyList<T> sequenceB,
            IEqualityComparer<T> comparer) =>
            sequenceA.Count == sequenceB.Count && !sequenceA.Except(sequenceB, comparer).Any();
    }
}
