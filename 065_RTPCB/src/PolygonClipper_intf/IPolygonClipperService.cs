using System.Runtime.InteropServices;

namespace PolygonClipper_intf
{
    /// <summary>
    /// The host's polygon clipper: creates contours, polygons and triangle strips (empty for a zero
    /// handle, else over the given native data) and runs clip operations.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolygonClipperService
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ITris CreateTris(nint gpc_vertex_list);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITristrips CreateTristrips(nint tristrip);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon CreatePolygon(nint polygon);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContour CreateContour(nint contour);
        /// <summary>
        /// a is the subject, b the clip polygon.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon Clip(PolygonClipperTypes.Tgpc_op operation, [MarshalAs(UnmanagedType.Interface)] IPolygon a, [MarshalAs(UnmanagedType.Interface)] IPolygon b);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon BatchUnionPolygon([MarshalAs(UnmanagedType.Interface)] IPolygonList polygons);
    }
}
