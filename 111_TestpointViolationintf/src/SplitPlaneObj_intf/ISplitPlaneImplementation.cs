using System.Runtime.InteropServices;

namespace SplitPlaneObj_intf
{
    /// <summary>
    /// The host's implementation of a split plane.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISplitPlaneImplementation
    {
    }
}
