/*
 * Describes one workspace document to COM callers: its full path, file name, kind, owning project
 * and loaded state, each fetched by its own call.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document of a project as the workspace sees it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DocumentKind();
        /// <summary>
        /// Leads back to the owning project as an IDXPProject interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDXPProject DM_Project();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_DocumentIsLoaded();
    }
}
