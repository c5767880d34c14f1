/*
 * Describes one trace corner over COM: a committed flag that can be read and set, plus a track and
 * a via, each paired with its own validity flag.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace ViaClusterObjDefs;

[ComVisible(true)]
[Guid("E6541ACA-0923-4044-ADB1-F7D1E01D4C96")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITraceCorner
{
    /// <summary>
    /// Booleans here cross COM as one-byte values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCommited();
    void SetCommited([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTrackValid();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Track GetTrack();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetViaValid();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Via GetVia();
}
