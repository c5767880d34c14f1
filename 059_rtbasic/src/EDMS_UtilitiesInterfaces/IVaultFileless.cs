/*
 * An IUnknown-based COM interface over a document that isn't a local file. It has getters for the
 * vault, item, revision and lock-group IDs and the edit flags, plus calls to link, refresh and
 * reset. The methods form the vtable in declaration order, so their order must match the native
 * side.
 */
using System;
using System.Runtime.InteropServices;

namespace EDMS_UtilitiesInterfaces
{
    /// <summary>
    /// The vault item and revision a document without a local file is linked to, and its edit state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultFileless
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName();
        /// <summary>
        /// I1 marshals each boolean as one byte instead of the two-byte VARIANT_BOOL that COM
        /// interfaces default to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsClone();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsEditing();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsLocalEditsOnly();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLockGroupGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultHRID();
        /// <summary>
        /// The item and revision go in as BSTR strings, in the same form the GUID getters return
        /// them.
        /// </summary>
        void LinkToItemAndRevision([In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        void Refresh([In, MarshalAs(UnmanagedType.BStr)] string argFullPathname);
        void Reset();
        void SetIsClone([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetIsModified([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
