namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmComponentPlacement_ plus the placement name; None means no component may sit on the layer.
    /// </summary>
    public enum TLsmSdkComponentPlacement
    {
        LsmComponentPlacement_None,
        LsmComponentPlacement_BodyUp,
        LsmComponentPlacement_BodyDown,
    }
}
