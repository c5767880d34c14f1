using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An entry of a virtual module on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVirtualModuleEntryDrawingObject
    {
    }
}
