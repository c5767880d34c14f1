namespace RT_SystemDesign.ECO;

/// <summary>
/// Byte-backed so the value has the same one-byte size as on the native side.
/// </summary>
public enum TSdConnectionType : byte
{
    sdctUnassigned  = 0,
    sdctDirect      = 1,
    sdctWire        = 2,
    sdctWireGroup   = 3,
    sdctCable       = 4,
    sdctHarness     = 5
}

/// <summary>
/// Range bounds for iteration; update Last when a member is added after sdctHarness.
/// </summary>
public static class TSdConnectionTypeConsts
{
    public const TSdConnectionType First = TSdConnectionType.sdctUnassigned;
    public const TSdConnectionType Last  = TSdConnectionType.sdctHarness;
}
