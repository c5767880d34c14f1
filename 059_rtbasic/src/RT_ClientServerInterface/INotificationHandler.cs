/*
 * Single-method COM callback interface; HandleNotification receives each notification as an
 * in-only COM interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface 
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4A034642-D79F-4203-B159-9B53757CEEB6")]
    public interface INotificationHandler 
    {

        void HandleNotification([In][MarshalAs(UnmanagedType.Interface)] INotification argNotification);
    }

}
