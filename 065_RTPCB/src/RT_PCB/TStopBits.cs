/*
 * Three stop-bit settings, 0 to 2, the type of the StopBits field in TSerialParameters.
 */
namespace RT_PCB
{
    public enum TStopBits : byte
    {
        eStopBits1,
        eStopBits1_5,
        eDataBits2,
    }

    public static class TStopBitsConsts
    {
        public const TStopBits First = TStopBits.eStopBits1;
        public const TStopBits Last = TStopBits.eDataBits2;
    }
}
