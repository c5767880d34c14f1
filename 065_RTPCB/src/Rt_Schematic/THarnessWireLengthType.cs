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
    e12LHarnessWireLengthTypeAutomatic = 3,
    e12LHarnessWireLengthTypeFixed = 4,
    eManual = 5,
    eAuto = 6,
    eOffset = 7,
    HarnessWireLengthType_Automatic = 8,
    HarnessWireLengthType_Manual = 9,
    HarnessWireLengthType_SpecifiedValue = 10,
    eHarnessWireLengthType_ConnectSchEFD = 11

}

public static class THarnessWireLengthTypeConsts
{
    public const THarnessWireLengthType First = THarnessWireLengthType.eCalculated;

    public const THarnessWireLengthType Last = THarnessWireLengthType.eHarnessWireLengthType_ConnectSchEFD;

}
