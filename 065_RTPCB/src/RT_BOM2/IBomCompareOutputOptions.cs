/*
 * Declares two one-byte flag pairs that decide whether compare output shows added and removed
 * parameters. IBomCompareAdditionalOptions hands this object out without a setter of its own.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// What a BOM comparison's output shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomCompareOutputOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowAddedParameters();
        void SetShowAddedParameters([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowRemovedParameters();
        void SetShowRemovedParameters([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
