using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IPredefinedOutput. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPredefinedOutput
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SortOrder();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GroupOrder();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VisibleOrder();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedConfirmForUnshelvedOrModifiedPolygons();
    }
}
