using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The commands of an electronics system design document: the schematic document's set (the
    /// tree calls none of its own).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElectronicsSystemDesignDocumentCommands : ISCHDocumentCommands
    {
    }
}
