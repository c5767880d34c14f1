namespace RT_PCB
{
    /// <summary>
    /// Top side is 0 and bottom side is 1.
    /// </summary>
    public enum TTestpointAllowedSide : byte
    {
        eAllowTopSide,
        eAllowBottomSide,
    }

    /// <summary>
    /// First and Last bracket 0 to 1.
    /// </summary>
    public static class TTestpointAllowedSideConsts
    {
        public const TTestpointAllowedSide First = TTestpointAllowedSide.eAllowTopSide;
        public const TTestpointAllowedSide Last = TTestpointAllowedSide.eAllowBottomSide;
    }
}
