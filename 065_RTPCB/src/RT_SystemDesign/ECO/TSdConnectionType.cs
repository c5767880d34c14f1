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
    sdctHarness     = 5,
    // The system designer's (044) connection kinds whose connections the connection manager can swap, after the
    // last (no file gives their values).
    sdctNet         = 6,
    sdctPort1       = 7,
    sdctPort2       = 8,
    sdctMiniPort1   = 9,
    sdctMiniPort2   = 10,
    sdctBusLink     = 11,
    sdctBoxLink     = 12,
    sdctPartLink    = 13,
    sdctParameterLink = 14,
    sdctImplementationOption = 15
}

/// <summary>
/// Range bounds for iteration; update Last when a member is added after sdctImplementationOption.
/// </summary>
public static class TSdConnectionTypeConsts
{
    public const TSdConnectionType First = TSdConnectionType.sdctUnassigned;
    public const TSdConnectionType Last  = TSdConnectionType.sdctImplementationOption;
}
