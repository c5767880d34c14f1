/*
 * Six byte-sized polygon fill styles, 0 to 5: 90 and 45 hatch, vertical, horizontal, no hatch and
 * solid.
 */
namespace RT_PCB
{
    public enum TPolyHatchStyle : byte
    {
        ePolyHatch90,
        ePolyHatch45,
        ePolyVHatch,
        ePolyHHatch,
        ePolyNoHatch,
        ePolySolid
    }
    public static class TPolyHatchStyleConsts
    {
        public const TPolyHatchStyle First = TPolyHatchStyle.ePolyHatch90;
        public const TPolyHatchStyle Last = TPolyHatchStyle.ePolySolid;
    }
}
