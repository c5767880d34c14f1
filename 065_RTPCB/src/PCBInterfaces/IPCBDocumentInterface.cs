using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The host's PCB document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDocumentInterface
    {
    }
}
