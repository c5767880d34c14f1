/*
 * Three byte-sized region kinds: plain region (0), board region (1) and split plane region (2).
 */
namespace RT_PCB
{
    public enum TPCBRegionType : byte
    {
        rtRegion,
        rtBoardRegion,
        rtSplitPlaneRegion
    }
    public static class TPCBRegionTypeConsts
    {
        public const TPCBRegionType First = TPCBRegionType.rtRegion;
        public const TPCBRegionType Last = TPCBRegionType.rtSplitPlaneRegion;
    }
}
