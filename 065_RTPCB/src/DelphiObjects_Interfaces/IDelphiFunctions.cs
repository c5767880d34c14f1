using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Helper functions of the host the workspace manager calls: relative paths and string hashes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelphiFunctions
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractRelativePath([MarshalAs(UnmanagedType.BStr)] string argBaseName, [MarshalAs(UnmanagedType.BStr)] string argDestName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ColorToHRString(uint argColor);
        long HashLineInt([MarshalAs(UnmanagedType.BStr)] string argLine, [MarshalAs(UnmanagedType.I1)] bool argIgnoreCase, [MarshalAs(UnmanagedType.I1)] bool argIgnoreBlanks);
    }
}
