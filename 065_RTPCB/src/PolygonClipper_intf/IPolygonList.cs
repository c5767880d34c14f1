using System.Runtime.InteropServices;

namespace PolygonClipper_intf
{
    /// <summary>
    /// A list of polygons the client hands to the host (IPolygonClipperService.BatchUnionPolygon).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolygonList
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon GetItem(int index);
    }
}
