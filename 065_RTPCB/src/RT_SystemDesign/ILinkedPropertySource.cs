using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A text on the drawing that shows one property of its owner (designator, title ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkedPropertySource
    {
    }
}
