using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// An electronics system design document as the host reads it: the schematic document's
    /// interface (the tree calls none of its own).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCH_ElectronicsSystemDesignDocumentInterface : ISCH_DocumentInterface
    {
    }
}
