namespace Rt_Schematic;

/// <summary>
///     Represents the wire length type values passed to WireHarnessWire.SetState_LengthType
///     and retrieved via WireHarnessWire.LengthType
/// </summary>
public enum THarnessWireLengthType : int
{
    /// <summary>
    /// Zero, so the default length type is calculated; user-defined and MCAD values follow at 1 and
    /// 2.
    /// </summary>
    eCalculated = 0,

    eUserDefined = 1,

    eMCADCoDesigner = 2,
    eOffset = 3,
    HarnessWireLengthType_SpecifiedValue = 4,
    eHarnessWireLengthType_ConnectSchEFD = 5

}

public static class THarnessWireLengthTypeConsts
{
    public const THarnessWireLengthType First = THarnessWireLengthType.eCalculated;

    public const THarnessWireLengthType Last = THarnessWireLengthType.eHarnessWireLengthType_ConnectSchEFD;

}
