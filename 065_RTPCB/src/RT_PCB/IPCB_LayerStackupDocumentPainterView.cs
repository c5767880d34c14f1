/*
 * Lets callers hand a stackup painter view a server document through a COM IUnknown interface,
 * then ask the view to repaint.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0AA3E2C8-563C-4547-9B8E-DFEC4A707E74")]
    public interface IPCB_LayerStackupDocumentPainterView
    {
        void SetState_DocumentToPaint([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argDocument);

        void Refresh();
    }
}
