using System.Collections.Generic;

namespace Melnotro.Dxp.Classes
{
    /// <summary>Keeps a list sorted as items are added.</summary>
    public static class ListExtensions
    {
        /// <summary>Inserts <paramref name="item"/> where <paramref name="comparer"/> sorts it (after equal items) in a list it sorts.</summary>
        public static void AddToSorted<T>(this List<T> list, T item, IComparer<T> comparer)
        {
            int index = list.BinarySearch(item, comparer);
            if (index < 0)
                index = ~index;
            else
                while (index < list.Count && comparer.Compare(list[index], item) == 0)
                    index++;
            list.Insert(index, item);
        }
    }
}
