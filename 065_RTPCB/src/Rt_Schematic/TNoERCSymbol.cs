/*
 * NoERC symbols as consecutive ints 0 to 15, with First and Last as the bounds.
 */
namespace Rt_Schematic;

/// <summary>
///     Represents the possible symbols for NoERC as found on pins.
/// </summary>
public enum TNoERCSymbol : int
{
    eNoERCSymbolCrossThin = 0,

    eNoERCSymbolCrossThick = 1,

    eNoERCSymbolCrossSmall = 2,

    eNoERCSymbolCheckBox = 3,

    eNoERCSymbolTriangle = 4,
    eNoERCSymbolDot = 5,
    eNoERCSymbolX = 6,
    eNoERCSymbolCross60 = 7,
    eNoERCSymbolWideX = 8,
    eNoERCSymbolRoundBox = 9,
    /// <summary>
    /// eCross (10) and Cross (15) are separate values, not aliases, so they compare unequal.
    /// </summary>
    eCross = 10,
    eBox = 11,
    eCircle = 12,
    ePlus = 13,
    eCrossBall = 14,
    Cross = 15

}

public static class TNoERCSymbolConsts
{
    public const TNoERCSymbol First = TNoERCSymbol.eNoERCSymbolCrossThin;

    public const TNoERCSymbol Last = TNoERCSymbol.Cross;

}
