/*
 * Defines a two-value byte enum giving the unit for auto-pan amounts, plus range constants.
 */
namespace RT_PCB
{
    public enum TAutoPanUnit : byte
    {
        eAutoPanByMils = 0,
        eAutoPanByPixels = 1
    }

    public static class TAutoPanUnitConsts
    {
        public const TAutoPanUnit First = TAutoPanUnit.eAutoPanByMils;
        public const TAutoPanUnit Last = TAutoPanUnit.eAutoPanByPixels;
    }
}
