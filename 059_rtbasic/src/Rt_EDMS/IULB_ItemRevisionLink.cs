using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A link from a parent item revision to a child item revision, possibly in another vault, with
    /// its link type and parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemRevisionLink
    {
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetData([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLinkTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkTypeGUID();
        void SetParentVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetParentItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetChildVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChildVaultGUID();
        void SetChildItemRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChildItemRevisionGUID();
        void ClearParameters();
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentItemRevisionGUID();
        // Set by the part search plug-in (068) when it makes the host object from the vault service's.
        void SetCreatedByGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreatedByName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
    }
}
