using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic server's mini viewer panel: shows a server document small, refreshed as a whole,
    /// redrawn for one object, or with its highlighting cleared.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchMiniViewer
    {
        void Refresh([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        void Redraw([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
        void ClearHighlighting([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
    }
}
