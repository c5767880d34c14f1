using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// Set of object attributes (TObjectAttribute 0..207) stored as a bitset in RawData, marshalled as
/// 26 inline bytes: the attributes an object kind has.
/// </summary>
public struct TObjectAttributes
{
    /// <summary>
    /// SizeConst = 26: the 208 TObjectAttribute values take one bit each.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
    public byte[] RawData;

    public TObjectAttributes(params TObjectAttribute[] values)
    {
        RawData = Basic.SetConverter<TObjectAttribute>.SetToByteArray(values);
    }

    public bool ContainsValue(TObjectAttribute value)
    {
        return Basic.SetConverter<TObjectAttribute>.ContainsValue(value, RawData);
    }
}
