using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a net label. The callers use only the label members, which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchNetLabel : ILabel, IGraphicalObject, IBasicContainer
    {
    }
}
