using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A circle on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectCircle
    {
    }
}
