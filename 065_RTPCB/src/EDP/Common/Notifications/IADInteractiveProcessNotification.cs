/*
 * Declares a COM notification, derived from INotification, that carries a working object, an
 * interactive process type and an integer code.
 */
using System;
using System.Runtime.InteropServices;

namespace EDP.Common.Notifications
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("D47129F0-4277-4A3A-B150-E598468B82D2")]
    public interface IADInteractiveProcessNotification : RT_ClientServerInterface.INotification
    {
        /// <summary>
        /// The working object comes back as a COM interface pointer typed only as Object, so its
        /// concrete interface is left for the caller to obtain.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Object GetState_WorkingObject();
        RT_InteractiveProcess.TInteractiveProcessType GetState_InteractiveProcessType();
        System.Int32 GetCode();
    }
}
