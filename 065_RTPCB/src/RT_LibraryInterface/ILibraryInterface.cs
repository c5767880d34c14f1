using System;
using System.Runtime.InteropServices;

namespace RT_LibraryInterface
{
    /// <summary>
    /// The library interface server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindComponentDisplayPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId);
    }
}
