namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// None marks a mass sent without a unit; the module reads it as grams.
    /// </summary>
    public enum TLsmSdkMassUnit
    {
        LsmSdkMassUnit_None,
        LsmSdkMassUnit_Kilogram,
        LsmSdkMassUnit_Gram,
        LsmSdkMassUnit_Pound,
        LsmSdkMassUnit_Ounce,
        LsmSdkMassUnit_Milligram,
        LsmSdkMassUnit_Microgram,
        LsmSdkMassUnit_Nanogram,
    }
}
