/*
 * Declares, as an IUnknown-based COM interface, what a host-side PDF document offers: metadata
 * setters, the start and end of the document, creating, finding and deleting pages, external pages
 * loaded from a file, outline entries, document JavaScript, and actions that outline entries take
 * as an argument. The native object dispatches by vtable slot, so the members must keep this exact
 * order and count; inserting or reordering one sends calls to the wrong method. Strings cross as
 * BSTRs and objects as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// A PDF document being written by the PDF publisher: document properties, pages, outline, JavaScript, actions and external pages.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPDFDocumentWrapper
    {
        void BeginDocument();
        void EndDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilename();
        void SetFilename([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTitle([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetAuthor([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSubject([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetKeywords([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetCreator([MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetResolution();
        IntPtr GetUsedDC();
        void NewPage();
        int GetPageCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFPageWrapper GetPage(int argIndex);
        void DeletePage(int argIndex);
        int GetExternalPageCount();
        void AddExternalObjectFromFile([MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFOutlineWrapper AddFirstOutline([MarshalAs(UnmanagedType.BStr)] string argTitle, [MarshalAs(UnmanagedType.Interface)] IPDFOutlineWrapper argParent, [MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFOutlineWrapper AddChildOutline([MarshalAs(UnmanagedType.BStr)] string argTitle, [MarshalAs(UnmanagedType.Interface)] IPDFOutlineWrapper argParent, [MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFJavaScriptWrapper AddJavaScript([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argBody, [MarshalAs(UnmanagedType.BStr)] string argParams);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFJavaScriptActionWrapper AddJavaScriptAction([MarshalAs(UnmanagedType.BStr)] string argCode);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFGoToPageActionWrapper AddGoToPageAction(int argPageIndex, TRect argRect, int argZoom);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPDFGoToPageActionWrapper AddGoToExternalPageAction(int argPageIndex, TRect argRect, int argZoom);
    }
}
