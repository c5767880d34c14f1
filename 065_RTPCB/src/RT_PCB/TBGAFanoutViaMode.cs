namespace RT_PCB
{
    /// <summary>
    /// Two choices; First and Last span 0 to 1.
    /// </summary>
    public enum TBGAFanoutViaMode : byte
    {
        eBGAFanoutVia_Closest = 0,
        eBGAFanoutVia_Centered = 1
    }

    public static class TBGAFanoutViaModeConsts
    {
        public const TBGAFanoutViaMode First = TBGAFanoutViaMode.eBGAFanoutVia_Closest;
        public const TBGAFanoutViaMode Last = TBGAFanoutViaMode.eBGAFanoutVia_Centered;
    }
}
