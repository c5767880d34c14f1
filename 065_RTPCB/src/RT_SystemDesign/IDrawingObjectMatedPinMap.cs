using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The pins of an entry mated with the pins of another entry on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectMatedPinMap
    {
    }
}
