using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// A document-level JavaScript function added to a PDF document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPDFJavaScriptWrapper
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }
}
