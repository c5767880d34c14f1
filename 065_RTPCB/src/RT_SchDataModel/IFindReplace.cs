using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace RT_SchDataModel
{
    /// <summary>
    /// The schematic find-and-replace that the server module offers its documents: find text or a
    /// component, find and replace, find the next text, or navigate to the next hit of the last search
    /// (false when there is none to navigate to).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFindReplace
    {
        void DoTextFind([MarshalAs(UnmanagedType.Interface)] IServerDocumentView view, [MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface schDocument, [MarshalAs(UnmanagedType.BStr)] string parameters);
        void DoComponentFind([MarshalAs(UnmanagedType.Interface)] IServerDocumentView view, [MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface schDocument, [MarshalAs(UnmanagedType.BStr)] string parameters);
        void DoTextFindAndReplace([MarshalAs(UnmanagedType.Interface)] IServerDocumentView view, [MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface schDocument, [MarshalAs(UnmanagedType.BStr)] string parameters);
        void DoFindNextText([MarshalAs(UnmanagedType.Interface)] IServerDocumentView view, [MarshalAs(UnmanagedType.Interface)] ISCH_DocumentInterface schDocument, [MarshalAs(UnmanagedType.BStr)] string parameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoNavigateNext();
    }
}
