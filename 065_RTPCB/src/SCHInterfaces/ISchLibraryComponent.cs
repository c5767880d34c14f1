using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// A component of a schematic library and where it comes from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchLibraryComponent
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryIdentifier();
        RT_Library.TLibIdentifierKind GetState_LibIdentifierKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DesignItemId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
    }
}
