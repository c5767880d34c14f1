/*
 * Exposes three string values of one document over COM, a file name, a library search path and a
 * repository URL, each returned as a BSTR in fixed vtable order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("2AC1B26E-4DCF-4966-834A-3D97FF9C5D25")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPSVNDatabaseLibDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLibrarySearchPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRepositoryURL();
    };
}
