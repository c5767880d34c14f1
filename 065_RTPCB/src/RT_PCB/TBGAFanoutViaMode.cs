namespace RT_PCB
{
    /// <summary>
    /// Two choices; First and Last span 0 to 1.
    /// </summary>
    public enum TBGAFanoutViaMode : byte
    {
        eBGAFanoutVia_Closest = 0,
        eBGAFanoutVia_Centered = 1,

        // Kinds that 038 reads and this enum lacked.
        eBGAViaMode_ParallelToEscapeRoute,
        eBGAViaMode_UnderTheBallPad
    }

    public static class TBGAFanoutViaModeConsts
    {
        public const TBGAFanoutViaMode First = TBGAFanoutViaMode.eBGAFanoutVia_Closest;
        public const TBGAFanoutViaMode Last = TBGAFanoutViaMode.eBGAViaMode_UnderTheBallPad;
    }
}
