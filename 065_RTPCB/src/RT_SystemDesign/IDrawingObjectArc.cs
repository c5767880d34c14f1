using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An arc on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectArc
    {
    }
}
