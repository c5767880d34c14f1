/*
 * Declares interop types: MSG, the message record that PeekMessage fills in WinApiHelper's loops,
 * and MoveFileFlags, a set of combinable bit options.
 */
using System.Runtime.InteropServices;

namespace WindowsApi;

[Serializable]
[StructLayout(LayoutKind.Sequential)]
public struct MSG
{
    /// <summary>
    /// Sequential layout keeps these fields in this order, as the native message record that
    /// PeekMessage writes into expects.
    /// </summary>
    public nint hwnd;
    public uint message;
    public nint wParam;
    public nint lParam;
    public uint time;
    public POINT pt;
}

[Flags()]
public enum MoveFileFlags : uint
{
    None = 0,
    ReplaceExisting = 0x00000001,
    CopyAllowed = 0x00000002,
    DelayUntilReboot = 0x00000004,
    WriteThrough = 0x00000008,
    CreateHardlink = 0x00000010,
    FailIfNotTrackable = 0x00000020,
}
