using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IStraightPolygon (implemented by the schematic data model's SchStraightPolygon).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStraightPolygon : IPolygon, IGraphicalObject
    {
        bool CheckSelfIntersection(bool includeEndPoints);
    }
}
