using System.IO;
using Melnotro.Controls.Wpf.FileDialogs;
using Rt_EDesignData;
using Rt_EDMS;
using GlobalVars = DXP.GlobalVars;
using IListAdapter = RT_InterfaceListAdapter.IInterfaceListAdapter;

namespace Melnotro.TemplateManager
{
    /// <summary>
    /// The templates page's actions on a server template (written from the page's commands): edit or
    /// clone its revision, download its files, change its lifecycle state, edit its properties.
    /// Each acts on the logged-in vault through the design data server's items popup.
    /// </summary>
    public partial class TemplateManager
    {
        /// <summary>
        /// Closes Preferences (once the user accepts) and opens the revision in its editor, or a
        /// copy of it when cloned.
        /// </summary>
        internal void EditServerTemplate(string itemRevisionGuid, bool cloneData)
        {
            if (string.IsNullOrEmpty(itemRevisionGuid) || !ReadServerTemplate(itemRevisionGuid, out var vault, out var folder, out var item, out var revision))
            {
                return;
            }

            if (!AskToClosePreferencesFormToOpenEditor())
            {
                return;
            }

            ClosePreferencesForm();
            OpenRevisionForEditing(GlobalVars.EDesignData, vault, folder, item, revision, cloneData);
        }

        /// <summary>
        /// Downloads the revision's released files into a folder the user chooses.
        /// </summary>
        internal void DownloadServerTemplate(string itemRevisionGuid)
        {
            var vault = Common.Utils.GetLoggedinVault();
            if (string.IsNullOrEmpty(itemRevisionGuid) || vault == null || !FolderChooserDialog.Show("Download template to", string.Empty, out var targetPath) || !Directory.Exists(targetPath))
            {
                return;
            }

            var flags = new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait, TEDMS_VaultFlag.TEDMS_VaultFlag_OverwriteExisting });
            var result = vault.DownloadDataFilesForItemRevision(itemRevisionGuid, new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.eReleasedFileType_Released), targetPath, flags, null, null);
            Common.Utils.HandleVaultResult(result, "Failed to download template");
        }

        /// <summary>
        /// Asks the vault to change the revision's lifecycle state; true when it changed.
        /// </summary>
        internal bool ChangeStateServerTemplate(string itemRevisionGuid)
        {
            if (string.IsNullOrEmpty(itemRevisionGuid) || !ReadServerTemplate(itemRevisionGuid, out var vault, out _, out _, out var revision)
                || GlobalVars.EDesignData is not IEDesignData_VaultAspectItemsPopup managed)
            {
                return false;
            }

            IListAdapter revisions = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            revisions.Add(revision);
            return managed.ChangeRevisionsState(vault, revisions.AsInterfaceList());
        }

        /// <summary>
        /// Edits the properties of the item's latest revision; true when the editor was opened.
        /// </summary>
        internal bool EditPropertiesServerTemplate(string itemGuid)
        {
            var vault = Common.Utils.GetLoggedinVault();
            if (string.IsNullOrEmpty(itemGuid) || vault == null || GlobalVars.EDesignData is not IEDesignData_VaultAspectItemsPopup managed)
            {
                return false;
            }

            var itemsResult = vault.GetItemsWithLatestRevisionByItemGUIDs(itemGuid, new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait }), null, null);
            Common.Utils.HandleVaultResult(itemsResult, "Failed to get template item");
            var item = itemsResult.GetFirstItem();
            var revision = itemsResult.GetRevisionsCount() > 0 ? itemsResult.GetItemRevision(0) : null;
            var folder = revision == null ? null : vault.FolderByGUID(revision.GetFolderGUID());
            if (item == null || revision == null || !managed.CanEditItemRevision(vault, folder, revision))
            {
                return false;
            }

            managed.EditItemRevision(vault, folder, item, revision);
            return true;
        }

        /// <summary>
        /// The logged-in vault's revision with its item and folder; false when any is missing.
        /// </summary>
        private bool ReadServerTemplate(string itemRevisionGuid, out IEDMS_Vault vault, out IULB_Folder folder, out IULB_Item item, out IULB_ItemRevision revision)
        {
            folder = null;
            item = null;
            revision = null;
            vault = Common.Utils.GetLoggedinVault();
            if (vault == null)
            {
                return false;
            }

            var revisionsResult = vault.GetItemRevisionsByGUID(itemRevisionGuid, new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait }), null, null);
            Common.Utils.HandleFirstEditResult(revisionsResult, "Failed to get template revision");
            revision = revisionsResult.GetFirstItemRevision();
            if (revision == null)
            {
                return false;
            }

            var itemsResult = vault.GetItemsByGUID(revision.GetItemGUID(), new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait }), null, null);
            item = itemsResult?.GetFirstItem();
            folder = vault.FolderByGUID(revision.GetFolderGUID());
            return item != null && folder != null;
        }
    }
}
