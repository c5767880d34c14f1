/*
 * Declares an IUnknown-based COM contract with two print dialog methods that take IPrintSettings
 * and return one-byte bools.
 */
using RT_Outputs;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    [ComVisible(true),
     Guid("265E093A-04B3-47D3-848F-0BA673BC4B77"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_DialogManagerEntry
    {
        /// <summary>
        /// These two methods fill the first two slots after IUnknown's three, in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintPreviewDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings/*In_MustBeMarshaledAsParameter*/);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintOutPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings/*In_MustBeMarshaledAsParameter*/);
    }
}
