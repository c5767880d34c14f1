/*
 * Four symbol positions from eInner (0) through eOuter (3), with First and Last bounding the
 * range.
 */
namespace Rt_Schematic;

/// <summary>
///     Represents the possible symbol positions.
/// </summary>
public enum TIeeeSymbolPosition : int
{
    eInner = 0,

    eInnerEdge = 1,

    eOuterEdge = 2,

    eOuter = 3

}

public static class TIeeeSymbolPositionConsts
{
    public const TIeeeSymbolPosition First = TIeeeSymbolPosition.eInner;

    public const TIeeeSymbolPosition Last = TIeeeSymbolPosition.eOuter;

}
