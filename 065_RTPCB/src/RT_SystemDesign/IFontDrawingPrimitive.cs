using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The font of a text on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFontDrawingPrimitive
    {
    }
}
