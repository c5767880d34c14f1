using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The object dragger of a schematic document, which the core utilities hand to the host. The
    /// callers in the tree use only the class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectDraggerManager
    {
    }
}
