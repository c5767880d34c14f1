/*
 * Reduces a sequence of nullable values to the underlying values of those that are present.
 */
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.Helpers;

internal static class EnumerableExtensions
{
    internal static IEnumerable<T> NotNull<T>(this IEnumerable<T?> enumerable) where T : struct
    {
        return enumerable.Where(e => e.HasValue).Select(e => e.Value);
    }
}
