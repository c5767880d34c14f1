using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A part that can be mated with a connection entry, for pin mapping.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectMatedPartMap
    {
    }
}
