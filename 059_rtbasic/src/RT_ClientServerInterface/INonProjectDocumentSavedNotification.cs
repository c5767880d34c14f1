/*
 * COM interface, reached through IUnknown, for a notification that returns a code, a server
 * document as an interface pointer, and a file name and project file name as BSTR strings.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2EF11098-B3EC-454B-90AB-8770DEB6EE30")]
    public interface INonProjectDocumentSavedNotification : IDocumentNotification, INotification
    {

        int GetCode();

        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetServerDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectFileName();
    }

}
