/*
 * COM-visible, IUnknown-based callback interface with a fixed GUID, through which native code can
 * ask for a configuration document built on a server module from a kind and file name, and for two
 * view notifications.
 */
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Simulation.Common.DocumentViews
{
    /// <summary>
    /// The GUID and member order form the COM contract, so changing either breaks callers built
    /// against it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EA8E42BC-5F1D-4056-9DBC-B6F120314C58")]
    public interface ISimSupportCallback
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument CreateConfigDocument([MarshalAs(UnmanagedType.Interface)] IServerModule serverModule, 
            [MarshalAs(UnmanagedType.BStr)] string kind, [MarshalAs(UnmanagedType.BStr)] string filename);

        [return: MarshalAs(UnmanagedType.Interface)]
        IViewNotification GetEditParametersNotification();

        [return: MarshalAs(UnmanagedType.Interface)]
        IViewNotification GetRunAllAnalyzesNotification();
    }
}
