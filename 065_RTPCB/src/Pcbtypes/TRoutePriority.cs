/*
 * Byte enum of route priorities where 0 is none and 1 to 5 run from highest to lowest, so a
 * smaller nonzero value means a higher priority.
 */
namespace Pcbtypes
{
    public enum TRoutePriority : byte
    {
        eRoutePriorityNone = 0,
        eRoutePriorityHighest = 1,
        eRoutePriorityHigh = 2,
        eRoutePriorityMedium = 3,
        eRoutePriorityLow = 4,
        eRoutePriorityLowest = 5
    }

    public static class TRoutePriorityConsts
    {
        public const TRoutePriority First = TRoutePriority.eRoutePriorityNone;
        public const TRoutePriority Last = TRoutePriority.eRoutePriorityLowest;
    }
}
