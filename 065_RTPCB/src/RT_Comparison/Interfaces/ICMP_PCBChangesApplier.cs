using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBChangesApplier: applies a comparison's changes to a board, given as the
    /// host's board or as the project's board document, reporting each change to a callback if one
    /// is given.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBChangesApplier
    {
        void ApplyChangesToBoardWithCallback([In, MarshalAs(UnmanagedType.Interface)] object argDestinationBoard, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ChangesApplierCallback argCallback);

        void ApplyChangesWithCallback([In, MarshalAs(UnmanagedType.Interface)] IDocument argDestinationPCBDocument, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ChangesApplierCallback argCallback);

        void ApplyChangesToBoard([In, MarshalAs(UnmanagedType.Interface)] object argDestinationBoard, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges);

        void ApplyChanges([MarshalAs(UnmanagedType.Interface)] IDocument argDestinationPCBDocument, [MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges);
    }
}
