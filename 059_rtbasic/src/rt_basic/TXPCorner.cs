/*
 * Four corners as byte ordinals: left-top 0, right-top 1, left-bottom 2, right-bottom 3. First and
 * Last bound them.
 */
namespace rt_basic
{
    public enum TXPCorner : byte
    {
        crnLeftTop,
        crnRightTop,
        crnLeftBottom,
        crnRightBottom,
    }
    public static class TXPCornerConsts
    {
        public const TXPCorner First = TXPCorner.crnLeftTop;
        public const TXPCorner Last = TXPCorner.crnRightBottom;
    }
}
