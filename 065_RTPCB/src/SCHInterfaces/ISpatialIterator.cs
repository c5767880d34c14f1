using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The objects a spatial hit test found at a location, of which the callers take the topmost.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpatialIterator
    {
        IGraphicalObject GetTopObject();
    }
}
