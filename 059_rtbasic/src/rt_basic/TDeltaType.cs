/*
 * Seven byte-valued kinds of B-to-A comparison, from 0 (eBminusA) to 6 (eFrequency), bounded by
 * First and Last.
 */
namespace rt_basic
{
    public enum TDeltaType : byte
    {
        eBminusA,
        eMinBtoA,
        eMaxBtoA,
        eAverageBtoA,
        eAcRmsBtoA,
        eRmsBtoA,
        eFrequency,
    }
    public static class TDeltaTypeConsts
    {
        public const TDeltaType First = TDeltaType.eBminusA;
        public const TDeltaType Last = TDeltaType.eFrequency;
    }
}
