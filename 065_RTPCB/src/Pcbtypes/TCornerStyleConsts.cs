/*
 * Bounds for TCornerStyle: First is eCornerStyle_90 and Last is eCornerStyle_Round.
 */
namespace Pcbtypes
{
    public static class TCornerStyleConsts
    {
        public const TCornerStyle First = TCornerStyle.eCornerStyle_90;
        public const TCornerStyle Last = TCornerStyle.eCornerStyle_Round;
    }
}
