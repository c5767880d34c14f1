using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Stack frame that StackWalk64 reads and advances. Field order must not change.
/// </summary>
public struct STACKFRAME64
{
    public ADDRESS64 AddrPC;

    public ADDRESS64 AddrReturn;

    public ADDRESS64 AddrFrame;

    public ADDRESS64 AddrStack;

    public ADDRESS64 AddrBStore;

    public ulong FuncTableEntry;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public ulong[] Params;

    public bool Far;

    public bool Virtual;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public ulong[] Reserved;

    /// <summary>
    /// The KDHELP64 block (112 bytes), which only kernel-mode walks use.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
    public ulong[] KdHelp;
}
