/*
 * Sorts the list in place between inclusive indexes left and right: the middle element is the
 * pivot, i and j scan inward swapping out-of-order pairs, then each side still holding two or more
 * items recurses. Equal items may change order.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

/// <summary>
///     Sorter for annotation objects
/// </summary>
public static class DelphiQuickSort
{
        public static void Sort<T>(IList<T> list, int left, int right, IComparer<T> comparer)
    {
        if (list.Count == 0) return;

        int i = left;
        int j = right;
        // Halving the span finds the middle without adding the indexes: left 2, right 7 gives
        // pivot index 4.
        T pivot = list[left + ((right - left) >> 1)];
        while (i <= j)
        {
            while (comparer.Compare(list[i], pivot) < 0)
            {
                i++;
            }

            while (comparer.Compare(list[j], pivot) > 0)
            {
                j--;
            }

            if (i <= j)
            {
                T temp = list[i];
                list[i] = list[j];
                list[j] = temp;
                i++;
                j--;
            }
        }

        if (left < j)
        {
            Sort(list, left, j, comparer);
        }

        if (i < right)
        {
            Sort(list, i, right, comparer);
        }
    }
}
