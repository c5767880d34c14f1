using System.Runtime.InteropServices;

namespace RT_MouseConfigurationOptions;

/// <summary>
/// Set of mouse actions (TMouseActionKind 0..5) stored as a bitset in RawData, marshalled as one
/// inline byte: the actions an editor lets the user configure.
/// </summary>
public struct TMouseActionKindSet
{
    /// <summary>
    /// SizeConst = 1: the six TMouseActionKind values take one bit each of a single byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TMouseActionKindSet(params TMouseActionKind[] values)
    {
        RawData = Basic.SetConverter<TMouseActionKind>.SetToByteArray(values);
    }

    public bool ContainsValue(TMouseActionKind value)
    {
        return Basic.SetConverter<TMouseActionKind>.ContainsValue(value, RawData);
    }
}
