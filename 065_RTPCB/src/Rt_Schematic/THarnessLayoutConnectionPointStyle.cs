/*
 * Connection point symbols numbered 0 to 3, bounded by First and Last.
 */
namespace Rt_Schematic;

/// <summary>
///     Used by WireHarnessLayoutConnectionPoint.ConnectionSymbol and WireHarnessLayoutConnectionPoint.SetState_ConnectionSymbol()
/// </summary>
public enum THarnessLayoutConnectionPointStyle : int
{
    eHLCCircle = 0,

    eHLCSquare = 1,

    eHLInsulator = 2,
    /// <summary>
    /// eNone is 3, not 0, so default(THarnessLayoutConnectionPointStyle) reads as eHLCCircle rather
    /// than eNone.
    /// </summary>
    eNone = 3

}

public static class THarnessLayoutConnectionPointStyleConsts
{
    public const THarnessLayoutConnectionPointStyle First = THarnessLayoutConnectionPointStyle.eHLCCircle;

    public const THarnessLayoutConnectionPointStyle Last = THarnessLayoutConnectionPointStyle.eNone;

}
