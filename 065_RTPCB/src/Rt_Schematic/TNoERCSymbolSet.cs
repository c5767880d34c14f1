using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// Set of No-ERC marker symbols (TNoERCSymbol 0..15) stored as a bitset in RawData, marshalled as
/// two inline bytes.
/// </summary>
public struct TNoERCSymbolSet
{
    /// <summary>
    /// SizeConst = 2: the sixteen TNoERCSymbol values take one bit each of two bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] RawData;

    public TNoERCSymbolSet(params TNoERCSymbol[] values)
    {
        RawData = Basic.SetConverter<TNoERCSymbol>.SetToByteArray(values);
    }

    public void Set(TNoERCSymbol value)
    {
        Basic.SetConverter<TNoERCSymbol>.SetValue(value, ref RawData);
    }

    public bool ContainsValue(TNoERCSymbol value)
    {
        return Basic.SetConverter<TNoERCSymbol>.ContainsValue(value, RawData);
    }
}
