using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A release script of the vault: the commands a release runs, which a folder releaser prepares
    /// (part 101's IFolderReleaser.PrepareScript) and the library migrator (282) fills; the vault
    /// runs it in one call (IEDMS_Vault.ExecuteScript).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Script
    {
        void AddItem([In, MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argItemRevision);
        void AddItemLink([In, MarshalAs(UnmanagedType.Interface)] IULB_ItemLink argItemLink);
        void AssignItemTags([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItemTags);
        /// <summary>Releases the revision with its links and the files of the data folders.</summary>
        void ReleaseItemRevision([In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argItemRevision, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argLinks, [In, MarshalAs(UnmanagedType.Interface)] IULB_DataFoldersList argDataFolders, [In, MarshalAs(UnmanagedType.BStr)] string argReleaseNote);
    }
}
