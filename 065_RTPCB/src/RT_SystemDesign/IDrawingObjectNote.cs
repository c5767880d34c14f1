using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A note on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectNote
    {
    }
}
