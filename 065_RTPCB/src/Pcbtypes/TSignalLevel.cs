/*
 * Two-member byte enum of signal levels, 0 low and 1 high, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TSignalLevel : byte
    {
        eLowLevel = 0,
        eHighLevel = 1
    }

    public static class TSignalLevelConsts
    {
        public const TSignalLevel First = TSignalLevel.eLowLevel;
        public const TSignalLevel Last = TSignalLevel.eHighLevel;
    }
}
