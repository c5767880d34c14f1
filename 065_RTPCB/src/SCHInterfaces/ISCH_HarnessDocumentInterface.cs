using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISCH_HarnessDocumentInterface: marks the editor side of an open harness
    /// document (wiring diagram or layout drawing); the host calls its schematic document slots
    /// through ISCH_DocumentInterface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCH_HarnessDocumentInterface
    {
    }
}
