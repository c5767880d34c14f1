/*
 * A module information record for 64-bit addresses. Its name and CodeView buffers are marshaled
 * inline as fixed arrays of 32, 256 and 780 elements, so each array must match its size when the
 * struct is marshaled to native code. SizeOfStruct is the size field that callers fill in before
 * passing the record.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

public struct IMAGEHLP_MODULE64
{
    public uint SizeOfStruct;
        
    public ulong BaseOfImage;
        
    public uint ImageSize;
        
    public uint TimeDateStamp;
        
    public uint CheckSum;
        
    public uint NumSyms;
        
    public SymType SymType;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public char[] ModuleName;
        
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public char[] ImageName;
        
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public char[] LoadedImageName;
        
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public char[] LoadedPdbName;
        
    public uint CVSig;
        
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 780)]
    public char[] CVData;
        
    public uint PdbSig;
        
    public GUID PdbSig70;
        
    public uint PdbAge;
        
    /// <summary>
    /// Each bool here is marshaled by default as a 4-byte Win32 BOOL.
    /// </summary>
    public bool PdbUnmatched;
        
    public bool DbgUnmatched;
        
    public bool LineNumbers;
        
    public bool GlobalSymbols;
        
    public bool TypeInfo;
        
    public bool SourceIndexed;
        
    public bool Publics;
}
