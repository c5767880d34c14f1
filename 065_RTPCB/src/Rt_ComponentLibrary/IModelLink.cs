/*
 * Describes a link to a model. It holds a model name and kind; vault, item and revision GUIDs with
 * a revision ID; an alternate path; a folder GUID; a modified flag; and a second set of source
 * vault, item and revision GUIDs. Every value is a getter and setter pair over a BSTR string,
 * except the modified flag, which crosses as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("25000CED-67D7-438B-A753-31642C5005F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelLink : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetModelName();
        void SetModelName([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetModelKind();
        void SetModelKind([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// IModelLinkList.Find and FindOrCreate take a vault GUID and a revision GUID, the same two
        /// kinds of value held here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetVaultGUID();
        void SetVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetItemGUID();
        void SetItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetRevisionGUID();
        void SetRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetRevisionId();
        void SetRevisionId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetAltPath();
        void SetAltPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetFolderGUID();
        void SetFolderGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// I1 keeps the flag at one byte instead of the four-byte Win32 BOOL the runtime would use
        /// by default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetModelModified();
        void SetModelModified([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The source setters mark their string [In], while earlier setters use the default
        /// direction, which is also in-only for a by-value string. With IUnknown first,
        /// I_ObjectAddress is slot 3 and SetSourceRevisionGUID is slot 27, so inserting a method
        /// shifts every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetSourceVaultGUID();
        void SetSourceVaultGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetSourceItemGUID();
        void SetSourceItemGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetSourceRevisionGUID();
        void SetSourceRevisionGUID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
