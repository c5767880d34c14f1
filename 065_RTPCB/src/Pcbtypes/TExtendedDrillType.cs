/*
 * Byte enum of four hole-making methods with values 0 to 3, where the default 0 is eDrilledHole;
 * First and Last give the bounds.
 */
namespace Pcbtypes
{
    public enum TExtendedDrillType : byte
    {
        eDrilledHole = 0,
        ePunchedHole = 1,
        eLaserDrilledHole = 2,
        ePlasmaDrilledHole = 3
    }

    public static class TExtendedDrillTypeConsts
    {
        public const TExtendedDrillType First = TExtendedDrillType.eDrilledHole;
        public const TExtendedDrillType Last = TExtendedDrillType.ePlasmaDrilledHole;
    }
}
