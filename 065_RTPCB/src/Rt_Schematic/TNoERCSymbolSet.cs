using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// Set of No-ERC marker symbols (TNoERCSymbol 0..4) stored as a bitset in RawData, marshalled as
/// one inline byte.
/// </summary>
public struct TNoERCSymbolSet
{
    /// <summary>
    /// SizeConst = 1: the five TNoERCSymbol values take one bit each of a single byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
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
