namespace Rt_Schematic;

public enum TLeftRightSide : int
{
    eLeftSide = 0,

    eRightSide = 1,

    /// <summary>
    /// Despite the type name, top and bottom sides follow at 2 and 3.
    /// </summary>
    eTopSide = 2,

    eBottomSide = 3,
    // Part 137's name of the left side.
    eLeft = eLeftSide

}

public static class TLeftRightSideConsts
{
    public const TLeftRightSide First = TLeftRightSide.eLeftSide;

    public const TLeftRightSide Last = TLeftRightSide.eBottomSide;

}
