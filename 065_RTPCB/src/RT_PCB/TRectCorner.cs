/*
 * Numbers rectangle corners going round from bottom left 0, through bottom right 1 and top right
 * 2, to top left 3.
 */
namespace RT_PCB
{
    public enum TRectCorner : byte
    {
        eCornerBottomLeft,
        eCornerBottomRight,
        eCornerTopRight,
        eCornerTopLeft,
    }

    public static class TRectCornerConsts
    {
        public const TRectCorner First = TRectCorner.eCornerBottomLeft;
        public const TRectCorner Last = TRectCorner.eCornerTopLeft;
    }
}
