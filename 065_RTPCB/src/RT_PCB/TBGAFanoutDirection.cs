namespace RT_PCB
{
    /// <summary>
    /// Out and In bracket the four diagonal directions.
    /// </summary>
    public enum TBGAFanoutDirection : byte
    {
        eBGAFanoutDirection_Out = 0,
        eBGAFanoutDirection_NE = 1,
        eBGAFanoutDirection_SE = 2,
        eBGAFanoutDirection_SW = 3,
        eBGAFanoutDirection_NW = 4,
        eBGAFanoutDirection_In = 5,

        // Kinds that 038 reads and this enum lacked.
        eBGADirection_Unknown,
        eBGADirection_Horizontal,
        eBGADirection_Vertical,
        eBGADirection_ClockWise,
        eBGADirection_CounterClockWise,
        eBGADirection_Windmill,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eBGAFanoutDirection_Edge = 12,
        eBGAFanoutDirection_Fill = 13,
        eBGAFanoutDirection_How = 14,
        eBGAFanoutDirection_MinPins = 15,
        eBGAFanoutDirection_Quadrant = 16
    }

    public static class TBGAFanoutDirectionConsts
    {
        public const TBGAFanoutDirection First = TBGAFanoutDirection.eBGAFanoutDirection_Out;
        public const TBGAFanoutDirection Last = TBGAFanoutDirection.eBGAFanoutDirection_Quadrant;
    }
}
