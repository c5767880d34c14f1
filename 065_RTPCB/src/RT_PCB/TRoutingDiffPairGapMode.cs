/*
 * Picks which gap a differential pair uses: min 0, preferred 1 or max 2. A zeroed value chooses
 * the minimum.
 */
namespace RT_PCB
{
    public enum TRoutingDiffPairGapMode : byte
    {
        eRoutingDiffPairGap_Min,
        eRoutingDiffPairGap_Preferred,
        eRoutingDiffPairGap_Max,
    }

    public static class TRoutingDiffPairGapModeConsts
    {
        public const TRoutingDiffPairGapMode First = TRoutingDiffPairGapMode.eRoutingDiffPairGap_Min;
        public const TRoutingDiffPairGapMode Last = TRoutingDiffPairGapMode.eRoutingDiffPairGap_Max;
    }
}
