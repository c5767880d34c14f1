/*
 * Helpers in the style of LINQ: membership tests for single values, emptiness checks, lazy
 * sequence edits, and picking the minimum or maximum by key. The enum-only OneOf overloads take a
 * fixed number of arguments and compare through EqualityComparer<T>.Default, so they need no
 * params array; the four-value one reuses the two-value one. MinBy is built on MaxBy with a
 * reversed comparer, so both share the empty-source and tie rules. The iterator methods do no work
 * until their result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;

namespace Melnotro.Sch.Base.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool OneOf<T>(this T val, params T[] values)
            where T : struct
        {
            return values.Contains(val);
        }

        public static bool OneOf<T>(this T val, T value0)
            where T : Enum
        {
            return EqualityComparer<T>.Default.Equals(val, value0);
        }

        public static bool OneOf<T>(this T val, T value0, T value1)
            where T : Enum
        {
            return EqualityComparer<T>.Default.Equals(val, value0) ||
                   EqualityComparer<T>.Default.Equals(val, value1);
        }

        public static bool OneOf<T>(this T val, T value0, T value1, T value2)
            where T : Enum
        {
            var cp = EqualityComparer<T>.Default;

            return cp.Equals(val, value0) || cp.Equals(val, value1) || cp.Equals(val, value2);
        }

        public static bool OneOf<T>(this T val, T value0, T value1, T value2, T value3)
            where T : Enum
        {
            return OneOf(val, value0, value1) || OneOf(val, value2, value3);
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            // Count is used when the source exposes it; only otherwise does Any() start
            // enumerating, which can consume a sequence that can only be read once.
            if (source is ICollection<T> collection)
            {
                return collection.Count == 0;
            }
            else if (source is IReadOnlyCollection<T> readOnlyCollection)
            {
                return readOnlyCollection.Count == 0;
            }
            else
            {
                return !source.Any();
            }
        }

        public static IEnumerable<T> Concat<T>(this IEnumerable<T> source, T itemToBeAttached)
        {
            foreach (var item in source)
                yield return item;

            yield return itemToBeAttached;
        }

        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T itemToBeExcluded)
        {
            // Enumerable.Except works on sets: it drops every copy of the item and also repeats
            // among the rest, e.g. [1,2,2,3] without 3 gives [1,2].
            return source.Except(itemToBeExcluded.ToSingleItemSequence());
        }

        public static IEnumerable<T> ToSingleItemSequence<T>(this T item)
        {
            return new[] { item };
        }

        public static IEnumerable<T> TakeAllExcept<T>(this IEnumerable<T> source, int i)
        {
            var currIdx = 0;
            foreach (var item in source)
            {
                // The index advances for every item, so an i outside the range yields everything;
                // e.g. [a,b,c] with i = 1 gives a, c.
                if (currIdx != i)
                {
                    yield return item;
                }

                currIdx++;
            }
        }

        public static IEnumerable<T> TakeAllButLast<T>(this IEnumerable<T> source)
        {
            using (var enumerator = source.GetEnumerator())
            {
                // Each item is held back until a later one is read, so the final item is never
                // yielded; `last` is true only while nothing is held yet. Trace for [a,b,c]: a
                // held, b read → a yielded, c read → b yielded, end → c dropped. An empty or
                // one-item source yields nothing.
                T toYield = default;
                var last = true;
                bool hasRemainingItems;
                do
                {
                    hasRemainingItems = enumerator.MoveNext();

                    if (hasRemainingItems)
                    {
                        if (!last)
                        {
                            yield return toYield;
                        }

                        toYield = enumerator.Current;
                        last = false;
                    }
                }
                while (hasRemainingItems);
            }
        }

        public static bool AddRange<T>(this HashSet<T> source, IEnumerable<T> items)
        {
            var success = true;
            foreach (var item in items)
            {
                // The result is false if any item was already present, including repeats within
                // items, but every item is still offered to Add.
                success &= source.Add(item);
            }

            return success;
        }

        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (var item in enumeration)
            {
                action(item);
            }
        }

        public static TValue GetOrCreate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            where TValue : new()
        {
            // A key mapped to null is returned as null, not replaced.
            if (!dictionary.TryGetValue(key, out var value))
            {
                dictionary.Add(key, value = new TValue());
            }

            return value;
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> enumeration, Func<TSource, TKey> keySelector)
        {
            return enumeration.MaxBy(keySelector, null);
        }

        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> enumeration, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
        {
            using var e = enumeration.GetEnumerator();
            // An empty source returns default before the key selector or comparer is used.
            if (!e.MoveNext())
            {
                return default;
            }

            comparer = comparer ?? Comparer<TKey>.Default;

            var value = e.Current;
            var maxKey = keySelector(value);

            while (e.MoveNext())
            {
                var item = e.Current;
                var itemKey = keySelector(item);

                // Strictly greater replaces the best item, so among equal keys the first one wins;
                // the key selector runs once per item.
                if (comparer.Compare(itemKey, maxKey) > 0)
                {
                    value = item;
                    maxKey = itemKey;
                }
            }

            return value;
        }

        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> enumeration, Func<TSource, TKey> keySelector)
        {
            return enumeration.MinBy(keySelector, null);
        }

        /// <summary>
        /// The minimum's counterpart of MaxBy: an empty source returns default, ties keep the first item.
        /// </summary>
        public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> enumeration, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
        {
            comparer = comparer ?? Comparer<TKey>.Default;
            // Swapping the comparer's arguments makes MaxBy pick the smallest key; e.g. keys 3, 1,
            // 1 return the item with the first 1.
            return enumeration.MaxBy(keySelector, Comparer<TKey>.Create((key1, key2) => comparer.Compare(key2, key1)));
        }

        public static TSource MinOrDefault<TSource>(this IEnumerable<TSource> source)
            where TSource : struct
        {
            return source.MinOrDefault(null);
        }

        public static TSource MinOrDefault<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
            where TSource : struct
        {
            comparer ??= Comparer<TSource>.Default;

            using (var enumerator = source.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    // An empty source gives default(TSource), e.g. 0 for int, which cannot be told
                    // apart from a real minimum of 0.
                    return default;
                }

                var min = enumerator.Current;

                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;

                    // Strictly less keeps the earliest of equal items.
                    if (comparer.Compare(item, min) < 0)
                    {
                        min = item;
                    }
                }

                return min;
            }
        }

        public static bool IsInAny<T>(this T value, params IEnumerable<T>[] collections)
        {
            // Stops at the first collection containing the value; with no collections the result
            // is false.
            return collections.Any(c => c.Contains(value));
        }
    }
}
