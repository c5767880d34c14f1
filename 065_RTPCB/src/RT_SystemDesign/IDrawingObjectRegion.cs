using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A region (a closed outline of segments) on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectRegion
    {
    }
}
