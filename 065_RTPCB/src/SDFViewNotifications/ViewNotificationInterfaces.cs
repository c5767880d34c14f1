/*
 * Declares view notification interfaces, each extending the client/server IViewNotification. Each
 * one declares GetCode in its first slot, followed where needed by one getter for its payload: a
 * wave, a primitive or a scroll direction.
 */
using SDFInterfaces;
using System.Runtime.InteropServices;

namespace SDFViewNotifications
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C7A529E5-3BF3-4C6C-ABB5-16FA3EC01911")]
    public interface IViewNotification_Wave : RT_ClientServerInterface.IViewNotification
    {
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)] IPlottedWave GetState_Wave();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("65636C96-CDD7-4322-A198-CD896FF5ED47")]
    public interface IViewNotification_Primitive : RT_ClientServerInterface.IViewNotification
    {
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)] IPrimitive GetState_Primitive();
    }
}

namespace SDFViewNotifications
{
    // The waveform viewer's (313) parameterless and scroll notifications, as its classes implement them.
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_NoParameter : RT_ClientServerInterface.IViewNotification
    {
        /// <summary>
        /// Without a Guid attribute the runtime generates the IID from the type's identity, so
        /// renaming or moving this interface changes the IID that clients must query for.
        /// </summary>
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Scroll : RT_ClientServerInterface.IViewNotification
    {
        int GetCode();
        BasicTypes.TScrollDirection GetState_ScrollDirection();
    }
}
