using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A functional block of a module on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectFunctionalBlock
    {
    }
}
