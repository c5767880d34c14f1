using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An entry (port) of a module on the drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectEntry
    {
    }
}
