using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A segment of a region's outline on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectRegionSegment
    {
    }
}
