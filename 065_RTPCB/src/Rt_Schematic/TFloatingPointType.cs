/*
 * Picks single or double precision as 0 or 1; since 0 is default(TFloatingPointType), an unset
 * field reads as single.
 */
namespace Rt_Schematic;

/// <summary>
///     Used by IHighLevelCode.GetFloatingPoint() and IHighLevelCode.SetFloatingPoint()
/// </summary>
public enum TFloatingPointType : int
{
    eFloatingPointType_Single = 0,

    eFloatingPointType_Double = 1

}

public static class TFloatingPointTypeConsts
{
    public const TFloatingPointType First = TFloatingPointType.eFloatingPointType_Single;

    public const TFloatingPointType Last = TFloatingPointType.eFloatingPointType_Double;

}
