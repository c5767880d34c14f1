/*
 * Byte enum for TSerialParameters.StopBits with values 0 to 2; the member at 2 is Last.
 */
namespace Pcbtypes
{
    public enum TStopBits : byte
    {
        eStopBits1 = 0,
        eStopBits1_5 = 1,
        eDataBits2 = 2
    }

    public static class TStopBitsConsts
    {
        public const TStopBits First = TStopBits.eStopBits1;
        public const TStopBits Last = TStopBits.eDataBits2;
    }
}
