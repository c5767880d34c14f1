using System.Collections.Generic;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>
    /// What the explorer keeps of the user's state per vault: the last vault, the folder last
    /// selected in each vault, and the folders expanded in its tree.
    /// </summary>
    public interface IUserVaultPreferencesService
    {
        /// <summary>The vault with the GUID, or the one last used for an empty GUID.</summary>
        IEDMS_Vault GetVault(string vaultGuid);

        /// <summary>The folder last selected in the vault.</summary>
        string GetFolderGuid(string vaultGuid);

        /// <summary>The folder a navigation context asks for (its focus folder, else its parent folder when asked).</summary>
        string GetFolderId(IEDM_AsyncContext context, bool useParentFolder);

        List<string> GetAllExpandedFolderGuids(string vaultGuid);

        /// <summary>Keeps the folder last selected in the vault.</summary>
        void Save(string vaultGuid, string folderGuid);

        /// <summary>Keeps the folder (when given) and the revision last selected in the vault.</summary>
        void Save(string vaultGuid, string folderGuid, string revisionGuid);

        /// <summary>Keeps a node's expanded state.</summary>
        void Save(string vaultGuid, ITreeNode node);

        /// <summary>Keeps the expanded state of the nodes and all below them (replacing what was kept for the vault).</summary>
        void Save(string vaultGuid, IEnumerable<ITreeNode> nodes);
    }
}
