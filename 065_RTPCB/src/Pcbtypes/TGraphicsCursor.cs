/*
 * Byte enum of three cursor shapes with values 0 to 2; eCurShapeCross45 holds the highest value,
 * 2, and so it is Last.
 */
namespace Pcbtypes
{
    public enum TGraphicsCursor : byte
    {
        eCurShapeCross90 = 0,
        eCurShapeBigCross = 1,
        eCurShapeCross45 = 2
    }

    public static class TGraphicsCursorConsts
    {
        public const TGraphicsCursor First = TGraphicsCursor.eCurShapeCross90;
        public const TGraphicsCursor Last = TGraphicsCursor.eCurShapeCross45;
    }
}
