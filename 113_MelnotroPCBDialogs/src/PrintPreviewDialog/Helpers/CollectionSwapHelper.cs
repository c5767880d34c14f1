/*
 * Extension method that swaps two entries of any IList in place, using tuple assignment.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Helpers;

using System.Collections.Generic;

internal static class CollectionSwapHelper
{
    public static void Swap<T>(this IList<T> collection, int indexA, int indexB)
    {
        (collection[indexA], collection[indexB]) = (collection[indexB], collection[indexA]);
    }
}
