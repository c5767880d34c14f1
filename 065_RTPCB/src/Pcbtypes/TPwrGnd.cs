/*
 * Byte enum of plane connections: 0 is none, then three values per plane, so plane n (1 to 4) has
 * relief at 3n minus 2, direct at 3n minus 1 and tagged at 3n; for example, plane 3 gives 7, 8 and
 * 9.
 */
namespace Pcbtypes
{
    public enum TPwrGnd : byte
    {
        eNoConnection = 0,
        eReliefToPwr1 = 1,
        eDirectToPwr1 = 2,
        eTaggedToPwr1 = 3,
        eReliefToPwr2 = 4,
        eDirectToPwr2 = 5,
        eTaggedToPwr2 = 6,
        eReliefToPwr3 = 7,
        eDirectToPwr3 = 8,
        eTaggedToPwr3 = 9,
        eReliefToPwr4 = 10,
        eDirectToPwr4 = 11,
        eTaggedToPwr4 = 12
    }

    public static class TPwrGndConsts
    {
        public const TPwrGnd First = TPwrGnd.eNoConnection;
        public const TPwrGnd Last = TPwrGnd.eTaggedToPwr4;
    }
}
