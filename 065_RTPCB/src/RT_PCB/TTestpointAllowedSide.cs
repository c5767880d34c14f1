namespace RT_PCB
{
    /// <summary>
    /// Top side is 0 and bottom side is 1.
    /// </summary>
    public enum TTestpointAllowedSide : byte
    {
        eAllowTopSide,
        eAllowBottomSide,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eAllowedSide_Top = eAllowTopSide,
        eAllowedSide_Bottom = eAllowBottomSide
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
