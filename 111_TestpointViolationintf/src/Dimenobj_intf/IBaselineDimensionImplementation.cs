using System.Runtime.InteropServices;

namespace Dimenobj_intf
{
    /// <summary>
    /// The host's implementation of a baseline dimension.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaselineDimensionImplementation
    {
    }
}
