using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// Base of every object on a system design drawing that the host can address.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingPrimitive
    {
    }
}
