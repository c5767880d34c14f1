using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A drawing object that may be mated with an entry of another module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectWithMatedEntry
    {
    }
}
