/*
 * Two-valued byte enum for dimension arrow placement, 0 inside and 1 outside, with First and Last
 * as the bounds.
 */
namespace Pcbtypes
{
    public enum TDimensionArrowPosition : byte
    {
        eInside = 0,
        eOutside = 1
    }

    public static class TDimensionArrowPositionConsts
    {
        public const TDimensionArrowPosition First = TDimensionArrowPosition.eInside;
        public const TDimensionArrowPosition Last = TDimensionArrowPosition.eOutside;
    }
}
