namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmDrillSpanType_ plus the drill span type name.
    /// </summary>
    public enum TLsmSdkDrillSpanType
    {
        LsmDrillSpanType_Unspecified,
        LsmDrillSpanType_BackDrill,
    }
}
