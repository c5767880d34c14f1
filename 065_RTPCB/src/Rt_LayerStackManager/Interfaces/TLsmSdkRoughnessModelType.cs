namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmTLRoughnessModel_ plus the model name; the module converts by name in both directions.
    /// </summary>
    public enum TLsmSdkRoughnessModelType
    {
        LsmTLRoughnessModel_NoRoughness,
        LsmTLRoughnessModel_MHammerstad,
        LsmTLRoughnessModel_HuraySnowball,
        LsmTLRoughnessModel_MGroiss,
        LsmTLRoughnessModel_Hemispherical,
        LsmTLRoughnessModel_HurayBracken,
    }
}
