namespace RT_PCB
{
    /// <summary>
    /// Values 0 to 3; the hide-both mode is last.
    /// </summary>
    public enum TPCBMeshViewMode : byte
    {
        eShowIn2D,
        eShowIn3D,
        eShowBoth,
        eHideBoth,
        // Another version's view-only mode (shown, not picked by the user's clicks), which the analyzer 296 sets.
        eShowNonInteracting
    }
    public static class TPCBMeshViewModeConsts
    {
        public const TPCBMeshViewMode First = TPCBMeshViewMode.eShowIn2D;
        public const TPCBMeshViewMode Last = TPCBMeshViewMode.eShowNonInteracting;
    }
}
