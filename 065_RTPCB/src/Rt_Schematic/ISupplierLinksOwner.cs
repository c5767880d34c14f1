/*
 * Declares a small COM contract, called by vtable slot in declaration order, for objects whose
 * supplier links live as parameters. It can add and remove ISch_Parameter entries, read the
 * library reference and designator, report with a one-byte flag whether the object is in a
 * library, and return suggested search keywords as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic object that holds supplier links as parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierLinksOwner
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter AddSchParameter();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibReference();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_SchDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Remove_Parameter([MarshalAs(UnmanagedType.Interface)] ISch_Parameter argParameter);

        [return: MarshalAs(UnmanagedType.BStr)]
        string SuggestedSearchKeywords();
    }
}
