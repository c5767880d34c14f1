namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// None marks a length sent without a unit; the module reads it as mils.
    /// </summary>
    public enum TLsmSdkLengthUnit
    {
        LsmSdkLengthUnit_None,
        LsmSdkLengthUnit_Meter,
        LsmSdkLengthUnit_Millimeter,
        LsmSdkLengthUnit_Centimeter,
        LsmSdkLengthUnit_Mil,
        LsmSdkLengthUnit_Inch,
    }
}
