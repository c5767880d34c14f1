/*
 * Extends INotification with document details: the server document pointer, old and new file
 * names, project file name, full path and an item GUID. All but the first are BSTR strings.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification about a document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentNotification : INotification
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetServerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentFullPath();
        /// <summary>
        /// The GUID arrives as a string, not as a Guid value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDItemGUID();
    }
}
