/*
 * A deferred symbol-load record. FileName is marshaled inline as a fixed 520-byte buffer (2 ×
 * MAX_PATH), and Reparse as a 4-byte BOOL.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

public struct IMAGEHLP_DEFERRED_SYMBOL_LOAD
{
    private const int MAX_PATH = 260;

    public uint SizeOfStruct;

    public ulong BaseOfImage;

    public uint CheckSum;

    public uint TimeDateStamp;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 * MAX_PATH)]
    public byte[] FileName;
        
    public bool Reparse;
        
    public nint hFile;
}
