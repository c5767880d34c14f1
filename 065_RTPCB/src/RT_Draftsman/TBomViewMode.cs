/*
 * Stores three BOM view modes as bytes 0 to 2, with First and Last constants that bound the range.
 */
namespace RT_Draftsman;

public enum TBomViewMode : byte
{
    bvmBase = 0,
    bvmFlat = 1,
    bvmConsolidated = 2,
}

public static class TBomViewModeConsts
{
    public const TBomViewMode First = TBomViewMode.bvmBase;
    public const TBomViewMode Last = TBomViewMode.bvmConsolidated;
}
