using System.Runtime.InteropServices;

namespace VaultExplorer.ModalActions.Interfaces
{
    /// <summary>
    /// Told of the folder chosen in a modal action's folder tree.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderSelectionHandler
    {
    }
}
