using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace SchViewNotifications
{
    /// <summary>
    /// A schematic view notification that carries only its code.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_NoParameter : IViewNotification
    {
        int GetCode();
    }
}
