/*
 * Defines a three-value byte enum, numbered 0 to 2, for arc tessellation bounds, plus range
 * constants.
 */
namespace RT_PCB
{
    public enum TArcTessBounds : byte
    {
        atbOutside = 0,
        atbCenter = 1,
        atbInside = 2
    }

    public static class TArcTessBoundsConsts
    {
        public const TArcTessBounds First = TArcTessBounds.atbOutside;
        public const TArcTessBounds Last = TArcTessBounds.atbInside;
    }
}
