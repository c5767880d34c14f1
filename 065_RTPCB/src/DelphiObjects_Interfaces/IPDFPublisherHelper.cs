using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Creates the PDF documents the PDF publisher writes and opens a written file in the viewer.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPDFPublisherHelper
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFDocumentWrapper CreatePDFDocument([MarshalAs(UnmanagedType.BStr)] string argFileName, WS_Interfaces.TPDFVersion argVersion, WS_Interfaces.TPDFACompliance argCompliance);
        void OpenPDFFile([MarshalAs(UnmanagedType.BStr)] string argFileName, int argPageIndex);
    }
}
