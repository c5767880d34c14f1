/*
 * Builds IN filter strings and flattens trees level by level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ProjectDialogs.SYRINEX.Utils;

internal static class IEnumerableExtensions
{
    public static string ToGuidFilter(this IEnumerable<string> guids)
    {
        return guids.ToFilter("GUID");
    }
    
    public static string ToFilter(this IEnumerable<string> values, string filterField)
    {
        // Inner single quotes are doubled and null becomes '', so ["a","O'Neil"] gives GUID IN
        // ('a','O''Neil').
        return $"{filterField} IN ({string.Join(",", values.Select(value => $"'{value?.Replace("'", "''")}'"))})";
    }

    public static IEnumerable<T> SelectManyRecursive<T>(this IEnumerable<T> source,
        Func<T, IEnumerable<T>> selector)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        if (selector == null)
        {
            throw new ArgumentNullException(nameof(selector));
        }

        // Returns the source, then its children, grandchildren and so on, stopping at an empty
        // level. Null child lists count as empty, and a cycle never ends.
        return source.Any()
            ? source.Concat(source.SelectMany(element => selector(element) ?? Enumerable.Empty<T>()).SelectManyRecursive(selector))
            : source;
    }
}
