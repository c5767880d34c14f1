using System.Collections.Generic;

namespace Melnotro.Dxp.Classes
{
    /// <summary>Keeps a list sorted as items are added; drops its null items; walks it backwards.</summary>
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

        /// <summary>Inserts <paramref name="item"/> where <paramref name="comparer"/> sorts it, unless an equal item is in the list already.</summary>
        public static void AddToSortedIgnoreDuplicate<T>(this List<T> list, T item, IComparer<T> comparer)
        {
            int index = list.BinarySearch(item, comparer);
            if (index < 0)
                list.Insert(~index, item);
        }

        /// <summary>Removes the list's null items, keeping the others in order (Delphi's TList.Pack).</summary>
        public static void Pack<T>(this List<T> list) where T : class
        {
            list.RemoveAll(item => item == null);
        }

        /// <summary>Runs the action on each item from the last to the first.</summary>
        public static void ForEachReverse<T>(this List<T> list, System.Action<T> action)
        {
            for (int i = list.Count - 1; i >= 0; i--)
                action(list[i]);
        }
    }
}
