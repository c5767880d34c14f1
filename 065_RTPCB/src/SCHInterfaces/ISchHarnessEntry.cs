using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness connector's entry. The callers use only the basic entry members
    /// (name, side, harness type, text), which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessEntry : IBasicEntry, IGraphicalObject, IBasicContainer
    {
    }
}
