using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Jumps the view of a schematic document to a net, pin, port, part or object, which the core
    /// utilities hand to the host. The callers in the tree use only the class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectJumper
    {
    }
}
