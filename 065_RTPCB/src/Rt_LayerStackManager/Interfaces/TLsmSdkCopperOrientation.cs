namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmCopperOrientation_ plus the orientation name: copper above or below the dielectric.
    /// </summary>
    public enum TLsmSdkCopperOrientation
    {
        LsmCopperOrientation_Above,
        LsmCopperOrientation_Below,
    }
}
