using System;
using System.Collections.Generic;

namespace ConstraintsManager.UI;

/// <summary>
/// The position of the first element of a sequence that matches a condition.
/// </summary>
public static class EnumerableIndexExtensions
{
    /// <summary>
    /// -1 when no element matches.
    /// </summary>
    public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
        var index = 0;
        foreach (var item in source)
        {
            if (predicate(item))
            {
                return index;
            }

            index++;
        }

        return -1;
    }
}
