using System.Runtime.InteropServices;

namespace api3DR
{
    /// <summary>
    /// A body of the host's 3D kernel (a routing body).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBody
    {
    }
}
