/*
 * Orders a sequence with one fixed comparer in one of three ways chosen by OrderMethod: ascending,
 * descending, or ascending with neighbouring pairs swapped. A null sequence returns null, and an
 * unknown method throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Comparers;

internal class ObjectSorter<T>
{
    private readonly IComparer<T> defaultComparer;

    internal ObjectSorter(IComparer<T> defaultComparer)
    {
        this.defaultComparer = defaultComparer;
    }

    internal IEnumerable<T> Sort(IEnumerable<T> sequence, OrderMethod method)
    {
        if (sequence == null)
        {
            return null;
        }

        switch (method)
        {
            case OrderMethod.Direct:
                return DirectSort(sequence);
            case OrderMethod.Reverse:
                return ReverseSort(sequence);
            case OrderMethod.OddEvenSwap:
                return OddEvenSwapSort(sequence);
            default:
                throw new NotImplementedException($"{method}");
        }
    }

    private IEnumerable<T> DirectSort(IEnumerable<T> sequence)
    {
        return sequence.OrderBy(obj => obj, defaultComparer);
    }

    /// <summary>
    /// Reversing the stable ascending order also reverses the input order of elements that the
    /// comparer treats as equal.
    /// </summary>
    private IEnumerable<T> ReverseSort(IEnumerable<T> sequence)
    {
        return DirectSort(sequence).Reverse();
    }

    /// <summary>
    /// Sorts ascending, then swaps positions 0 and 1, 2 and 3, and so on. For example, a,b,c,d,e
    /// becomes b,a,d,c,e, and an odd last element stays in place.
    /// </summary>
    private IEnumerable<T> OddEvenSwapSort(IEnumerable<T> sequence)
    {
        T[] sortedArray = DirectSort(sequence).ToArray();

        for (int index = 1, count = sortedArray.Length; index < count; index += 2)
        {
            T swap = sortedArray[index];
            sortedArray[index] = sortedArray[index - 1];
            sortedArray[index - 1] = swap;
        }

        return sortedArray;
    }
}
