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
        eBGAViaMode_UnderTheBallPad,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        TBGAFanoutViaMode_EscapePair = 4,
        TBGAFanoutViaMode_NoVia = 5
    }

    public static class TBGAFanoutViaModeConsts
    {
        public const TBGAFanoutViaMode First = TBGAFanoutViaMode.eBGAFanoutVia_Closest;
        public const TBGAFanoutViaMode Last = TBGAFanoutViaMode.TBGAFanoutViaMode_NoVia;
    }
}
