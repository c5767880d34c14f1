using System.Runtime.InteropServices;

namespace api3DR
{
    /// <summary>
    /// The core of the host's 3D kernel.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICore
    {
    }
}
