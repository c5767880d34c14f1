/*
 * Declares an IUnknown COM interface that exposes seven boolean state flags as getter/setter
 * pairs, each bool marshalled as a single byte. It also has CopyTo, which takes another instance
 * of the same interface.
 */
using System.Runtime.InteropServices;

namespace GlobalLoadingParams;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EEAF441F-1906-49A8-B17B-9CC4AACFF8A9")]
public interface IPCB_Utility_GlobalVars
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LoadingBinaryFile();

    void SetState_LoadingBinaryFile([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LoadingNonBinaryFile();

    void SetState_LoadingNonBinaryFile([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ExportToASCII();

    void SetState_ExportToASCII([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_SkipBoardOutline();

    void SetState_SkipBoardOutline([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AvoidMultipleBoardRecords();

    void SetState_AvoidMultipleBoardRecords([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Saving and StableHashCalculating pairs list the setter before the getter. Vtable slots
    /// follow declaration order, so this order must be kept exactly as declared.
    /// </summary>
    void SetState_Saving([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Saving();

    void SetState_StableHashCalculating([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_StableHashCalculating();

    void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Utility_GlobalVars argParams);
}
