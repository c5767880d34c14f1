/*
 * Stores six board view sides in one byte as 0 to 5, with First and Last constants that bound the
 * range.
 */
namespace RT_Draftsman;

public enum TBoardViewSide : byte
{
    bvsTop = 0,
    bvsBottom = 1,
    bvsLeft = 2,
    bvsRight = 3,
    bvsFront = 4,
    bvsBack = 5,
}

public static class TBoardViewSideConsts
{
    public const TBoardViewSide First = TBoardViewSide.bvsTop;
    public const TBoardViewSide Last = TBoardViewSide.bvsBack;
}
