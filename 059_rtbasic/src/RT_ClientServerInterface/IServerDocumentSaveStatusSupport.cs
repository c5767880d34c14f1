using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document that tells the host whether it can be saved, and saved as a copy.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocumentSaveStatusSupport
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanSaveDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanSaveDocumentCopy();
    }
}
