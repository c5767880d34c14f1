using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A server's panel view that tells the host in which context (document and project kinds) it
    /// can be shown.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IContextServerView
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsContext([MarshalAs(UnmanagedType.BStr)] string argDocumentKind, [MarshalAs(UnmanagedType.BStr)] string argProjectKind);
    }
}
