/*
 * Seven byte-backed delta kinds numbered 0 to 6 by position. eBminusA is 0 and so is the default,
 * and First and Last bound the range.
 */
namespace BasicTypes
{
    public enum TDeltaType : byte
    {
        eBminusA = 0,
        eMinBtoA,
        eMaxBtoA,
        eAverageBtoA,
        eAcRmsBtoA,
        eRmsBtoA,
        eFrequency
    }
    
    public static class TDeltaTypeConsts
    {
        public const TDeltaType First = TDeltaType.eBminusA;
        public const TDeltaType Last = TDeltaType.eFrequency;
    }
}
