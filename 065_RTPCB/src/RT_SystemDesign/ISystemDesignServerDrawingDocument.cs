using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A system design document of the system design server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemDesignServerDrawingDocument
    {
    }
}
