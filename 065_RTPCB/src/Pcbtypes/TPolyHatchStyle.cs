/*
 * Byte enum of six polygon fill styles with values 0 to 5, where the zero default is ePolyHatch90
 * and ePolySolid is Last.
 */
namespace Pcbtypes
{
    public enum TPolyHatchStyle : byte
    {
        ePolyHatch90 = 0,
        ePolyHatch45 = 1,
        ePolyVHatch = 2,
        ePolyHHatch = 3,
        ePolyNoHatch = 4,
        ePolySolid = 5
    }

    public static class TPolyHatchStyleConsts
    {
        public const TPolyHatchStyle First = TPolyHatchStyle.ePolyHatch90;
        public const TPolyHatchStyle Last = TPolyHatchStyle.ePolySolid;
    }
}
