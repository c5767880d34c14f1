using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a wire that carries parameters (harness wires, functional connection
    /// lines). The callers use only the wire members, which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchParametrizedWire : IWire
    {
    }
}
