using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// The host's view that paints a schematic document (a preview's external form).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentPainterView
    {
        void SetState_DocumentToPaint([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument);
        void Refresh();
    }
}
