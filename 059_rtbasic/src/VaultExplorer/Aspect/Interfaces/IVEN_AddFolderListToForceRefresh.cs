using System.Runtime.InteropServices;

namespace VaultExplorer.Aspect.Interfaces
{
    /// <summary>An aspect's notification that folders changed: it adds their GUIDs to a list, to be read again.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVEN_AddFolderListToForceRefresh : IVaultExplorerNotification
    {
        void AddFoldersToList([In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IWideStrings argFolderGUIDs);
    }
}
