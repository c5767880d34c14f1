/*
 * Gives COM callers, through an IUnknown-based vtable, read access to a library component's vault,
 * library, design item, item and revision identifiers, and write access to most of them. Getters
 * hold the first slots and setters the last. The library identifier and its kind can only be read.
 */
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
        /// <summary>
        /// These two strings have no MarshalAs, but they still cross as BSTR, the default for
        /// strings on COM interface methods.
        /// </summary>
        string GetState_RevisionGUID();
        string GetState_SourceLibraryName();
        void SetState_DesignItemId(string value);
        void SetState_ItemGUID(string value);
        void SetState_RevisionGUID(string value);
        void SetState_SourceLibraryName(string value);
        void SetState_VaultGUID(string value);
    }
}
