using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A version-control notification: the files it concerns (one a line), a second file list
    /// some codes carry and the managed project it belongs to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVCSNotification : RT_ClientServerInterface.INotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileNames();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileNamesExt();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVCSProjectGUID();
    }
}
