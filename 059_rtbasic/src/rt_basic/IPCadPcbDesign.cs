using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// A P-CAD PCB design handed between importer objects; no caller uses a member of it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCadPcbDesign
    {
    }
}
