/*
 * Byte enum of pad orientations 0 to 2, where the zero default ePONone comes first.
 */
namespace Pcbtypes
{
    public enum TPadOrientation : byte
    {
        ePONone = 0,
        ePONormal = 1,
        ePORotated = 2
    }

    public static class TPadOrientationConsts
    {
        public const TPadOrientation First = TPadOrientation.ePONone;
        public const TPadOrientation Last = TPadOrientation.ePORotated;
    }
}
