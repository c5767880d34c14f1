/*
 * Read-only COM view of per-document annotation settings: path and name strings, an enabled flag,
 * a selection scope, an order, an optional start index and a suffix. It does not derive from
 * IDMObject, so its vtable holds only these eight getters after IUnknown.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Library;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("97B8961A-0D23-4AF2-994E-F3FBAE4125E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPhysicalAnnotateOptions
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueIDPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentName();
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIsEnabled();
        TDocAnnotationScope GetSelectionScope();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetOrder();
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIndexEnabled();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetIndexStartValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSuffix();
    }
}
