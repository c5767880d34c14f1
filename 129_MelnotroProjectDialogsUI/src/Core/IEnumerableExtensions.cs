/*
 * Keeps the first item for each key, in the order each key first appears.
 */
namespace Melnotro.ProjectDialogs.UI.Core;

public static class IEnumerableExtensions
{
    public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> property)
    {
        return items.GroupBy(property).Select(x => x.First());
    }
}
