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
        eHideBoth
    }
    public static class TPCBMeshViewModeConsts
    {
        public const TPCBMeshViewMode First = TPCBMeshViewMode.eShowIn2D;
        public const TPCBMeshViewMode Last = TPCBMeshViewMode.eHideBoth;
    }
}
