namespace Melnotro.Designer.SystemDesign.LogicalObjects.Comparers;

/// <summary>
/// How ObjectSorter orders its items after sorting: as sorted, reversed, or each adjacent pair swapped.
/// </summary>
internal enum OrderMethod
{
    Direct,
    Reverse,
    OddEvenSwap,
}
