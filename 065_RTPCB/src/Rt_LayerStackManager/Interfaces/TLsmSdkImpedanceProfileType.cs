namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmTLImpedance_ plus the profile type name.
    /// </summary>
    public enum TLsmSdkImpedanceProfileType
    {
        LsmTLImpedance_Single,
        LsmTLImpedance_Differential,
        LsmTLImpedance_SingleCoplanar,
        LsmTLImpedance_DifferentialCoplanar,
    }
}
