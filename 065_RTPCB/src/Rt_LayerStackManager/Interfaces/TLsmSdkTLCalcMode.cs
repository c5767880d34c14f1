namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmTLCalcMode_ plus the calculation mode name; Manual leaves every value as entered.
    /// </summary>
    public enum TLsmSdkTLCalcMode
    {
        LsmTLCalcMode_Manual,
        LsmTLCalcMode_TraceWidth,
        LsmTLCalcMode_TraceClearance,
        LsmTLCalcMode_Impedance,
    }
}
