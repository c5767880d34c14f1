/*
 * Collection helpers.
 */
using DXP;

namespace Melnotro.Edp.Search.Common.Interfaces.Utils;

public static class Extensions
{
    /// <summary>
    /// Projects each element; duplicate projections collapse into one set entry.
    /// </summary>
    public static HashSet<TResult> ToHashSet<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
    {
        return new HashSet<TResult>(source.Select(selector));
    }

    /// <summary>
    /// Copies the strings in enumeration order into a new ADWideStrings.
    /// </summary>
    public static ADWideStrings ToWideStrings(this IEnumerable<string> enumerable)
    {
        var results = new ADWideStrings();
        foreach (var item in enumerable)
        {
            results.Add(item);
        }
        return results;
    }
}
