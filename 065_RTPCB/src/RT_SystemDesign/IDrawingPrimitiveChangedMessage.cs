using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The notification the system designer sends its views when a drawing primitive changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingPrimitiveChangedMessage : IViewNotification
    {
    }
}
