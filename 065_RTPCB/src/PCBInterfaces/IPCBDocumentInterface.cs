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
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board2 GetIBoard();
        /// <summary>The document's file name (full path).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDocumentName();
    }
}
