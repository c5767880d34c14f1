/*
 * Three byte-sized rectangle corner modes: plain rectangle (0), fillet (1) and chamfer (2),
 * bounded by First and Last.
 */
namespace RT_PCB
{
    public enum TPlaceRectangleCornerMode : byte
    {
        prcmRectangle,
        prcmFillet,
        prcmChamfer
    }
    public static class TPlaceRectangleCornerModeConsts
    {
        public const TPlaceRectangleCornerMode First = TPlaceRectangleCornerMode.prcmRectangle;
        public const TPlaceRectangleCornerMode Last = TPlaceRectangleCornerMode.prcmChamfer;
    }
}
