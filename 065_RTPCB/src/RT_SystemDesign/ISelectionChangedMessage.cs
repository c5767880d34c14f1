using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The notification the system designer sends its views when the selection changes (its drawing primitives).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectionChangedMessage : IViewNotification
    {
    }
}
