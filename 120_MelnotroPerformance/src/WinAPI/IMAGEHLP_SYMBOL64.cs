using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Symbol that SymGetSymFromAddr64 fills; MaxNameLength bounds the name it writes.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct IMAGEHLP_SYMBOL64
{
    public uint SizeOfStruct;

    public ulong Address;

    public uint Size;

    public uint Flags;

    public uint MaxNameLength;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public char[] Name;
}
