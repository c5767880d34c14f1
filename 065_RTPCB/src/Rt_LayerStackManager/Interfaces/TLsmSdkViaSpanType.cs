namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Names are LsmViaSpanType_ plus the via span type name; the module converts by name in both directions.
    /// </summary>
    public enum TLsmSdkViaSpanType
    {
        LsmViaSpanType_ThruVia,
        LsmViaSpanType_BlindVia,
        LsmViaSpanType_BuriedVia,
        LsmViaSpanType_StackedMicroVia,
        LsmViaSpanType_SkipMicroVia,
    }
}
