/*
 * Byte enum of data-bit settings whose member names run 5 to 8 while the stored values run 0 to 3,
 * so eDataBits8 is stored as 3.
 */
namespace Pcbtypes
{
    public enum TDataBits : byte
    {
        eDataBits5 = 0,
        eDataBits6 = 1,
        eDataBits7 = 2,
        eDataBits8 = 3
    }

    public static class TDataBitsConsts
    {
        public const TDataBits First = TDataBits.eDataBits5;
        public const TDataBits Last = TDataBits.eDataBits8;
    }
}
