/*
 * Extends the ISch_DialogManagerEntry COM contract under its own IID and repeats both print dialog
 * methods, each taking IPrintSettings and returning a one-byte bool.
 */
using RT_Outputs;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// The methods are repeated because an IUnknown-based interface's vtable holds only the members
    /// declared in its own body.
    /// </summary>
    [ComVisible(true),
     Guid("3F945C09-911B-46EF-98DC-85C4006B4947"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_DialogManager : ISch_DialogManagerEntry
    {
        //-------------------------------------------------
        // This is the ISch_DialogManager extension.
        //-------------------------------------------------
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintPreviewDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings/*In_MustBeMarshaledAsParameter*/);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowPrintOutPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IPrintSettings argSettings/*In_MustBeMarshaledAsParameter*/);
    }
}
