/*
 * Describes a view over a server document. It can be asked for its owning IServerDocument, its
 * name and whether it is a panel, and told to auto-zoom, receive an INotification, refresh the
 * status bar or take focus.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A view of a server document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocumentView
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetOwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetViewName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsPanel();
        void PerformAutoZoom();
        void ReceiveNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification);
        void UpdateStatusBar();
        void SetFocus();
        int GetHandle();
    }
}
