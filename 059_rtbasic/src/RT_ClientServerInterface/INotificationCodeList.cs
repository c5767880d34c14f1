namespace RT_ClientServerInterface;

/// <summary>
/// The list of notification codes a panel or navigator asks the client to hand it.
/// </summary>
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]
public interface INotificationCodeList
{
    void AddNotificationCode(int code);
}
