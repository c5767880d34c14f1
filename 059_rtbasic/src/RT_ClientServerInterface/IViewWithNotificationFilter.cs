namespace RT_ClientServerInterface;

/// <summary>
/// A view that tells the client which notification codes to hand it.
/// </summary>
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]
public interface IViewWithNotificationFilter
{
    void GetNotificationHandlers([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INotificationCodeList notificationCodeList);
}
