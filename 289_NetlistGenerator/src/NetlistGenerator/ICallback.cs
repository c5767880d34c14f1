/*
 * Declares a COM interface derived from IUnknown that receives a client and a document and turns a
 * parameter string into netlist text. Strings cross the boundary as BSTRs, and the fixed GUID
 * identifies the interface to COM callers.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_Workspace;

namespace NetlistGenerator
{
    [ComVisible(true)]
    [GuidAttribute("FB9F174A-531E-4B3D-9798-DA4220D44307")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICallback
    {
        void Initialize([MarshalAs(UnmanagedType.Interface)] IClient client);
        void SetDocument([MarshalAs(UnmanagedType.Interface)] IDocument document);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateNetlist([MarshalAs(UnmanagedType.BStr)] string parameters);
    }
}
