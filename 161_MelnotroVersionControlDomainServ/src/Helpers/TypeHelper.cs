/*
 * Extension methods that turn the count-and-index VCS collections into enumerables and lists, add
 * to file-name lists without duplicates, and adjust or print status sets. Both ToEnumerable
 * methods are lazy and yield nothing for a null collection, so the ToList wrappers return an empty
 * list for null input.
 */
using RT_VCSFileNames;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Helpers
{
    [SuppressMessage("ReSharper", "UseStringInterpolation")]
    public static class TypeHelper
    {
        public static IEnumerable<string> ToEnumerable(this IVcsFileNames vcsFileNames)
        {
            if (vcsFileNames == null)
            {
                yield break;
            }

            var fileCount = vcsFileNames.GetCount();
            for (var i = 0; i < fileCount; i++)
            {
                yield return vcsFileNames.GetItems(i);
            }
        }

        public static List<string> ToList(this IVcsFileNames vcsFileNames)
        {
            return ToEnumerable(vcsFileNames)?.ToList();
        }

        public static IEnumerable<IVcsConflictData> ToEnumerable(this IVcsConflictDataList vcsConflicts)
        {
            if (vcsConflicts == null)
            {
                yield break;
            }

            var fileCount = vcsConflicts.GetCount();
            for (var i = 0; i < fileCount; i++)
            {
                yield return vcsConflicts.Get(i);
            }
        }

        public static List<IVcsConflictData> ToList(this IVcsConflictDataList vcsConflicts)
        {
            return ToEnumerable(vcsConflicts)?.ToList();
        }

        /// <summary>
        /// Linear scan using invariant-culture, case-insensitive comparison; returns false and adds
        /// nothing when the name is already present.
        /// </summary>
        public static bool AddIfNotExist(this IVcsFileNames vcsFileNames, string newValue)
        {
            var count = vcsFileNames.GetCount();
            for (var i = 0; i < count; i++)
            {
                if (string.Equals(vcsFileNames.GetItems(i), newValue,
                        System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
            }

            vcsFileNames.Add(newValue);
            return true;
        }

        /// <summary>
        /// Duplicates already in the set are ignored by HashSet.Add.
        /// </summary>
        public static void AddRange<T>(this HashSet<T> hashSet, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                hashSet.Add(item);
            }
        }

        /// <summary>
        /// Clears the value's bit in the set's RawData through the set converter.
        /// </summary>
        public static void UnsetValue(this TVCSStatusSet statusSet, TVCSStatus value)
        {
            Basic.SetConverter<TVCSStatus>.UnsetValue(value, ref statusSet.RawData);
        }

        /// <summary>
        /// Joins the status values with ", ", and an empty set prints as "none".
        /// </summary>
        public static string ToDebugString(this TVCSStatusSet statusSet)
        {
            return string.Join(", ", statusSet.GetValues()) is var str && !string.IsNullOrEmpty(str) ? str : "none";
        }
    }
}
