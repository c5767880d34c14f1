/*
 * A COM-visible IUnknown view notification that exposes an integer code and a graphic-object
 * state, marshalled as a COM interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SCH
{    
    [Guid("65E468DD-BC0B-4D4C-9119-FFDCDD53B160")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IViewNotification_GrafObject : RT_ClientServerInterface.IViewNotification, RT_ClientServerInterface.INotification
    {
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_GrafObject();
    }
}
