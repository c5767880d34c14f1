using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_Document: a document of the comparison's object model, by kind and the
    /// path it was read from.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Document
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourcePath();

        void SetSourcePath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
