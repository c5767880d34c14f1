using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// Set of object attributes (TObjectAttribute 0..369) stored as a bitset in RawData, marshalled as
/// 47 inline bytes: the attributes an object kind has.
/// </summary>
public struct TObjectAttributes
{
    /// <summary>
    /// SizeConst = 47: the 370 TObjectAttribute values take one bit each.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 47)]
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
