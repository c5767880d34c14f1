using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Schematic;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_DocumentComparer: compares two versions of a document (either may be
    /// missing) into their document changes, with the comparer options of its base.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_DocumentComparer : ICMP_ComparerBase
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_DocumentChanges Compare([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument1, [In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument2);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_ObjectDifference CompareObjects([In, MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList1, [In, MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList2);
    }
}
