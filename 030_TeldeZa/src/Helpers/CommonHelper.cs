/*
 * Static extension and utility helpers: building relative paths through Uri, case-insensitive
 * string checks, collection conveniences, inferring a change kind from which of two objects is
 * null, splitting strings at character predicates, lenient JSON parsing and reading one boolean
 * feature option. No state is shared. Some helpers build on others: ToArray(bool) uses
 * IsNullOrEmpty, SplitNumberAndUnit uses FirstIndex and SplitLiteralAndNumber uses LastIndex.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TeldeZa.Helpers
{
    public static class CommonHelper
    {
        /// <summary>
        /// Falls back to the bare file name of toPath whenever no relative form can be built:
        /// either path is empty, either is not an absolute URI, or the schemes differ. Example:
        /// from "C:\a\b\x.txt" to "C:\a\c\y.txt" gives "../c/y.txt", then "..\c\y.txt" on Windows;
        /// the last segment of fromPath counts as a file unless it ends with a separator.
        /// </summary>
        public static string GetRelativePath(string fromPath, string toPath)
        {
            string toPathFileNameOnly = System.IO.Path.GetFileName(toPath);

            if (string.IsNullOrEmpty(fromPath) || string.IsNullOrEmpty(toPath))
            {
                return toPathFileNameOnly;
            }

            if (!Uri.TryCreate(fromPath, UriKind.Absolute, out Uri fromUri) ||
                 !Uri.TryCreate(toPath, UriKind.Absolute, out Uri toUri))
            {
                return toPathFileNameOnly;
            }

            if (fromUri.Scheme != toUri.Scheme)
            {
                return toPathFileNameOnly;
            }

            // Unescaping turns escaped characters such as %20 back into spaces, so the result
            // reads as a path rather than a URI.
            string relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());

            // Only file URIs get native separators. On systems where both separator chars are '/',
            // the Replace changes nothing.
            if (toUri.Scheme.Equals("file", StringComparison.InvariantCultureIgnoreCase))
            {
                relativePath = relativePath.Replace(System.IO.Path.AltDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
            }

            return relativePath;
        }

        /// <summary>
        /// Null-tolerant: two nulls count as equal, and one null never equals a string.
        /// </summary>
        public static bool SameText(this string str1, string str2)
        {
            return string.Equals(str1, str2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Linear scan that calls Equals on each set element, not on value. An empty set returns
        /// false.
        /// </summary>
        public static bool InSet<T>(this T value, params T[] set)
        {
            foreach (var item in set)
            {
                if (item.Equals(value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts of ICollection or ICollection&lt;T&gt; are checked first so no enumeration
        /// starts. Only other sequences fall back to Any(), which pulls one element from a lazy
        /// source.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
            {
                return true;
            }

            if (enumerable is System.Collections.ICollection collection)
            {
                return collection.Count == 0;
            }

            if (enumerable is System.Collections.Generic.ICollection<T> genericCollection)
            {
                return genericCollection.Count == 0;
            }

            return !enumerable.Any();
        }

        /// <summary>
        /// AsEnumerable passes an IEnumerable&lt;T&gt;, which this params overload cannot accept,
        /// so the call binds to Enumerable.Concat and keeps the result lazy.
        /// </summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> enumerable, params T[] items)
        {
            return enumerable.Concat(items.AsEnumerable());
        }

        /// <summary>
        /// A null or empty source yields null when emptyToNull is set and an empty array otherwise.
        /// Any other source goes through the LINQ ToArray.
        /// </summary>
        public static T[] ToArray<T>(this IEnumerable<T> source, bool emptyToNull)
        {
            if (source.IsNullOrEmpty())
            {
                if (emptyToNull)
                {
                    return null;
                }

                return Array.Empty<T>();
            }

            return source.ToArray();
        }

        /// <summary>
        /// A null comparer makes the set use default equality. Duplicates in source collapse into
        /// one entry.
        /// </summary>
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, IEqualityComparer<T> comparer = null)
        {
            return new HashSet<T>(source, comparer);
        }

        /// <summary>
        /// Items already in the set are left alone, since HashSet.Add just returns false for them.
        /// </summary>
        public static void AddRange<T>(this HashSet<T> hashset, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                hashset.Add(item);
            }
        }
        /// <summary>
        /// Infers the change kind from nullness alone: null then non-null gives Added, non-null
        /// then null gives Removed, and two non-nulls give Updated without comparing contents. Two
        /// nulls throw.
        /// </summary>
        public static TCMP_ChangesKind AssumeChangesKind<T>(T obj1, T obj2)
        {
            if (obj1 == null)
            {
                if (obj2 == null)
                {
                    throw new ArgumentNullException("obj1 == null && obj2 == null");
                }

                return TCMP_ChangesKind.Added;
            }
            else
            {
                if (obj2 == null)
                {
                    return TCMP_ChangesKind.Removed;
                }

                return TCMP_ChangesKind.Updated;
            }
        }

        /// <summary>
        /// Same nullness rule as AssumeChangesKind, except two non-null objects give NotChanged.
        /// </summary>
        public static NetItemChangesKind AssumeNetItemChangesKind<T>(T obj1, T obj2)
        {
            if (obj1 == null)
            {
                if (obj2 == null)
                {
                    throw new ArgumentNullException("obj1 == null && obj2 == null");
                }

                return NetItemChangesKind.Added;
            }
            else
            {
                if (obj2 == null)
                {
                    return NetItemChangesKind.Removed;
                }

                return NetItemChangesKind.NotChanged;
            }
        }

        /// <summary>
        /// Lazy filter over the container's child items, matching ObjectKindStr ordinally and
        /// ignoring case.
        /// </summary>
        public static IEnumerable<IChangesContainer> GetItemsByKind(this IChangesContainer container, string itemKind)
        {
             return container.Items.Where(i => string.Equals(i.ObjectKindStr, itemKind, StringComparison.OrdinalIgnoreCase));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool SameWith(this string s1, string s2)
        {
            return s1.Equals(s2, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the index of the first char the predicate accepts, or -1 for a null or empty
        /// string or when nothing matches.
        /// </summary>
        public static int FirstIndex(this string s, Predicate<char> predicate)
        {
            if (!string.IsNullOrEmpty(s))
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (predicate(s[i]))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Scans from the end, so it returns the highest matching index, or -1 just as FirstIndex
        /// does.
        /// </summary>
        public static int LastIndex(this string s, Predicate<char> predicate)
        {
            if (!string.IsNullOrEmpty(s))
            {
                for (int i = s.Length - 1; i >= 0; i--)
                {
                    if (predicate(s[i]))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Splits at the first letter: "12.5 mm" has its first letter at 5, giving ["12.5", "mm"].
        /// A string with no letter, or a null string, returns null. "mm" alone gives ["", "mm"].
        /// </summary>
        public static string[] SplitNumberAndUnit(this string s)
        {
            int digitIndex = s.FirstIndex(c => char.IsLetter(c));
            if (digitIndex < 0)
            {
                return null;
            }

            return new string[] { s[..digitIndex].Trim(), s.Substring(digitIndex, s.Length - digitIndex).Trim() };
        }

        /// <summary>
        /// Splits after the last non-digit: "R12" gives ["R", "12"]. All digits gives ["", "123"],
        /// because LastIndex returns -1. No trailing digits gives ["AB", ""].
        /// </summary>
        public static string[] SplitLiteralAndNumber(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            int digitIndex = s.LastIndex(c => !char.IsDigit(c));
            return new string[]
            {
                s[..(digitIndex + 1)],
                s.Substring(digitIndex + 1, s.Length - digitIndex - 1)
            };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void CheckRange(int min, int max, int indexToCheck)
        {
            if (indexToCheck < min || indexToCheck > max)
            {
                throw new ArgumentOutOfRangeException($"Index {indexToCheck} is out of range {min}-{max}");
            }
        }

        /// <summary>
        /// Copies the strings into a new StringList in list order.
        /// </summary>
        public static ICMP_StringList ToStringList(this List<string> list)
        {
            var strList = new StringList();
            foreach (string value in list)
                strList.Add(value);
            return strList;
        }

        public static void AddIfNotNull<T>(this List<T> list, T item) where T : class
        {
            if (item != null)
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Lazy, so a non-enum T only throws once enumeration starts. Values come in Enum.GetValues
        /// order.
        /// </summary>
        public static IEnumerable<T> GetEnumMembers<T>() where T : struct
        {
            foreach (var item in Enum.GetValues(typeof(T)))
            {
                yield return (T)item;
            }
        }

        /// <summary>
        /// Unlike Enumerable.ToDictionary, a duplicate key overwrites the earlier entry. Keys a, b,
        /// a with values 1, 2, 3 give {a:3, b:2}. A null key still throws from the indexer.
        /// </summary>
        public static Dictionary<TKey, TElement> TryToDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            if (source == null)
            {
                throw new ArgumentException($"Null Source at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            if (keySelector == null)
            {
                throw new ArgumentException($"Null KeySelector at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            if (elementSelector == null)
            {
                throw new ArgumentException($"Null ElementSelector at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            Dictionary<TKey, TElement> dictionary = new Dictionary<TKey, TElement>();
            foreach (TSource source2 in source)
            {
                TKey key = keySelector(source2);
                TElement value = elementSelector(source2);

                dictionary[key] = value;
            }

            return dictionary;
        }

        /// <summary>
        /// Empty pieces are kept: "a, ,b" gives ["a", "", "b"].
        /// </summary>
        public static string[] SplitAndTrim(this string s, char separator)
        {
            return s.Split(separator).Select(i => i.Trim()).ToArray();
        }

        /// <summary>
        /// A null or empty string returns false and leaves result at default.
        /// </summary>
        public static bool TryParseJson<T>(this string jsonStr, out T result)
        {
            result = default;
            if (string.IsNullOrEmpty(jsonStr))
            {
                return false;
            }

            bool success = true;
            var settings = new JsonSerializerSettings
            {
                Error = (sender, args) =>
                {
                    success = false;
                    args.ErrorContext.Handled = true;
                },
                MissingMemberHandling = MissingMemberHandling.Ignore
            };
            result = JsonConvert.DeserializeObject<T>(jsonStr, settings);
            return success;
        }

        public static void Swap<T>(ref T value1, ref T value2)
        {
            T temp = value1;
            value1 = value2;
            value2 = temp;
        }

        /// <summary>
        /// A null str makes the lifted comparison false, so this returns false instead of throwing.
        /// </summary>
        public static bool Contains(this string str, string strToCheck, StringComparison options)
        {
            return str?.IndexOf(strToCheck, options) >= 0;
        }

        /// <summary>
        /// Reads a boolean feature option from the global client's internal options, defaulting to
        /// false.
        /// </summary>
        public static bool IsCustomShapeDonutIsAvailable()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomShape.Donut", false);
        }
    }
}
