using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An address of a connection entry.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectAddress
    {
    }
}
