using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A text on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectText
    {
        int GetRotation();
    }
}
