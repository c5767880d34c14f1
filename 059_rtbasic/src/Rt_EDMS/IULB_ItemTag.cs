/*
 * Declares the link between one item GUID and one tag GUID, each held as a BSTR with its own
 * getter and setter.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A tag given to a vault item.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_ItemTag
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTagGUID();
        void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTagGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
