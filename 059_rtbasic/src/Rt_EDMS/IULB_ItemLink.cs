using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A link from a vault item to a child item (a component's datasheet ...), with the link's parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChildVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChildItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetParentVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetChildVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetParentItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetChildItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLinkTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // Set by the library migrator (282) when it links a component to its datasheet item.
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // Read by the PDN analyzer (271) as a datasheet link's last caption.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
    }
}
