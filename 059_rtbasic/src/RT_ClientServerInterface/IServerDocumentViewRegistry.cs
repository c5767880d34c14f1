using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the host creates by name for a document's .NET panels: initialized with the client and
    /// the document, it lists the document views it made.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocumentViewRegistry
    {
        void Init([In, MarshalAs(UnmanagedType.Interface)] IClient client, [In, MarshalAs(UnmanagedType.Interface)] IServerDocument document);
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocumentView Get([In] int argIndex);
    }
}
