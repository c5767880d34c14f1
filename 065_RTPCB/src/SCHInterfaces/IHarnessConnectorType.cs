using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness connector's type text. The callers use only the complex text
    /// members (text, hidden, auto-position, anchors), which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessConnectorType : IComplexText, ILabel, IGraphicalObject, IBasicContainer
    {
    }
}
