using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Infrastructure
{
    /// <summary>
    /// AddRange for any list (the scope parser fills IList results).
    /// </summary>
    public static class ListExtensions
    {
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }
    }
}
