using System.Runtime.InteropServices;

namespace Complib_intf
{
    /// <summary>
    /// The host's implementation of a library component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibComponentImplementation
    {
    }
}
