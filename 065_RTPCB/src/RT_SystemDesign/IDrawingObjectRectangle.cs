using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A rectangle on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectRectangle
    {
    }
}
