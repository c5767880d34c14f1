/*
 * Exposes one message entry over COM as an IUnknown-based interface, so the declaration order
 * below is the vtable order shared with native callers, and moving, inserting or removing a member
 * breaks them. Every string comes back as a BSTR, and GetDetails hands out a further interface for
 * the entry's detail data.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    // Interface declarations.
    [Guid("BFEBFF3C-9E4E-47A1-886A-D9C0FA42C07D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPMessageItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMsgClass();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSource();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocument();
        double GetMsgDateTime();
        int GetImageIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackProcess();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackParameters();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackProcess2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCallBackParameters2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHelpFileID();
        int GetMsgIndex();
        int GetMsgColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPMessageItemDetails GetDetails();
        /// <summary>
        /// The I1 marshalling makes both flags cross as single bytes, so a native implementation
        /// must return a one-byte boolean, not a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSelected();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPinned();
    };
}
