using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface of a server module that traces a signal across documents: ending the trace
    /// shown on a document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiDocumentSignalTrace
    {
        void FinishTracing([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument, [MarshalAs(UnmanagedType.I1)] bool argValue1, [MarshalAs(UnmanagedType.I1)] bool argValue2);
    }
}
