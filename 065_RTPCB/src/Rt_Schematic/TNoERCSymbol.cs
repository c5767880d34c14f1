namespace Rt_Schematic;

/// <summary>
///     Represents the possible symbols for NoERC as found on pins.
/// </summary>
public enum TNoERCSymbol : int
{
    /// <summary>
    /// Zero, so the default NoERC symbol is the thin cross; the triangle is Last at 4.
    /// </summary>
    eNoERCSymbolCrossThin = 0,

    eNoERCSymbolCrossThick = 1,

    eNoERCSymbolCrossSmall = 2,

    eNoERCSymbolCheckBox = 3,

    eNoERCSymbolTriangle = 4

}

public static class TNoERCSymbolConsts
{
    public const TNoERCSymbol First = TNoERCSymbol.eNoERCSymbolCrossThin;

    public const TNoERCSymbol Last = TNoERCSymbol.eNoERCSymbolTriangle;

}
