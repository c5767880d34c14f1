/*
 * Three junction conversion options numbered 0 to 2 and bounded by First and Last; locking all
 * auto junctions is 0 and therefore the default.
 */
namespace Rt_Schematic;

/// <summary>
///     Conversion-Option types for Sheet.ConvertJunctions.
/// </summary>
public enum TJunctionConversionKind : int
{
    jckLockAllAutoJunctions = 0,

    jckLockXJunctionsOnly = 1,

    jckConvertXJunctions = 2

}

public static class TJunctionConversionKindConsts
{
    public const TJunctionConversionKind First = TJunctionConversionKind.jckLockAllAutoJunctions;

    public const TJunctionConversionKind Last = TJunctionConversionKind.jckConvertXJunctions;

}
